namespace IXVIVEL.Common.DataTypes.XidML
{
    /// <summary>
    /// Converts a MIL-STD-1553 mode code between its five-bit enum value and its decimal text. For
    /// example, b01111 becomes "15".
    /// </summary>
    public class MILSTD1553ModeCodeValuesHelper
    {
        /// <summary>
        /// Unlike the sub-address and terminal writers, this one has a default that throws. A null
        /// input does not match EmptyValue, so it reaches the default and throws with an empty
        /// message value.
        /// </summary>
        public static string ConvertModeCodeEnumeratedValueToAString(MILSTD1553ModeCodeValues? modeCode)
        {
            string modeCodeAsAString = "";
            switch (modeCode)
            {
                case MILSTD1553ModeCodeValues.b00000:
                    modeCodeAsAString = "0";
                    break;
                case MILSTD1553ModeCodeValues.b00001:
                    modeCodeAsAString = "1";
                    break;
                case MILSTD1553ModeCodeValues.b00010:
                    modeCodeAsAString = "2";
                    break;
                case MILSTD1553ModeCodeValues.b00011:
                    modeCodeAsAString = "3";
                    break;
                case MILSTD1553ModeCodeValues.b00100:
                    modeCodeAsAString = "4";
                    break;
                case MILSTD1553ModeCodeValues.b00101:
                    modeCodeAsAString = "5";
                    break;
                case MILSTD1553ModeCodeValues.b00110:
                    modeCodeAsAString = "6";
                    break;
                case MILSTD1553ModeCodeValues.b00111:
                    modeCodeAsAString = "7";
                    break;
                case MILSTD1553ModeCodeValues.b01000:
                    modeCodeAsAString = "8";
                    break;
                case MILSTD1553ModeCodeValues.b01001:
                    modeCodeAsAString = "9";
                    break;
                case MILSTD1553ModeCodeValues.b01010:
                    modeCodeAsAString = "10";
                    break;
                case MILSTD1553ModeCodeValues.b01011:
                    modeCodeAsAString = "11";
                    break;
                case MILSTD1553ModeCodeValues.b01100:
                    modeCodeAsAString = "12";
                    break;
                case MILSTD1553ModeCodeValues.b01101:
                    modeCodeAsAString = "13";
                    break;
                case MILSTD1553ModeCodeValues.b01110:
                    modeCodeAsAString = "14";
                    break;
                case MILSTD1553ModeCodeValues.b01111:
                    modeCodeAsAString = "15";
                    break;
                case MILSTD1553ModeCodeValues.b10000:
                    modeCodeAsAString = "16";
                    break;
                case MILSTD1553ModeCodeValues.b10001:
                    modeCodeAsAString = "17";
                    break;
                case MILSTD1553ModeCodeValues.b10010:
                    modeCodeAsAString = "18";
                    break;
                case MILSTD1553ModeCodeValues.b10011:
                    modeCodeAsAString = "19";
                    break;
                case MILSTD1553ModeCodeValues.b10100:
                    modeCodeAsAString = "20";
                    break;
                case MILSTD1553ModeCodeValues.b10101:
                    modeCodeAsAString = "21";
                    break;
                case MILSTD1553ModeCodeValues.b10110:
                    modeCodeAsAString = "22";
                    break;
                case MILSTD1553ModeCodeValues.b10111:
                    modeCodeAsAString = "23";
                    break;
                case MILSTD1553ModeCodeValues.b11000:
                    modeCodeAsAString = "24";
                    break;
                case MILSTD1553ModeCodeValues.b11001:
                    modeCodeAsAString = "25";
                    break;
                case MILSTD1553ModeCodeValues.b11010:
                    modeCodeAsAString = "26";
                    break;
                case MILSTD1553ModeCodeValues.b11011:
                    modeCodeAsAString = "27";
                    break;
                case MILSTD1553ModeCodeValues.b11100:
                    modeCodeAsAString = "28";
                    break;
                case MILSTD1553ModeCodeValues.b11101:
                    modeCodeAsAString = "29";
                    break;
                case MILSTD1553ModeCodeValues.b11110:
                    modeCodeAsAString = "30";
                    break;
                case MILSTD1553ModeCodeValues.b11111:
                    modeCodeAsAString = "31";
                    break;
                // EmptyValue is written as "", but the reader below does not accept "", so this
                // value does not read back.
                case MILSTD1553ModeCodeValues.EmptyValue:
                    modeCodeAsAString = "";
                    break;
                default:
                    throw new UnhandledMILSTD1553ModeCodeValueException(modeCode.ToString());
            }

            return modeCodeAsAString;
        }

        /// <summary>
        /// The input must be decimal "0" to "31" with no leading zeros. An empty string or any
        /// other text throws UnhandledMILSTD1553ModeCodeValueException.
        /// </summary>
        public static MILSTD1553ModeCodeValues ConvertModeCodeStringValueToEnumeratedValue(string modeCode)
        {
            // This initial value is always overwritten, because every case assigns and the default
            // throws.
            MILSTD1553ModeCodeValues modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.EmptyValue;

            switch (modeCode)
            {
                case "0":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b00000;
                    break;
                case "1":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b00001;
                    break;
                case "2":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b00010;
                    break;
                case "3":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b00011;
                    break;
                case "4":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b00100;
                    break;
                case "5":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b00101;
                    break;
                case "6":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b00110;
                    break;
                case "7":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b00111;
                    break;
                case "8":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b01000;
                    break;
                case "9":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b01001;
                    break;
                case "10":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b01010;
                    break;
                case "11":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b01011;
                    break;
                case "12":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b01100;
                    break;
                case "13":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b01101;
                    break;
                case "14":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b01110;
                    break;
                case "15":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b01111;
                    break;
                case "16":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b10000;
                    break;
                case "17":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b10001;
                    break;
                case "18":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b10010;
                    break;
                case "19":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b10011;
                    break;
                case "20":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b10100;
                    break;
                case "21":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b10101;
                    break;
                case "22":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b10110;
                    break;
                case "23":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b10111;
                    break;
                case "24":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b11000;
                    break;
                case "25":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b11001;
                    break;
                case "26":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b11010;
                    break;
                case "27":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b11011;
                    break;
                case "28":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b11100;
                    break;
                case "29":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b11101;
                    break;
                case "30":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b11110;
                    break;
                case "31":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.b11111;
                    break;
                default:
                    throw new UnhandledMILSTD1553ModeCodeValueException(modeCode);
            }

            return modeCodeEnumeratedValue;
        }
    }
}
