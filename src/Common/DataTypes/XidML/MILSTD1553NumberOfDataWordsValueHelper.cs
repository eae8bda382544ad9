/*
 * Maps the bus word-count enumeration to its decimal text and parses that text back, using two
 * static switch tables that mirror each other entry for entry. Neither method throws: the writer
 * falls back to an empty string and the parser falls back to Words_All. A round trip of Words_1
 * through Words_32 gives back the same member. Words_All is written as "" and then reads back as
 * Words_All again, because the empty string matches no parser case. There is no shared state, so
 * the two methods are independent of each other and of call order.
 */
namespace IXVIVEL.Common.DataTypes.XidML {
    /// <summary>
    /// Converts between the bus word-count enumeration and its decimal text, covering Words_1 through
    /// Words_32 in both directions.
    /// </summary>
    public class MILSTD1553NumberOfDataWordsValueHelper {

        /// <summary>
        /// A null argument, or any value outside Words_1..Words_32 such as Words_All, matches no case and
        /// returns an empty string rather than throwing, unlike the other helpers here.
        /// </summary>
        public static string ConvertNumberOfDataWordsEnumeratedValueToAString(MILSTD1553NumberOfDataWordsValues? numberOfDataWords) {
            // Because the switch below has no default branch, this initial value is the result for
            // every input the cases miss, so writing Words_All emits empty text rather than a
            // number.
            string result = "";
            // Switching on the nullable compares its value against each constant, and a null
            // argument equals none of them, so no HasValue check is needed here, unlike in the
            // data-format writer.
            switch (numberOfDataWords) {
                // Each member maps to its plain decimal number with no padding, so Words_7 becomes "7"
                // and never "07"; the parser below expects exactly this form.
                case MILSTD1553NumberOfDataWordsValues.Words_1:
                    result = "1";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_2:
                    result = "2";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_3:
                    result = "3";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_4:
                    result = "4";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_5:
                    result = "5";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_6:
                    result = "6";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_7:
                    result = "7";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_8:
                    result = "8";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_9:
                    result = "9";
                    break;
                // From here on the text has two digits, for example Words_10 gives "10". The
                // numeral comes from the case table itself, not from the enum's underlying number,
                // which this method never reads.
                case MILSTD1553NumberOfDataWordsValues.Words_10:
                    result = "10";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_11:
                    result = "11";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_12:
                    result = "12";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_13:
                    result = "13";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_14:
                    result = "14";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_15:
                    result = "15";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_16:
                    result = "16";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_17:
                    result = "17";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_18:
                    result = "18";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_19:
                    result = "19";
                    break;
                // Adding or changing a case in this table without the matching parser case would
                // let a value be written that later reads back as Words_All, silently changing the
                // word count.
                case MILSTD1553NumberOfDataWordsValues.Words_20:
                    result = "20";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_21:
                    result = "21";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_22:
                    result = "22";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_23:
                    result = "23";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_24:
                    result = "24";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_25:
                    result = "25";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_26:
                    result = "26";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_27:
                    result = "27";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_28:
                    result = "28";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_29:
                    result = "29";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_30:
                    result = "30";
                    break;
                case MILSTD1553NumberOfDataWordsValues.Words_31:
                    result = "31";
                    break;
                // Words_32 is the last handled member, so 32 is the largest count that survives a
                // round trip.
                case MILSTD1553NumberOfDataWordsValues.Words_32:
                    result = "32";
                    break;
            }
            // The result is either one of the strings "1" to "32" or the empty string; that is
            // exactly the set the parser accepts, plus the one input it maps to Words_All.
            return result;
        }

        /// <summary>
        /// Text that matches no case falls back to Words_All instead of throwing, so a caller cannot
        /// tell a missing value from a malformed one without checking for Words_All.
        /// </summary>
        public static MILSTD1553NumberOfDataWordsValues ConvertNumberOfDataWordsStringValueToEnumeratedValue(string numberOfDataWords) {
            // This default also covers null, "0", "33", " 5" and "05", because the switch compares
            // whole strings exactly.
            MILSTD1553NumberOfDataWordsValues result = MILSTD1553NumberOfDataWordsValues.Words_All;
            // The strings here must stay identical to those written by
            // ConvertNumberOfDataWordsEnumeratedValueToAString, or a value written out will read
            // back as Words_All.
            switch (numberOfDataWords) {
                // Each case is a whole-string literal, so the lookup is a plain equality test; a
                // sign such as "+5" or digits formatted for another culture miss every case.
                case "1":
                    result = MILSTD1553NumberOfDataWordsValues.Words_1;
                    break;
                case "2":
                    result = MILSTD1553NumberOfDataWordsValues.Words_2;
                    break;
                case "3":
                    result = MILSTD1553NumberOfDataWordsValues.Words_3;
                    break;
                case "4":
                    result = MILSTD1553NumberOfDataWordsValues.Words_4;
                    break;
                case "5":
                    result = MILSTD1553NumberOfDataWordsValues.Words_5;
                    break;
                case "6":
                    result = MILSTD1553NumberOfDataWordsValues.Words_6;
                    break;
                case "7":
                    result = MILSTD1553NumberOfDataWordsValues.Words_7;
                    break;
                case "8":
                    result = MILSTD1553NumberOfDataWordsValues.Words_8;
                    break;
                case "9":
                    result = MILSTD1553NumberOfDataWordsValues.Words_9;
                    break;
                // Two-digit strings are matched as complete literals, so "10" gives Words_10,
                // while "1" followed by anything else, such as "1x", keeps the default.
                case "10":
                    result = MILSTD1553NumberOfDataWordsValues.Words_10;
                    break;
                case "11":
                    result = MILSTD1553NumberOfDataWordsValues.Words_11;
                    break;
                case "12":
                    result = MILSTD1553NumberOfDataWordsValues.Words_12;
                    break;
                case "13":
                    result = MILSTD1553NumberOfDataWordsValues.Words_13;
                    break;
                case "14":
                    result = MILSTD1553NumberOfDataWordsValues.Words_14;
                    break;
                case "15":
                    result = MILSTD1553NumberOfDataWordsValues.Words_15;
                    break;
                case "16":
                    result = MILSTD1553NumberOfDataWordsValues.Words_16;
                    break;
                case "17":
                    result = MILSTD1553NumberOfDataWordsValues.Words_17;
                    break;
                case "18":
                    result = MILSTD1553NumberOfDataWordsValues.Words_18;
                    break;
                case "19":
                    result = MILSTD1553NumberOfDataWordsValues.Words_19;
                    break;
                case "20":
                    result = MILSTD1553NumberOfDataWordsValues.Words_20;
                    break;
                case "21":
                    result = MILSTD1553NumberOfDataWordsValues.Words_21;
                    break;
                case "22":
                    result = MILSTD1553NumberOfDataWordsValues.Words_22;
                    break;
                case "23":
                    result = MILSTD1553NumberOfDataWordsValues.Words_23;
                    break;
                case "24":
                    result = MILSTD1553NumberOfDataWordsValues.Words_24;
                    break;
                case "25":
                    result = MILSTD1553NumberOfDataWordsValues.Words_25;
                    break;
                case "26":
                    result = MILSTD1553NumberOfDataWordsValues.Words_26;
                    break;
                case "27":
                    result = MILSTD1553NumberOfDataWordsValues.Words_27;
                    break;
                case "28":
                    result = MILSTD1553NumberOfDataWordsValues.Words_28;
                    break;
                case "29":
                    result = MILSTD1553NumberOfDataWordsValues.Words_29;
                    break;
                case "30":
                    result = MILSTD1553NumberOfDataWordsValues.Words_30;
                    break;
                case "31":
                    result = MILSTD1553NumberOfDataWordsValues.Words_31;
                    break;
                // This is the last accepted text. For example, parsing "32" returns Words_32, and
                // writing that member returns "32", which completes the round trip.
                case "32":
                    result = MILSTD1553NumberOfDataWordsValues.Words_32;
                    break;
            }

            // The return type is not nullable, so Words_All is the only way this method can signal
            // that the text was absent or unrecognised.
            return result;
        }
    }
}
