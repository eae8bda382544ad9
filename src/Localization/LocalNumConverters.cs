/*
 * Converts numbers between invariant-culture text and current-culture text. The nullable overloads
 * map null to an empty string and otherwise delegate to the non-nullable GetInvariantString
 * overloads. GetInvariantFromLocalString and GetInvariantStringFromObject pick an overload by
 * type, and IsFloatNumeric and IsIntegerNumeric decide which types count as numeric. The Parse
 * methods throw on bad text, while the Try variants return false instead.
 */
using System;
using System.Globalization;

namespace IXVIVEL.Localization
{
    public static class LocalNumConverters
    {
        public static string GetInvariantString(UInt32? number)
        {
            if (number != null)
            {
                // The explicit cast selects the non-nullable overload; without it the call would
                // bind to this same method and recurse endlessly.
                return GetInvariantString((UInt32)number);

            }
            else
            {

                return String.Empty;
            }

        }

        public static string GetInvariantString(int? number)
        {
            if (number != null)
            {
                return GetInvariantString((int)number);

            }
            else
            {

                return String.Empty;
            }

        }

        public static string GetInvariantString(decimal number)
        {
            // With the invariant provider, 1234.5m becomes "1234.5", with no grouping, whatever
            // the current culture is.
            return String.Format(CultureInfo.InvariantCulture, "{0}", number);
        }

        public static string GetInvariantString(decimal? number)
        {
            if (number != null)
            {
                return GetInvariantString((decimal)number);

            }
            else
            {

                return String.Empty;
            }

        }

        public static string GetInvariantString(double number)
        {
            // Double uses its default format, so 0.1 gives "0.1", while very large values such as
            // 1e20 come out in exponent form as "1E+20".
            return String.Format(CultureInfo.InvariantCulture, "{0}", number);
        }

        public static string GetInvariantString(double? number)
        {
            if (number != null)
            {
                return GetInvariantString((double)number);

            }
            else
            {

                return String.Empty;
            }

        }

        /// <summary>
        /// Throws on null, empty or malformed text; the default styles allow a sign, a decimal
        /// point, an exponent and comma group separators.
        /// </summary>
        public static double GetDoubleFromInvariantString(string value)
        {
            return Double.Parse(value, CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Decimal.Parse defaults to NumberStyles.Number, so exponent text such as "1E3" throws
        /// here, although TryGetDecimalFromInvariantString accepts it.
        /// </summary>
        public static decimal GetDecimalFromInvariantString(string value)
        {
            return Decimal.Parse(value, CultureInfo.InvariantCulture);
        }

        public static bool TryGetDoubleFromInvariantString(string text, out double value)
        {
            // Accepts surrounding whitespace, a sign, a decimal point, an exponent and comma group
            // separators, so " 1,234.5 " yields 1234.5.
            const NumberStyles style = NumberStyles.Float | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowThousands;
            var provider = CultureInfo.InvariantCulture;
            return Double.TryParse(text, style, provider, out value);
        }

        public static bool TryGetDecimalFromInvariantString(string text, out decimal value)
        {
            // Uses the same styles as the double variant; text outside decimal's range makes it
            // return false rather than throw.
            const NumberStyles style = NumberStyles.Float | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowThousands;
            var provider = CultureInfo.InvariantCulture;
            return Decimal.TryParse(text, style, provider, out value);
        }


        public static string GetLocalStringFromInvariant(string invariantString)
        {
            if (string.IsNullOrEmpty(invariantString))
            {
                return string.Empty;
            }

            // Only text containing a dot is reformatted; integer text such as "42" passes through
            // unchanged.
            if (invariantString.Contains("."))
            {
                double number;
                if (double.TryParse(invariantString, NumberStyles.Float,
                    CultureInfo.InvariantCulture, out number))
                {
                    // Formats with the current culture, so "1.5" becomes "1,5" under a
                    // comma-decimal culture. Dotted text that fails to parse is returned as it
                    // was.
                    return number.ToString();
                }
                else
                {
                    return invariantString;
                }
            }
            else
            {
                return invariantString;
            }
        }

        /// <summary>
        /// Types are compared exactly, so nullable forms such as typeof(double?) are not recognized
        /// as numeric.
        /// </summary>
        public static bool IsFloatNumeric(Type settingType)
        {
            return settingType == typeof(decimal)
                || settingType == typeof(double)
                || settingType == typeof(float);
        }

        /// <summary>
        /// Byte and sbyte are absent, so they are treated as non-numeric by both converters below.
        /// </summary>
        public static bool IsIntegerNumeric(Type settingType)
        {
            return settingType == typeof(int)
                || settingType == typeof(uint)
                || settingType == typeof(short)
                || settingType == typeof(ushort)
                || settingType == typeof(long)
                || settingType == typeof(ulong);
        }

        /// <summary>
        /// Non-numeric types and null or empty values come back untouched; numeric text is parsed
        /// with the current culture and re-emitted in invariant form.
        /// </summary>
        public static string GetInvariantFromLocalString(string value, Type settingType)
        {
            if ((IsFloatNumeric(settingType) == false && IsIntegerNumeric(settingType) == false) ||
                string.IsNullOrEmpty(value))
            {
                return value;
            }

            if (settingType == typeof(decimal))
            {
                // NumberStyles.Any allows currency symbols, grouping and exponents, so "1.234,5"
                // under a comma-decimal culture becomes "1234.5"; malformed or overflowing text
                // throws.
                return GetInvariantString(Decimal.Parse(value, NumberStyles.Any));
            }
            else if (settingType == typeof(double))
            {
                return GetInvariantString(Double.Parse(value, NumberStyles.Any));
            }
            else if (settingType == typeof(float))
            {
                // Float text is parsed and formatted as a double, so no single-precision rounding
                // is applied.
                return GetInvariantString(Double.Parse(value, NumberStyles.Any));
            }
            else if (settingType == typeof(int))
            {
                // NumberStyles.Integer allows only whitespace and a leading sign, so "1,000" or
                // "1.5" throws FormatException.
                return GetInvariantString(Int32.Parse(value, NumberStyles.Integer));
            }
            else if (settingType == typeof(uint))
            {
                return GetInvariantString(UInt32.Parse(value, NumberStyles.Integer));
            }
            else if (settingType == typeof(short))
            {
                return GetInvariantString(Int16.Parse(value, NumberStyles.Integer));
            }
            else if (settingType == typeof(ushort))
            {
                return GetInvariantString(UInt16.Parse(value, NumberStyles.Integer));
            }
            else if (settingType == typeof(long))
            {
                return GetInvariantString(Int64.Parse(value, NumberStyles.Integer));
            }
            else if (settingType == typeof(ulong))
            {
                return GetInvariantString(UInt64.Parse(value, NumberStyles.Integer));
            }
            else
            {
                // Reached only if a type is added to IsFloatNumeric or IsIntegerNumeric without a
                // matching branch above.
                throw new NotSupportedException(String.Format("Numeric type {0} conversion not supported", settingType));
            }

        }

        /// <summary>
        /// Integer overloads use invariant formatting with no grouping, so -1234 becomes "-1234".
        /// </summary>
        public static string GetInvariantString(Int32 number)
        {
            return number.ToString(CultureInfo.InvariantCulture);
        }

        public static string GetInvariantString(UInt32 number)
        {
            return number.ToString(CultureInfo.InvariantCulture);
        }

        public static string GetInvariantString(Int16 number)
        {
            return number.ToString(CultureInfo.InvariantCulture);
        }

        public static string GetInvariantString(UInt16 number)
        {
            return number.ToString(CultureInfo.InvariantCulture);
        }

        public static string GetInvariantString(Int64 number)
        {
            return number.ToString(CultureInfo.InvariantCulture);
        }

        public static string GetInvariantString(UInt64 number)
        {
            return number.ToString(CultureInfo.InvariantCulture);
        }

        public static bool IsNumeric(Type dataType)
        {
            return IsFloatNumeric(dataType) || IsIntegerNumeric(dataType);
        }

        public static string GetInvariantStringFromObject(Object data)
        {

            // GetType is called before any check, so null data throws NullReferenceException.
            var type = data.GetType();
            if (IsNumeric(type))
            {

                if (type == typeof(decimal))
                {
                    return GetInvariantString((decimal)data);
                }
                else if (type == typeof(double))
                {
                    return GetInvariantString((double)data);
                }

                // Other numeric types, float included, are formatted with the invariant culture too.
                return String.Format(CultureInfo.InvariantCulture, "{0}", data);
            }
            else
            {
                // Non-numeric values use their own ToString, which for culture-aware types such as
                // DateTime follows the current culture.
                return data.ToString();
            }
        }


    }


}
