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
            // A null input passes this check and then fails on Substring with a
            // NullReferenceException.
            if (in1 != null && in1.IndexOf('.') == -1)
            {
                throw new ArgumentException("Required format: yyyymmddhhmmss.mmmmmmsutc - But I got " + in1);
            }
            //parse to string
            string toProcess = in1.Substring(0, 21);
            // The UTC offset in minutes, e.g. "+060", is read but never applied; the result is
            // marked UTC regardless of the offset.
            string restUtc = in1.Substring(21, 4);

            DateTime returnDateTime = DateTime.ParseExact(toProcess, "yyyyMMddHHmmss.ffffff", null);
            returnDateTime = DateTime.SpecifyKind(returnDateTime, DateTimeKind.Utc);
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
            // This path applies the UTC offset and returns a local time, unlike ParseCIM_DATETIME.
            DateTime conv = ManagementDateTimeConverter.ToDateTime(d);
            return conv;
        }

        #endregion Methods
    }
}
