/*
 * Converts ImpedanceValues to the strings "High" and "Low" and parses those exact strings back, so
 * the output of one method is valid input to the other. Other inputs throw
 * UnhandledImpedanceValueException.
 */
namespace IXVIVEL.Common.DataTypes.XidML {
    public class ImpedanceHelper {
        public static string ConvertImpedanceValueToAString(ImpedanceValues value) {
            string result = "";
            switch (value) {
                case ImpedanceValues.High:
                    result = "High";
                    break;
                case ImpedanceValues.Low:
                    result = "Low";
                    break;

                // An integer cast to ImpedanceValues with no case here passes its numeric text to
                // the exception.
                default:
                    throw new UnhandledImpedanceValueException(value.ToString());
            }
            return result;
        }

        public static ImpedanceValues ConvertImpedanceStringValueToEnumeratedValue(string value) {
            ImpedanceValues result;
            switch (value) {
                case "High":
                    result = ImpedanceValues.High;
                    break;
                case "Low":
                    result = ImpedanceValues.Low;
                    break;
                // Matching is case-sensitive, so "high" throws.
                default:
                    throw new UnhandledImpedanceValueException(value);
            }
            return result;
        }
    }
}
