namespace IXVIVEL.Messages
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;

	/// <summary>
	/// Internal utility helper to streamline parameter validation.
	/// </summary>
	internal static class Validator
	{
		/// <summary>
		/// Throw an exception if the object is null.
		/// </summary>
		/// <param name="value">Parameter to check validity of</param>
		/// <param name="paramName">Name of parameter.</param>
		public static void Validate(object value, string paramName)
		{
			// The parameter name is checked before the value, so a bad paramName is reported even
			// when the value is fine.
			if (paramName == null)
			{
				throw new ArgumentNullException("paramName");
			}
			if (paramName.Length == 0)
			{
				// The resource format receives the literal text "paramName" as its argument,
				// because the name itself is the empty value being reported.
				throw new ArgumentException(BuildMessage(Properties.Resources.ParameterZeroLength, "paramName"), "paramName");
			}
			if (value == null)
			{
				throw new ArgumentNullException(paramName);
			}
		}

		/// <summary>
		/// Throw an exception if the string is null or empty.
		/// </summary>
		/// <param name="value">Parameter to check validity of.</param>
		/// <param name="allowZeroLength">Is the empty string valid?</param>
		/// <param name="paramName">Name of parameter.</param>
		public static void Validate(string value, bool allowZeroLength, string paramName)
		{
			// The cast picks the object overload, so null is rejected first and the Length check
			// below never dereferences null.
			Validate(value, paramName);
			// With allowZeroLength true, an empty string passes and only null fails.
			if (!allowZeroLength && value.Length == 0)
			{
				throw new ArgumentException(BuildMessage(Properties.Resources.ParameterZeroLength, paramName), paramName);
			}
		}
		/// <summary>
		/// Throw an exception if the collection is null or empty.
		/// </summary>
		/// <param name="value">Parameter to check validity of.</param>
		/// <param name="allowZeroLength">Is the empty collection valid?</param>
		/// <param name="paramName">Name of parameter.</param>

		public static void Validate<T>(ICollection<T> value, bool allowZeroLength, string paramName)
		{
			// Make sure the value itself is sane and not null
			Validate(value, paramName);

			// Check the length of the parameter passed in
			if (value.Count == 0 && !allowZeroLength)
			{
				// A null collection has already been rejected above, so Count is safe to read
				// here.
				throw new ArgumentException(BuildMessage(Properties.Resources.ParameterZeroLength, paramName), paramName);
			}
		}

		/// <summary>
		/// Verifies that a specified input path exists and is a directory.
		/// </summary>
		/// <param name="value">Path to validate.</param>
		/// <param name="paramName">Parameter name.</param>
		public static void ValidateInputDirectoryPath(string value, string paramName)
		{
			Validator.Validate(value, false, paramName); // ensure parameter not null/empty
			// A path that exists but names a file fails this check, because Directory.Exists is
			// false for files.
			if (!System.IO.Directory.Exists(value))
			{
				throw new DirectoryNotFoundException();
			}
		}

		/// <summary>
		/// Verifies that a specificed input path exists and is a file.
		/// </summary>
		/// <param name="value">Path to validate.</param>
		/// <param name="paramName">Parameter name.</param>
		public static void ValidateInputFilePath(string value, string paramName)
		{
			Validator.Validate(value, false, paramName); // ensure parameter not null/empty

			// A path that names a directory fails this check, because File.Exists is false for
			// directories.
			if (!System.IO.File.Exists(value))
			{
				throw new FileNotFoundException();
			}
		}


		/// <summary>
		/// Creates a string using <see cref="CultureInfo.CurrentCulture">CurrentCulture</see>.
		/// </summary>
		/// <param name="format">The formatting string.</param>
		/// <param name="args">Arguments to use in the formatting string.</param>
		/// <returns>Formatted string.</returns>
		private static string BuildMessage(string format, params object[] args)
		{
			// Messages are formatted with the current culture, unlike the invariant formatting
			// used in DuplicateKeyException.
			return string.Format(CultureInfo.CurrentCulture, format, args);
		}
	}
}
