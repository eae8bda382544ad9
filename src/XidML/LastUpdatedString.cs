using System;
using System.Globalization;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Gives the text written to a LastUpdated element.
    /// </summary>
    internal static class LastUpdatedString
    {
        /// <summary>
        /// The current time in invariant form, the form in which LastUpdated is stored and from
        /// which DateTimeConverter.ConvertInvariantTimeToLocal reads it.
        /// </summary>
        internal static string GetLastUpdatedString()
        {
            return DateTime.Now.ToString(CultureInfo.InvariantCulture);
        }
    }
}
