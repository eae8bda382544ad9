/*
 * Maps HandShakingValues to the strings "Half" and "Full" and back, throwing
 * UnhandledHandShakingValueException for any value or string without a case.
 */
using System;

namespace IXVIVEL.Common.DataTypes.XidML {
    public class HandShakingHelper {
        public static string ConvertHandShakingValueToAString(HandShakingValues value) {
            // Every path either replaces this empty initial value or throws, so the empty string
            // is never returned.
            string result = "";
            switch (value) {
                case HandShakingValues.Half:
                    result = "Half";
                    break;
                case HandShakingValues.Full:
                    result = "Full";
                    break;

                default:
                    throw new UnhandledHandShakingValueException(value.ToString());
            }
            return result;
        }

        public static HandShakingValues ConvertHandShakingStringValueToEnumeratedValue(string value) {
            HandShakingValues result;
            switch (value) {
                case "Half":
                    result = HandShakingValues.Half;
                    break;
                case "Full":
                    result = HandShakingValues.Full;
                    break;
                // Matching is exact and case-sensitive, so "full" or a null string throws here.
                default:
                    throw new UnhandledHandShakingValueException(value);
            }
            return result;
        }
    }
}
