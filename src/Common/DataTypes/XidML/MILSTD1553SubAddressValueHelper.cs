/*
 * Converts MIL-STD-1553 sub-addresses to and from text using two hand-written switch tables that
 * must be kept in step. The writer gives decimal text for SubAddress_0 to SubAddress_31 and an
 * empty string for NotApplicable. The reader accepts the same 32 decimal strings plus the empty
 * string, which it maps to NotApplicable, and throws for anything else. Every listed member
 * therefore survives a write followed by a read, while a null input comes back as NotApplicable.
 * Both methods are static and keep no state, so they can be called in any order.
 */
namespace IXVIVEL.Common.DataTypes.XidML
{
    /// <summary>
    /// Converts a MIL-STD-1553 sub-address between its five-bit enum value and its decimal text.
    /// For example, SubAddress_22 becomes "22". The method names are used as they stand.
    /// </summary>
    public class MILSTD1553SubAddressValueHelper
    {
        /// <summary>
        /// There is no default branch. A null input, NotApplicable or any unlisted value all yield an
        /// empty string; nothing here throws.
        /// </summary>
        public static string ConvertNumberOfDataWordsEnumeratedValueToAString(MILSTD1553SubAddressValues? subAddress)
        {
            // The switch below has no default branch, so this starting value is the result
            // whenever no case assigns. The empty string is the form the reader turns into
            // NotApplicable.
            string subAddressAsAString = "";
            
            // A switch on a nullable enum compares against each constant only when a value is
            // present, so null skips every case. A member added to the enum without a case here
            // would be written as "" and read back as NotApplicable, losing its value without an
            // error.
            switch (subAddress)
            {
                // Worked example: SubAddress_0 becomes "0", and the reader's case "0" returns
                // SubAddress_0. Neither direction pads with zeros.
                case MILSTD1553SubAddressValues.SubAddress_0:
                    subAddressAsAString = "0";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_1:
                    subAddressAsAString = "1";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_2:
                    subAddressAsAString = "2";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_3:
                    subAddressAsAString = "3";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_4:
                    subAddressAsAString = "4";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_5:
                    subAddressAsAString = "5";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_6:
                    subAddressAsAString = "6";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_7:
                    subAddressAsAString = "7";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_8:
                    subAddressAsAString = "8";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_9:
                    subAddressAsAString = "9";
                    break;
                // Two-digit text starts here. SubAddress_10 becomes "10", which the reader's case
                // "10" maps back to SubAddress_10.
                case MILSTD1553SubAddressValues.SubAddress_10:
                    subAddressAsAString = "10";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_11:
                    subAddressAsAString = "11";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_12:
                    subAddressAsAString = "12";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_13:
                    subAddressAsAString = "13";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_14:
                    subAddressAsAString = "14";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_15:
                    subAddressAsAString = "15";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_16:
                    subAddressAsAString = "16";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_17:
                    subAddressAsAString = "17";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_18:
                    subAddressAsAString = "18";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_19:
                    subAddressAsAString = "19";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_20:
                    subAddressAsAString = "20";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_21:
                    subAddressAsAString = "21";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_22:
                    subAddressAsAString = "22";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_23:
                    subAddressAsAString = "23";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_24:
                    subAddressAsAString = "24";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_25:
                    subAddressAsAString = "25";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_26:
                    subAddressAsAString = "26";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_27:
                    subAddressAsAString = "27";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_28:
                    subAddressAsAString = "28";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_29:
                    subAddressAsAString = "29";
                    break;
                case MILSTD1553SubAddressValues.SubAddress_30:
                    subAddressAsAString = "30";
                    break;
                // Unlike the remote terminal writer, this writer gives the highest numbered
                // member, SubAddress_31, its own text, "31". That keeps it apart from the empty
                // NotApplicable form.
                case MILSTD1553SubAddressValues.SubAddress_31:
                    subAddressAsAString = "31";
                    break;
                // Assigning "" here gives the same result as the starting value. The case makes
                // NotApplicable's text explicit and pairs with the reader's empty-string case.
                case MILSTD1553SubAddressValues.NotApplicable:
                    subAddressAsAString = "";
                    break;
            }

            // Because the reader maps "" to NotApplicable, an empty result from NotApplicable,
            // null or an unlisted value reads back as NotApplicable in every case.
            return subAddressAsAString;
        }

        /// <summary>
        /// The input must be decimal "0" to "31" with no leading zeros or spaces. For example, "05"
        /// throws. An empty string maps to NotApplicable, mirroring the writer.
        /// </summary>
        public static MILSTD1553SubAddressValues ConvertNumberOfDataWordsStringValueToEnumeratedValue(string subAddress)
        {
            // This initial value is always overwritten, because every case assigns and the default
            // throws.
            MILSTD1553SubAddressValues subAddressEnumeratedValue = MILSTD1553SubAddressValues.NotApplicable;

            // Matching is ordinal and case-sensitive, and no number parsing is done, so "5.0",
            // "0x5" and " 5" reach the default the same as any other unlisted text.
            switch (subAddress)
            {
                // Each case mirrors one writer case. Adding or renumbering a sub-address means
                // editing both switches in the same way, or a written value will fail to read back
                // or will read back as a different member.
                case "0":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_0;
                    break;
                case "1":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_1;
                    break;
                case "2":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_2;
                    break;
                case "3":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_3;
                    break;
                case "4":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_4;
                    break;
                case "5":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_5;
                    break;
                case "6":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_6;
                    break;
                case "7":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_7;
                    break;
                case "8":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_8;
                    break;
                case "9":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_9;
                    break;
                case "10":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_10;
                    break;
                case "11":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_11;
                    break;
                case "12":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_12;
                    break;
                case "13":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_13;
                    break;
                case "14":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_14;
                    break;
                case "15":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_15;
                    break;
                case "16":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_16;
                    break;
                case "17":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_17;
                    break;
                case "18":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_18;
                    break;
                case "19":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_19;
                    break;
                case "20":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_20;
                    break;
                case "21":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_21;
                    break;
                case "22":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_22;
                    break;
                case "23":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_23;
                    break;
                case "24":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_24;
                    break;
                case "25":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_25;
                    break;
                case "26":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_26;
                    break;
                case "27":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_27;
                    break;
                case "28":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_28;
                    break;
                case "29":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_29;
                    break;
                case "30":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_30;
                    break;
                // Worked example: "31" returns SubAddress_31, while "32" matches no case and
                // throws.
                case "31":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.SubAddress_31;
                    break;
                // The empty string is the only non-numeric text accepted. Because the writer also
                // emits it for a null input, a null sub-address is read back as NotApplicable
                // rather than null.
                case "":
                    subAddressEnumeratedValue = MILSTD1553SubAddressValues.NotApplicable;
                    break;
                default:
                    // ToString is called on the input, so a null string raises
                    // NullReferenceException here rather than UnhandledSubAddressValueException.
                    // Any other unmatched string is passed into the exception with its text
                    // unchanged.
                    throw new UnhandledSubAddressValueException(subAddress.ToString());
            }

            // Reached only after a matching case, so a result of NotApplicable always comes from
            // the empty-string case, never from the starting value.
            return subAddressEnumeratedValue;
        }
    }
}
