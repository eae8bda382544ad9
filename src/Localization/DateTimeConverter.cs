/*
 * Converts date-time text between current-culture and invariant-culture formats. Each method
 * parses with one culture and formats with the other, and returns the input unchanged when parsing
 * fails.
 */
using System;
using System.Globalization;

namespace IXVIVEL.Localization
{
    public static class DateTimeConverter
    {
        public static string ConvertLocalDateTimeToInvariant(string dateTime)
        {
            DateTime date;
            if (DateTime.TryParse(dateTime, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
            {
                return date.ToString(CultureInfo.InvariantCulture);
            }
            return dateTime;
        }
        public static string ConvertInvariantTimeToLocal(string dateTime)
        {
            DateTime date;
            if (DateTime.TryParse(dateTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                // Parameterless ToString formats with the current culture.
                return date.ToString();
            }
            return dateTime;
        }
    }
}
