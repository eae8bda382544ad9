/*
 * Converts a parameter direction between the nullable enumeration and the strings "Read" and
 * "Write". Any other value throws UnhandledParameterDirectionValueException.
 */
namespace IXVIVEL.Common.DataTypes.XidML
{
    using System;
    
    public class ParameterDirectionHelper
    {
        /// <summary>
        /// A null direction is not an error: it skips the switch and returns an empty string. The
        /// reverse method has no case for an empty or null string, so that result throws if
        /// converted back.
        /// </summary>
        public static String ConvertParameterDirectionValueToAString(ParameterDirection? direction)
        {
            string directionAsString = "";

            if (direction != null)
            {
                switch (direction)
                {
                    case ParameterDirection.Read: directionAsString = "Read"; break;
                    case ParameterDirection.Write: directionAsString = "Write"; break;
                    default: throw new UnhandledParameterDirectionValueException(direction.ToString());
                }
            }

            return directionAsString;
        }

        /// <summary>
        /// Matching is exact and case sensitive, so "read" or "WRITE" throws.
        /// </summary>
        public static ParameterDirection ConvertParameterDirectionStringValueToEnumeratedValue(string direction)
        {
            ParameterDirection enumeratedDirection;

            switch (direction)
            {
                case "Read": enumeratedDirection = ParameterDirection.Read; break;
                case "Write": enumeratedDirection = ParameterDirection.Write; break;
                default: throw new UnhandledParameterDirectionValueException(direction);
            }

            return enumeratedDirection;
        }
    }
}
