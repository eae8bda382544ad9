/*
 * Converts FirstTransmittedBitValues to and from the exact strings "LSB" and "MSB", throwing
 * UnhandledFirstTransmittedBitValueException for anything else.
 */
namespace IXVIVEL.Common.DataTypes.XidML {
    public static class FirstTransmittedBitHelper {
        public static string ConvertFirstTransmittedBitValueToAString(FirstTransmittedBitValues value) {
            switch (value) {
                case FirstTransmittedBitValues.LSB:
                    return "LSB";
                case FirstTransmittedBitValues.MSB:
                    return "MSB";
                // There is no empty-string fallback here: every unmatched value throws.
                default:
                    throw new UnhandledFirstTransmittedBitValueException(value.ToString());
            }
        }

        public static FirstTransmittedBitValues ConvertFirstTransmittedBitStringValueToEnumeratedValue(string value) {
            switch (value) {
                case "LSB":
                    return FirstTransmittedBitValues.LSB;
                case "MSB":
                    return FirstTransmittedBitValues.MSB;
                // Matching is case-sensitive, so "lsb" throws, as does null.
                default:
                    throw new UnhandledFirstTransmittedBitValueException(value);
            }
        }
    }
}
