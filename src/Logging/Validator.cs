using System.Collections.Generic;
using System.Globalization;
using System.IO;
using IXVIVEL.Logging.Properties;

namespace IXVIVEL.Logging
{
  /// <summary>
  /// Parameter checks shared by the logging types; each throws the standard argument exceptions
  /// rather than returning a result.
  /// </summary>
  internal static class Validator
  {
    #region Methods

    /// <summary>
    /// Validates the supplied object makes a valid parameter.
    /// </summary>
    /// <param name="value">
    /// The object to be validated.
    /// </param>
    /// <param name="paramName">
    /// The name of the parameter to be validated.
    /// </param>
    /// <exception cref="System.ArgumentException">
    /// The <pr>value</pr> parameter is <see langword="null"/>.
    /// </exception>
    /// <exception cref="System.ArgumentException">
    /// The <pr>paramName</pr> parameter is <see langword="null"/> or
    /// <see cref="string.Empty"/>.
    /// </exception>
    public static void Validate(object value, string paramName)
    {
      // The parameter name is checked before the value, so a bad call to the validator itself is
      // reported before the caller's value.
      if (paramName == null)
      {
         throw new System.ArgumentNullException("paramName");
      }
      if (paramName.Length == 0)
      {
        throw new System.ArgumentException(
            BuildMessage(Resources.ParameterZeroLength, "paramName"),
            "paramName");
      }
      if (value == null)
      {
        throw new System.ArgumentNullException(paramName);
      }
    }

    /// <summary>
    /// Validates the supplied string makes a valid parameter.
    /// </summary>
    /// <param name="value">
    /// The value to be validated.
    /// </param>
    /// <param name="allowZeroLength">
    /// <see langword="true"/> if <see cref="string.Empty"/> is to be allowed as a
    /// valid parameter; <see langword="false"/> otherwise.
    /// </param>
    /// <param name="paramName">
    /// The name of the parameter to be validated.
    /// </param>
    /// <exception cref="System.ArgumentException">
    /// The <pr>value</pr> parameter is <see langword="null"/>.
    /// </exception>
    /// <exception cref="System.ArgumentException">
    /// The <pr>value</pr> parameter is <see cref="string.Empty"/> while zero-length
    /// strings are not allowed.
    /// </exception>
    /// <exception cref="System.ArgumentException">
    /// The <pr>paramName</pr> parameter is <see langword="null"/> or
    /// <see cref="string.Empty"/>.
    /// </exception>
    public static void Validate(string  value,
                                bool    allowZeroLength,
                                string  paramName)
    {
      // The null check runs first, so the length test below never sees null.
      Validate(value, paramName);

      if (!allowZeroLength && (value.Length == 0))
      {
        throw new System.ArgumentException(
            BuildMessage(Resources.ParameterZeroLength, paramName),
            paramName);
      }
    }

    /// <summary>
    /// Validates the supplied <see API="T:ICollection"/> contains a valid set of
    /// values
    /// </summary>
    /// <param name="value">
    /// The value to be validated.
    /// </param>
    /// <param name="allowZeroLength">
    /// <see langword="true"/> if <see cref="string.Empty"/> is to be allowed as a
    /// valid parameter; <see langword="false"/> otherwise.
    /// </param>
    /// <param name="paramName">
    /// The name of the parameter to be validated.
    /// </param>
    /// <exception cref="System.ArgumentException">
    /// The <pr>value</pr> parameter is <see langword="null"/>.
    /// </exception>
    /// <exception cref="System.ArgumentException">
    /// The <pr>value</pr> parameter is empty while zero-length collections are not
    /// allowed.
    /// </exception>
    /// <exception cref="System.ArgumentException">
    /// The <pr>paramName</pr> parameter is <see langword="null"/> or
    /// <see cref="string.Empty"/>.
    /// </exception>
    public static void Validate<T>(ICollection<T> value,
                                   bool           allowZeroLength,
                                   string         paramName)
    {
      Validate(value, paramName);

      // Null is rejected before the count is read.
      if ((value.Count == 0) && !allowZeroLength)
      {
        throw new System.ArgumentException(
            BuildMessage(Resources.ParameterZeroLength, paramName),
            paramName);
      }
    }

    /// <summary>
    /// Validates the supplied <see API="T:string"/> contains a valid directory path
    /// </summary>
    /// <param name="value">
    /// The value to be validated.
    /// </param>
    /// <param name="paramName">
    /// The name of the parameter to be validated.
    /// </param>
    /// <exception cref="System.ArgumentException">
    /// The <pr>value</pr> parameter is <see langword="null"/>.
    /// </exception>
    /// <exception cref="System.ArgumentException">
    /// The <pr>value</pr> parameter is empty while zero-length collections are not
    /// allowed.
    /// </exception>
    /// <exception cref="System.ArgumentException">
    /// The <pr>paramName</pr> parameter is <see langword="null"/> or
    /// <see cref="string.Empty"/>.
    /// </exception>
    public static void ValidateInputDirectoryPath(string value, string paramName)
    {
      Validate(value, false, paramName);

      // Existence is checked after the string checks; the thrown exception carries no path or
      // parameter name.
      if (!Directory.Exists(value))
      {
        throw new System.IO.DirectoryNotFoundException();
      }
    }

    /// <summary>
    /// Validates the supplied <see API="T:string"/> contains a valid file path
    /// </summary>
    /// <param name="value">
    /// The value to be validated.
    /// </param>
    /// <param name="paramName">
    /// The name of the parameter to be validated.
    /// </param>
    /// <exception cref="System.ArgumentException">
    /// The <pr>value</pr> parameter is <see langword="null"/>.
    /// </exception>
    /// <exception cref="System.ArgumentException">
    /// The <pr>value</pr> parameter is empty while zero-length collections are not
    /// allowed.
    /// </exception>
    /// <exception cref="System.ArgumentException">
    /// The <pr>paramName</pr> parameter is <see langword="null"/> or
    /// <see cref="string.Empty"/>.
    /// </exception>
    public static void ValidateInputFilePath(string value, string paramName)
    {
      Validate(value, false, paramName);

      // Only existence is tested; the file may still vanish or be locked before it is used.
      if (!File.Exists(value))
      {
        throw new System.IO.FileNotFoundException();
      }
    }

    /// <summary>
    /// A utility method for building a validation message using consistent formatting
    /// </summary>
    /// <param name="format">
    /// The message format.
    /// </param>
    /// <param name="args">
    /// The arguments to be substituted into the message after formatting.
    /// </param>
    /// <returns>
    /// A string containing the formatted message.
    /// </returns>
    private static string BuildMessage(string format, params object[] args)
    {
      // Validation messages use the current culture, unlike file and key names, which use
      // invariant culture.
      return string.Format(CultureInfo.CurrentCulture, format, args);
    }
    #endregion
  }
}
