using System;
using System.Management;

namespace DraroTec.ManagementEndpoint.Module.Helper
{
    /// <summary>
    /// Provides helfermethoden for WMI
    /// </summary>
    public static class WmiHelper
    {
        #region Methods

        /// <summary>
        /// Converts an Input <paramref name="in1"/> to Type <see cref="DateTime"/>
        /// </summary>
        /// <param name="in1">valeu to be converted</param>
        /// <returns>comvberted value with type <see cref="DateTime"/></returns>
        /// <exception cref="ArgumentException">if <paramref name="in1"/> nicht im right Format ist</exception>
        public static DateTime ParseCIM_DATETIME(string in1)
        {
            if (in1 == null || in1.IndexOf('.') == -1)
            {
                throw new ArgumentException("Required format: yyyymmddhhmmss.mmmmmmsutc - But I got " + in1);
            }
            //parse to string
            string toProcess = in1.Substring(0, 21);
            // The UTC offset in minutes, e.g. "+060", is taken off to give UTC.
            string restUtc = in1.Substring(21, 4);

            DateTime returnDateTime = DateTime.ParseExact(toProcess, "yyyyMMddHHmmss.ffffff", null);
            returnDateTime = DateTime.SpecifyKind(returnDateTime.AddMinutes(-int.Parse(restUtc)), DateTimeKind.Utc);
            return returnDateTime;
        }

        /// <summary>
        /// Converts an Input <paramref name="d"/> to Type <see cref="DateTime"/>
        /// </summary>
        /// <param name="d">valeu to be converted</param>
        /// <returns>comvberted value with type <see cref="DateTime"/></returns>
        /// <exception cref="ArgumentException">if <paramref name="d"/> nicht im right Format ist</exception>
        public static DateTime ParseCIM_DateTime2(string d)
        {
            // Like ParseCIM_DATETIME this applies the UTC offset, but it returns a local time.
            DateTime conv = ManagementDateTimeConverter.ToDateTime(d);
            return conv;
        }

        #endregion Methods
    }
}
