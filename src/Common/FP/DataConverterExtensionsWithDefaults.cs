namespace IXVIVEL.Common.FP
{
    /// <summary>
    /// Text conversions that fall back to a default value.
    /// </summary>
    public static class DataConverterExtensionsWithDefaults
    {
        /// <summary>
        /// The text, or the default when it is null or empty.
        /// </summary>
        public static string ToStringOrDefault(this string value, string defaultValue) => string.IsNullOrEmpty(value) ? defaultValue : value;

        /// <summary>
        /// The text parsed as a boolean, or the default when it does not parse.
        /// </summary>
        public static bool ToBoolOrDefault(this string value, bool defaultValue) => bool.TryParse(value, out bool result) ? result : defaultValue;
    }
}
