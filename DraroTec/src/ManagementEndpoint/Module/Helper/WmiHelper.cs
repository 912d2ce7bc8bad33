using System;
using System.Management;

namespace DraroTec.ManagementEndpoint.Module.Helper
{
    /// <summary>
    /// Provides helper methods for WMI
    /// </summary>
    public static class WmiHelper
    {
        #region Methods

        /// <summary>
        /// Converts an Input <paramref name="cimDateTime"/> to Type <see cref="DateTime"/>
        /// </summary>
        /// <param name="cimDateTime">value to be converted</param>
        /// <returns>converted value with type <see cref="DateTime"/></returns>
        /// <exception cref="ArgumentException">if <paramref name="cimDateTime"/> is not in the right format</exception>
        public static DateTime ParseCIM_DATETIME(string cimDateTime)
        {
            if (cimDateTime == null || cimDateTime.IndexOf('.') == -1)
            {
                throw new ArgumentException("Required format: yyyymmddhhmmss.mmmmmmsutc - But I got " + cimDateTime);
            }
            // The date and time, without the offset.
            string toProcess = cimDateTime.Substring(0, 21);
            // The UTC offset in minutes, e.g. "+060", is taken off to give UTC.
            string utcOffset = cimDateTime.Substring(21, 4);

            DateTime returnDateTime = DateTime.ParseExact(toProcess, "yyyyMMddHHmmss.ffffff", null);
            returnDateTime = DateTime.SpecifyKind(returnDateTime.AddMinutes(-int.Parse(utcOffset)), DateTimeKind.Utc);
            return returnDateTime;
        }

        /// <summary>
        /// Converts an Input <paramref name="cimDateTime"/> to Type <see cref="DateTime"/>
        /// </summary>
        /// <param name="cimDateTime">value to be converted</param>
        /// <returns>converted value with type <see cref="DateTime"/></returns>
        /// <exception cref="ArgumentException">if <paramref name="cimDateTime"/> is not in the right format</exception>
        public static DateTime ParseCIM_DateTime2(string cimDateTime)
        {
            // Like ParseCIM_DATETIME this applies the UTC offset, but it returns a local time.
            return ManagementDateTimeConverter.ToDateTime(cimDateTime);
        }

        #endregion Methods
    }
}
