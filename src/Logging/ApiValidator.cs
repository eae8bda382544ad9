using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// Provides functionalities for validating various API parameters.
    /// </summary>
    internal static class ApiValidator
    {
        /// <summary>
        /// Validates that passed parameter is not <c>null</c>.
        /// </summary>
        /// <param name="value">The parameter value to validate.</param>
        /// <param name="paramName">Name of the parameter.</param>
        public static void Validate(object value, string paramName)
        {
            // Mistakes by the caller in naming the parameter are reported before the value is
            // checked.
            if (paramName == null) throw new ArgumentNullException("paramName");
            if (paramName.Length == 0)
                throw new ArgumentException(BuildMessage(
                    Properties.Resources.ParameterZeroLength,
                    "paramName"),
                    "paramName");

            if (value == null)
                throw new ArgumentNullException(paramName);
        }

        /// <summary>
        /// Validates the string.
        /// </summary>
        /// <param name="value">The parameter value to validate.</param>
        /// <param name="allowZeroLength">if set to <c>true</c> allow zero length.</param>
        /// <param name="paramName">Name of the parameter.</param>
        public static void Validate(string value, bool allowZeroLength, string paramName)
        {
            // Null is checked before length, so a null string yields ArgumentNullException rather
            // than NullReferenceException.
            ApiValidator.Validate(value, paramName);
            if (!allowZeroLength && value.Length == 0)
                throw new ArgumentException(BuildMessage(Properties.Resources.ParameterZeroLength, paramName), paramName);
        }

        /// <summary>
        /// Validates the string array.
        /// </summary>
        /// <param name="value">The parameter value to validate.</param>
        /// <param name="allowZeroLength">if set to <c>true</c> allow zero length.</param>
        /// <param name="paramName">Name of the parameter.</param>
        public static void Validate<T>(ICollection<T> value, bool allowZeroLength, string paramName)
        {
            Validate(value, paramName);
            // A null collection throws ArgumentNullException; an empty one throws only when zero
            // length is disallowed.
            if (value.Count == 0 && !allowZeroLength)
                throw new ArgumentException(BuildMessage(Properties.Resources.ParameterZeroLength, paramName), paramName);
        }

        /// <summary>
        /// Validates the input directory path.
        /// </summary>
        /// <param name="value">The parameter value to validate.</param>
        /// <param name="paramName">Name of the parameter.</param>
        public static void ValidateInputDirectoryPath(string value, string paramName)
        {
            Validate(value, false, paramName);
            // The thrown exception carries no path or parameter name, unlike the one thrown for a
            // configured folder.
            if (!Directory.Exists(value))
                throw new DirectoryNotFoundException();
        }

        /// <summary>
        /// Validates the input file path.
        /// </summary>
        /// <param name="value">The parameter value to validate.</param>
        /// <param name="paramName">Name of the parameter.</param>
        public static void ValidateInputFilePath(string value, string paramName)
        {
            Validate(value, false, paramName);
            if (!File.Exists(value))
                throw new FileNotFoundException();
        }

        /// <summary>
        /// Builds the message.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        /// <returns>The formatted message.</returns>
        private static string BuildMessage(string format, params object[] args)
        {
            return string.Format(CultureInfo.CurrentCulture, format, args);
        }
    }
}
