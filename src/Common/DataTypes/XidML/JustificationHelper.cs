/*
 * Maps an optional JustificationValues to "Left" or "Right" and parses those strings back,
 * throwing UnhandledJustificationValueException for anything without a case.
 */
using System;

namespace IXVIVEL.Common.DataTypes.XidML {
    public class JustificationHelper {
        /// <summary>
        /// A null input returns an empty string instead of throwing. The parse method below rejects
        /// that empty string, so null does not round-trip.
        /// </summary>
        public static string ConvertJustificationValueToAString(JustificationValues? justification) {
            String result = "";
            if (justification.HasValue) {
                switch (justification) {
                    case JustificationValues.Left:
                        result = "Left";
                        break;
                    case JustificationValues.Right:
                        result = "Right";
                        break;
                    // Catches non-null values with no case, such as an integer cast to the enum.
                    default:
                        throw new UnhandledJustificationValueException(justification.ToString());
                }
            }
            return result;
        }

        public static JustificationValues ConvertJustificationStringValueToEnumeratedValue(string justification) {
            JustificationValues result;
            switch (justification) {
                case "Left":
                    result = JustificationValues.Left;
                    break;
                case "Right":
                    result = JustificationValues.Right;
                    break;
                // Only an exact, case-sensitive match succeeds; null and "" both arrive here.
                default:
                    throw new UnhandledJustificationValueException(justification);
            }
            return result;
        }
    }
}
