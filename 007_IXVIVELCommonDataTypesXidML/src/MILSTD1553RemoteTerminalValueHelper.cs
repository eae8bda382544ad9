namespace IXVIVEL.Common.DataTypes.XidML
{
    /// <summary>
    /// Converts a MIL-STD-1553 remote terminal address between its five-bit enum value and its
    /// decimal text. Only 0 to 30 have a numeric text form.
    /// </summary>
    public class MILSTD1553RemoteTerminalValueHelper
    {
        /// <summary>
        /// b11111 has no case here, so it is written as an empty string, the same as a null input
        /// or any unlisted value. No branch throws.
        /// </summary>
        public static string ConvertRemoteTerminalValueToAString(MILSTD1553RemoteTerminalValues? remoteTerminal)
        {
            string remoteTerminalAsAString = "";           

            switch (remoteTerminal)
            {
                case MILSTD1553RemoteTerminalValues.b00000:
                    remoteTerminalAsAString = "0";
                    break;
                case MILSTD1553RemoteTerminalValues.b00001:
                    remoteTerminalAsAString = "1";
                    break;
                case MILSTD1553RemoteTerminalValues.b00010:
                    remoteTerminalAsAString = "2";
                    break;
                case MILSTD1553RemoteTerminalValues.b00011:
                    remoteTerminalAsAString = "3";
                    break;
                case MILSTD1553RemoteTerminalValues.b00100:
                    remoteTerminalAsAString = "4";
                    break;
                case MILSTD1553RemoteTerminalValues.b00101:
                    remoteTerminalAsAString = "5";
                    break;
                case MILSTD1553RemoteTerminalValues.b00110:
                    remoteTerminalAsAString = "6";
                    break;
                case MILSTD1553RemoteTerminalValues.b00111:
                    remoteTerminalAsAString = "7";
                    break;
                case MILSTD1553RemoteTerminalValues.b01000:
                    remoteTerminalAsAString = "8";
                    break;
                case MILSTD1553RemoteTerminalValues.b01001:
                    remoteTerminalAsAString = "9";
                    break;
                case MILSTD1553RemoteTerminalValues.b01010:
                    remoteTerminalAsAString = "10";
                    break;
                case MILSTD1553RemoteTerminalValues.b01011:
                    remoteTerminalAsAString = "11";
                    break;
                case MILSTD1553RemoteTerminalValues.b01100:
                    remoteTerminalAsAString = "12";
                    break;
                case MILSTD1553RemoteTerminalValues.b01101:
                    remoteTerminalAsAString = "13";
                    break;
                case MILSTD1553RemoteTerminalValues.b01110:
                    remoteTerminalAsAString = "14";
                    break;
                case MILSTD1553RemoteTerminalValues.b01111:
                    remoteTerminalAsAString = "15";
                    break;
                case MILSTD1553RemoteTerminalValues.b10000:
                    remoteTerminalAsAString = "16";
                    break;
                case MILSTD1553RemoteTerminalValues.b10001:
                    remoteTerminalAsAString = "17";
                    break;
                case MILSTD1553RemoteTerminalValues.b10010:
                    remoteTerminalAsAString = "18";
                    break;
                case MILSTD1553RemoteTerminalValues.b10011:
                    remoteTerminalAsAString = "19";
                    break;
                case MILSTD1553RemoteTerminalValues.b10100:
                    remoteTerminalAsAString = "20";
                    break;
                case MILSTD1553RemoteTerminalValues.b10101:
                    remoteTerminalAsAString = "21";
                    break;
                case MILSTD1553RemoteTerminalValues.b10110:
                    remoteTerminalAsAString = "22";
                    break;
                case MILSTD1553RemoteTerminalValues.b10111:
                    remoteTerminalAsAString = "23";
                    break;
                case MILSTD1553RemoteTerminalValues.b11000:
                    remoteTerminalAsAString = "24";
                    break;
                case MILSTD1553RemoteTerminalValues.b11001:
                    remoteTerminalAsAString = "25";
                    break;
                case MILSTD1553RemoteTerminalValues.b11010:
                    remoteTerminalAsAString = "26";
                    break;
                case MILSTD1553RemoteTerminalValues.b11011:
                    remoteTerminalAsAString = "27";
                    break;
                case MILSTD1553RemoteTerminalValues.b11100:
                    remoteTerminalAsAString = "28";
                    break;
                case MILSTD1553RemoteTerminalValues.b11101:
                    remoteTerminalAsAString = "29";
                    break;
                case MILSTD1553RemoteTerminalValues.b11110:
                    remoteTerminalAsAString = "30";
                    break;
            }

            return remoteTerminalAsAString;
        }

        /// <summary>
        /// The input must be decimal "0" to "30". The text "31" is not accepted and throws.
        /// </summary>
        public static MILSTD1553RemoteTerminalValues ConvertRemoteTerminalStringValueToEnumeratedValue(string remoteTerminal)
        {
            // This initial value is always overwritten, because every case assigns and the default
            // throws.
            MILSTD1553RemoteTerminalValues remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b11111;

            switch (remoteTerminal)
            {
                case "0":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b00000;
                    break;
                case "1":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b00001;
                    break;
                case "2":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b00010;
                    break;
                case "3":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b00011;
                    break;
                case "4":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b00100;
                    break;
                case "5":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b00101;
                    break;
                case "6":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b00110;
                    break;
                case "7":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b00111;
                    break;
                case "8":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b01000;
                    break;
                case "9":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b01001;
                    break;
                case "10":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b01010;
                    break;
                case "11":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b01011;
                    break;
                case "12":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b01100;
                    break;
                case "13":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b01101;
                    break;
                case "14":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b01110;
                    break;
                case "15":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b01111;
                    break;
                case "16":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b10000;
                    break;
                case "17":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b10001;
                    break;
                case "18":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b10010;
                    break;
                case "19":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b10011;
                    break;
                case "20":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b10100;
                    break;
                case "21":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b10101;
                    break;
                case "22":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b10110;
                    break;
                case "23":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b10111;
                    break;
                case "24":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b11000;
                    break;
                case "25":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b11001;
                    break;
                case "26":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b11010;
                    break;
                case "27":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b11011;
                    break;
                case "28":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b11100;
                    break;
                case "29":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b11101;
                    break;
                case "30":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b11110;
                    break;
                // The empty string reads back as b11111. This is the counterpart of the writer
                // emitting "" for b11111, so that value survives a round trip.
                case "":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.b11111;
                    break;
                default:
                    throw new UnhandledRemoteTerminalValueException(remoteTerminal.ToString());
            }

            return remoteTerminalEnumeratedValue;
        }
    }
}
