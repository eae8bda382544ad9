/*
 * Converts an optional MostSignificantBit to "First" or "Last" and back, throwing
 * UnhandledMostSignificantBitValueException for any value or string with no case.
 */
namespace IXVIVEL.Common.DataTypes.XidML {
    public class MostSignificantBitHelper {
        /// <summary>
        /// A null value yields an empty string, which the parse method below does not accept.
        /// </summary>
        public static string ConvertMostSignificantBitValueToAString(MostSignificantBit? value) {
            string result = "";
            if (value.HasValue) {
                switch (value) {
                    case MostSignificantBit.First:
                        result = "First";
                        break;
                    case MostSignificantBit.Last:
                        result = "Last";
                        break;
                    default:
                        throw new UnhandledMostSignificantBitValueException(value.ToString());
                }
            }
            return result;
        }

        public static MostSignificantBit ConvertMostSignificantBitStringValueToEnumeratedValue(string value) {
            MostSignificantBit result;
            // The order of the cases does not affect the result. Matching is exact and
            // case-sensitive, so "first" or null throws.
            switch (value) {
                case "Last":
                    result = MostSignificantBit.Last;
                    break;
                case "First":
                    result = MostSignificantBit.First;
                    break;
                default:
                    throw new UnhandledMostSignificantBitValueException(value);
            }
            return result;
        }
    }
}
