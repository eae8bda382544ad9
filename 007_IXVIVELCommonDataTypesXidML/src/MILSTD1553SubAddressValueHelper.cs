namespace IXVIVEL.Common.DataTypes.XidML
{
    /// <summary>
    /// Converts a MIL-STD-1553 sub-address between its five-bit enum value and its decimal text.
    /// For example, b10110 becomes "22". The method names are used as they stand.
    /// </summary>
    public class MILSTD1553SubAddressValueHelper
    {
        /// <summary>
        /// There is no default branch. A null input, EmptyValue or any unlisted value all yield an
        /// empty string; nothing here throws.
        /// </summary>
        public static string ConvertNumberOfDataWordsEnumeratedValueToAString(MILSTD1553SubAddressValues? subAddress)
        {
            string subAddressAsAString = "";
            
            switch (subAddress)
            {
                case MILSTD1553SubAddressValues.b00000:
                    subAddressAsAString = "0";
                    break;
                case MILSTD1553SubAddressValues.b00001:
                    subAddressAsAString = "1";
                    break;
                case MILSTD1553SubAddressValues.b00010:
                    subAddressAsAString = "2";
                    break;
                case MILSTD1553SubAddressValues.b00011:
                    subAddressAsAString = "3";
                    break;
                case MILSTD1553SubAddressValues.b00100:
                    subAddressAsAString = "4";
                    break;
                case MILSTD1553SubAddressValues.b00101:
                    subAddressAsAString = "5";
                    break;
                case MILSTD1553SubAddressValues.b00110:
                    subAddressAsAString = "6";
                    break;
                case MILSTD1553SubAddressValues.b00111:
                    subAddressAsAString = "7";
                    break;
                case MILSTD1553SubAddressValues.b01000:
                    subAddressAsAString = "8";
                    break;
                case MILSTD1553SubAddressValues.b01001:
                    subAddressAsAString = "9";
                    break;
                case MILSTD1553SubAddressValues.b01010:
                    subAddressAsAString = "10";
                    break;
                case MILSTD1553SubAddressValues.b01011:
                    subAddressAsAString = "11";
                    break;
                case MILSTD1553SubAddressValues.b01100:
                    subAddressAsAString = "12";
                    break;
                case MILSTD1553SubAddressValues.b01101:
                    subAddressAsAString = "13";
                    break;
                case MILSTD1553SubAddressValues.b01110:
                    subAddressAsAString = "14";
                    break;
                case MILSTD1553SubAddressValues.b01111:
                    subAddressAsAString = "15";
                    break;
                case MILSTD1553SubAddressValues.b10000:
                    subAddressAsAString = "16";
                    break;
                case MILSTD1553SubAddressValues.b10001:
                    subAddressAsAString = "17";
                    break;
                case MILSTD1553SubAddressValues.b10010:
                    subAddressAsAString = "18";
                    break;
                case MILSTD1553SubAddressValues.b10011:
                    subAddressAsAString = "19";
                    break;
                case MILSTD1553SubAddressValues.b10100:
                    subAddressAsAString = "20";
                    break;
                case MILSTD1553SubAddressValues.b10101:
                    subAddressAsAString = "21";
                    break;
                case MILSTD1553SubAddressValues.b10110:
                    subAddressAsAString = "22";
                    break;
                case MILSTD1553SubAddressValues.b10111:
                    subAddressAsAString = "23";
                    break;
                case MILSTD1553SubAddressValues.b11000:
                    subAddressAsAString = "24";
                    break;
                case MILSTD1553SubAddressValues.b11001:
                    subAddressAsAString = "25";
                    break;
                case MILSTD1553SubAddressValues.b11010:
                    subAddressAsAString = "26";
                    break;
                case MILSTD1553SubAddressValues.b11011:
                    subAddressAsAString = "27";
                    break;
                case MILSTD1553SubAddressValues.b11100:
                    subAddressAsAString = "28";
                    break;
                case MILSTD1553SubAddressValues.b11101:
                    subAddressAsAString = "29";
                    break;
                case MILSTD1553SubAddressValues.b11110:
                    subAddressAsAString = "30";
                    break;
                case MILSTD1553SubAddressValues.b11111:
                    subAddressAsAString = "31";
                    break;
                case MILSTD1553SubAddressValues.EmptyValue:
                    subAddressAsAString = "";
                    break;
            }

            return subAddressAsAString;
        }

        /// <summary>
        /// The input must be decimal "0" to "31" with no leading zeros or spaces. For example, "05"
        /// throws. An empty string maps to EmptyValue, mirroring the writer.
        /// </summary>
        public static MILSTD1553SubAddressValues ConvertNumberOfDataWordsStringValueToEnumeratedValue(string subAddress)
        {
            // This initial value is always overwritten, because every case assigns and the default
            // throws.
            MILSTD1553SubAddressValues subAddressEnumeratedValue = MILSTD1553SubAddressValues.EmptyValue;

            switch (subAddress)
            {
                case "0":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b00000;
                    break;
                case "1":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b00001;
                    break;
                case "2":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b00010;
                    break;
                case "3":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b00011;
                    break;
                case "4":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b00100;
                    break;
                case "5":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b00101;
                    break;
                case "6":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b00110;
                    break;
                case "7":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b00111;
                    break;
                case "8":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b01000;
                    break;
                case "9":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b01001;
                    break;
                case "10":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b01010;
                    break;
                case "11":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b01011;
                    break;
                case "12":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b01100;
                    break;
                case "13":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b01101;
                    break;
                case "14":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b01110;
                    break;
                case "15":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b01111;
                    break;
                case "16":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b10000;
                    break;
                case "17":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b10001;
                    break;
                case "18":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b10010;
                    break;
                case "19":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b10011;
                    break;
                case "20":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b10100;
                    break;
                case "21":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b10101;
                    break;
                case "22":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b10110;
                    break;
                case "23":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b10111;
                    break;
                case "24":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b11000;
                    break;
                case "25":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b11001;
                    break;
                case "26":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b11010;
                    break;
                case "27":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b11011;
                    break;
                case "28":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b11100;
                    break;
                case "29":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b11101;
                    break;
                case "30":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b11110;
                    break;
                case "31":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.b11111;
                    break;
                case "":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.EmptyValue;
                    break;
                default:
                    throw new UnhandledSubAddressValueException(subAddress.ToString());
            }

            return subAddressEnumeratedValue;
        }
    }
}
