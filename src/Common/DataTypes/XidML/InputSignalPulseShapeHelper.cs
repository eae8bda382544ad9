/*
 * Converts InputSignalPulseShapeValues to display strings and back, throwing
 * UnhandledPulseShapeValueException for anything unmatched.
 */
namespace IXVIVEL.Common.DataTypes.XidML {
    public class InputSignalPulseShapeHelper {
        public static string ConvertShapeValueToAString(InputSignalPulseShapeValues shape) {
            string result = "";
            switch (shape) {
                case InputSignalPulseShapeValues.Rectangle:
                    result = "Rectangle";
                    break;
                case InputSignalPulseShapeValues.Bessel:
                    result = "Bessel";
                    break;
                // The text "Root Raised Cosine" contains spaces, so it differs from the member
                // name and cannot be produced by the enum's ToString or read by Enum.Parse. If the
                // spelling changes, both methods must change together.
                case InputSignalPulseShapeValues.RootRaisedCosine:
                    result = "Root Raised Cosine";
                    break;

                default:
                    throw new UnhandledPulseShapeValueException(shape.ToString());
            }
            return result;
        }

        public static InputSignalPulseShapeValues ConvertShapeStringValueToEnumeratedValue(string shape) {
            InputSignalPulseShapeValues result;
            switch (shape) {
                case "Rectangle":
                    result = InputSignalPulseShapeValues.Rectangle;
                    break;
                case "Bessel":
                    result = InputSignalPulseShapeValues.Bessel;
                    break;
                // Only the spaced form is accepted; "RootRaisedCosine" or any other casing falls
                // to the default and throws.
                case "Root Raised Cosine":
                    result = InputSignalPulseShapeValues.RootRaisedCosine;
                    break;
                default:
                    throw new UnhandledPulseShapeValueException(shape);
            }
            return result;
        }
    }
}
