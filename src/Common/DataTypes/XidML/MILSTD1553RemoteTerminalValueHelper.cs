/*
 * Converts MIL-STD-1553 remote terminal addresses to and from text using two hand-written switch
 * tables that must be kept in step. The writer gives decimal text for RT_0 to RT_30 and an empty
 * string for everything else. The reader maps the same decimal strings back and treats the empty
 * string as RT_31_Broadcast. As a result, every numbered address and the broadcast value survive a
 * write followed by a read, but a null input written as "" comes back as RT_31_Broadcast, not
 * null. Both methods are static and keep no state.
 */
namespace IXVIVEL.Common.DataTypes.XidML
{
    /// <summary>
    /// Converts a MIL-STD-1553 remote terminal address between its five-bit enum value and its
    /// decimal text. Only 0 to 30 have a numeric text form.
    /// </summary>
    public class MILSTD1553RemoteTerminalValueHelper
    {
        /// <summary>
        /// RT_31_Broadcast has no case here, so it is written as an empty string, the same as a null input
        /// or any unlisted value. No branch throws.
        /// </summary>
        public static string ConvertRemoteTerminalValueToAString(MILSTD1553RemoteTerminalValues? remoteTerminal)
        {
            // The switch below has no default, so this starting value is the result whenever no
            // case assigns. The empty string is the form the reader turns into RT_31_Broadcast.
            string remoteTerminalAsAString = "";           

            // A switch on a nullable enum matches a constant only when a value is present, so null
            // passes every case and keeps the empty string. A member added to the enum without a
            // case here would be written as "" and read back as RT_31_Broadcast, changing its
            // value without any error.
            switch (remoteTerminal)
            {
                // Worked example: RT_0 becomes "0" with no padding, and the reader's case "0"
                // returns RT_0.
                case MILSTD1553RemoteTerminalValues.RT_0:
                    remoteTerminalAsAString = "0";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_1:
                    remoteTerminalAsAString = "1";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_2:
                    remoteTerminalAsAString = "2";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_3:
                    remoteTerminalAsAString = "3";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_4:
                    remoteTerminalAsAString = "4";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_5:
                    remoteTerminalAsAString = "5";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_6:
                    remoteTerminalAsAString = "6";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_7:
                    remoteTerminalAsAString = "7";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_8:
                    remoteTerminalAsAString = "8";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_9:
                    remoteTerminalAsAString = "9";
                    break;
                // Two-digit text starts here. RT_10 becomes "10", which the reader's case "10"
                // maps back to RT_10.
                case MILSTD1553RemoteTerminalValues.RT_10:
                    remoteTerminalAsAString = "10";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_11:
                    remoteTerminalAsAString = "11";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_12:
                    remoteTerminalAsAString = "12";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_13:
                    remoteTerminalAsAString = "13";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_14:
                    remoteTerminalAsAString = "14";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_15:
                    remoteTerminalAsAString = "15";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_16:
                    remoteTerminalAsAString = "16";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_17:
                    remoteTerminalAsAString = "17";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_18:
                    remoteTerminalAsAString = "18";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_19:
                    remoteTerminalAsAString = "19";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_20:
                    remoteTerminalAsAString = "20";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_21:
                    remoteTerminalAsAString = "21";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_22:
                    remoteTerminalAsAString = "22";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_23:
                    remoteTerminalAsAString = "23";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_24:
                    remoteTerminalAsAString = "24";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_25:
                    remoteTerminalAsAString = "25";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_26:
                    remoteTerminalAsAString = "26";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_27:
                    remoteTerminalAsAString = "27";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_28:
                    remoteTerminalAsAString = "28";
                    break;
                case MILSTD1553RemoteTerminalValues.RT_29:
                    remoteTerminalAsAString = "29";
                    break;
                // RT_30 is the last case. The next member, RT_31_Broadcast, falls out of the
                // switch and keeps the empty string, which is the text the reader expects for it.
                case MILSTD1553RemoteTerminalValues.RT_30:
                    remoteTerminalAsAString = "30";
                    break;
            }

            // From an empty result, callers cannot tell whether the input was null,
            // RT_31_Broadcast or an unlisted value. The reader turns all three into
            // RT_31_Broadcast.
            return remoteTerminalAsAString;
        }

        /// <summary>
        /// The input must be decimal "0" to "30". The text "31" is not accepted and throws.
        /// </summary>
        public static MILSTD1553RemoteTerminalValues ConvertRemoteTerminalStringValueToEnumeratedValue(string remoteTerminal)
        {
            // This initial value is always overwritten, because every case assigns and the default
            // throws.
            MILSTD1553RemoteTerminalValues remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_31_Broadcast;

            // Matching is ordinal and case-sensitive with no trimming or number parsing, so " 7",
            // "07" and "7.0" reach the default. Only the exact strings in the cases below are
            // accepted.
            switch (remoteTerminal)
            {
                // Each numeric case mirrors one writer case, so the text written for RT_0 to RT_30
                // reads back as the same member. Adding an address means editing both switches in
                // the same way.
                case "0":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_0;
                    break;
                case "1":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_1;
                    break;
                case "2":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_2;
                    break;
                case "3":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_3;
                    break;
                case "4":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_4;
                    break;
                case "5":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_5;
                    break;
                case "6":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_6;
                    break;
                case "7":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_7;
                    break;
                case "8":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_8;
                    break;
                case "9":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_9;
                    break;
                case "10":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_10;
                    break;
                case "11":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_11;
                    break;
                case "12":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_12;
                    break;
                case "13":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_13;
                    break;
                case "14":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_14;
                    break;
                case "15":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_15;
                    break;
                case "16":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_16;
                    break;
                case "17":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_17;
                    break;
                case "18":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_18;
                    break;
                case "19":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_19;
                    break;
                case "20":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_20;
                    break;
                case "21":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_21;
                    break;
                case "22":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_22;
                    break;
                case "23":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_23;
                    break;
                case "24":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_24;
                    break;
                case "25":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_25;
                    break;
                case "26":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_26;
                    break;
                case "27":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_27;
                    break;
                case "28":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_28;
                    break;
                case "29":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_29;
                    break;
                // Case "30" is the highest numeric text accepted here. The sub-address and mode
                // code readers go on to "31".
                case "30":
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_30;
                    break;
                // The empty string reads back as RT_31_Broadcast. This is the counterpart of the writer
                // emitting "" for RT_31_Broadcast, so that value survives a round trip.
                case "":
                    // A writer input of null also produces "", so it comes back as
                    // RT_31_Broadcast. Code that must keep null apart from broadcast has to check
                    // before writing.
                    remoteTerminalEnumeratedValue = MILSTD1553RemoteTerminalValues.RT_31_Broadcast;
                    break;
                default:
                    // ToString is called on the input, so a null string raises
                    // NullReferenceException here rather than
                    // UnhandledRemoteTerminalValueException. Any other unmatched string is passed
                    // into the exception with its text unchanged.
                    throw new UnhandledRemoteTerminalValueException(remoteTerminal.ToString());
            }

            // Reached only after a matching case, so a result of RT_31_Broadcast comes from the
            // empty-string case and never from the starting value.
            return remoteTerminalEnumeratedValue;
        }
    }
}
