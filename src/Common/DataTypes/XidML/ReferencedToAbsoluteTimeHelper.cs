/*
 * Converts ReferencedToAbsoluteTimeValue to the strings "Yes" and "No" and back, so either
 * method's output is valid input to the other.
 */
namespace IXVIVEL.Common.DataTypes.XidML {
    public class ReferencedToAbsoluteTimeHelper {
        public static string ConvertValueToAString(ReferencedToAbsoluteTimeValue referencedToAbsoluteTime) {
            var result = "";
            switch (referencedToAbsoluteTime) {
                case ReferencedToAbsoluteTimeValue.Yes:
                    result = "Yes";
                    break;
                case ReferencedToAbsoluteTimeValue.No:
                    result = "No";
                    break;
                // Values without a case, such as an integer cast to the enum, throw
                // UnhandledReferencedToAbsoluteTimeValueException carrying their ToString text.
                default:
                    throw new UnhandledReferencedToAbsoluteTimeValueException(referencedToAbsoluteTime.ToString());
            }
            return result;
        }

        /// <summary>
        /// The direction parameter carries the "Yes" or "No" text. Matching is exact and
        /// case-sensitive, so "yes", "true" or null throws.
        /// </summary>
        public static ReferencedToAbsoluteTimeValue ConvertStringValueToEnumeratedValue(string direction) {
            ReferencedToAbsoluteTimeValue result;
            switch (direction) {
                case "Yes":
                    result = ReferencedToAbsoluteTimeValue.Yes;
                    break;
                case "No":
                    result = ReferencedToAbsoluteTimeValue.No;
                    break;
                default:
                    throw new UnhandledReferencedToAbsoluteTimeValueException(direction);
            }
            return result;
        }
    }
}
