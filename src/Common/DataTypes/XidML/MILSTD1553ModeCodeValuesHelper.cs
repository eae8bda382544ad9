/*
 * Converts MIL-STD-1553 mode codes to and from text using two hand-written switch tables, one for
 * each direction, which must be kept in step. The writer turns each of the 32 numbered members
 * into its decimal string and ModeCode_Any into an empty string. The reader accepts exactly those
 * 32 decimal strings, so only the numbered members survive a write followed by a read. Both
 * methods are static and keep no state, so they can be called in any order and from any caller
 * without setup.
 */
namespace IXVIVEL.Common.DataTypes.XidML
{
    /// <summary>
    /// Converts a MIL-STD-1553 mode code between its five-bit enum value and its decimal text. For
    /// example, ModeCode_15 becomes "15".
    /// </summary>
    public class MILSTD1553ModeCodeValuesHelper
    {
        /// <summary>
        /// Unlike the sub-address and terminal writers, this one has a default that throws. A null
        /// input does not match ModeCode_Any, so it reaches the default and throws with an empty
        /// message value.
        /// </summary>
        public static string ConvertModeCodeEnumeratedValueToAString(MILSTD1553ModeCodeValues? modeCode)
        {
            // The empty start value is never returned on its own: every listed case assigns a
            // string and the default throws, so an empty result can only come from the
            // ModeCode_Any branch.
            string modeCodeAsAString = "";
            // A switch on a nullable enum compares against each constant only when a value is
            // present, so a null input skips every case. Each label pairs one member with its
            // decimal text. Adding or renumbering a member therefore needs the same edit here and
            // in the reader, or the two tables will disagree without any error.
            switch (modeCode)
            {
                // Worked example: ModeCode_0 is written as "0", and the reader's case "0" returns
                // ModeCode_0, so this pair round-trips.
                case MILSTD1553ModeCodeValues.ModeCode_0:
                    modeCodeAsAString = "0";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_1:
                    modeCodeAsAString = "1";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_2:
                    modeCodeAsAString = "2";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_3:
                    modeCodeAsAString = "3";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_4:
                    modeCodeAsAString = "4";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_5:
                    modeCodeAsAString = "5";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_6:
                    modeCodeAsAString = "6";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_7:
                    modeCodeAsAString = "7";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_8:
                    modeCodeAsAString = "8";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_9:
                    modeCodeAsAString = "9";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_10:
                    // Two-digit text starts here. ModeCode_10 becomes "10", which the reader's
                    // case "10" maps back to ModeCode_10.
                    modeCodeAsAString = "10";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_11:
                    modeCodeAsAString = "11";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_12:
                    modeCodeAsAString = "12";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_13:
                    modeCodeAsAString = "13";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_14:
                    modeCodeAsAString = "14";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_15:
                    modeCodeAsAString = "15";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_16:
                    modeCodeAsAString = "16";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_17:
                    modeCodeAsAString = "17";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_18:
                    modeCodeAsAString = "18";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_19:
                    modeCodeAsAString = "19";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_20:
                    modeCodeAsAString = "20";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_21:
                    modeCodeAsAString = "21";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_22:
                    modeCodeAsAString = "22";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_23:
                    modeCodeAsAString = "23";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_24:
                    modeCodeAsAString = "24";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_25:
                    modeCodeAsAString = "25";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_26:
                    modeCodeAsAString = "26";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_27:
                    modeCodeAsAString = "27";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_28:
                    modeCodeAsAString = "28";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_29:
                    modeCodeAsAString = "29";
                    break;
                case MILSTD1553ModeCodeValues.ModeCode_30:
                    modeCodeAsAString = "30";
                    break;
                // ModeCode_31 is the highest numbered case, and its text "31" is accepted by the
                // reader. The remote terminal helper instead stops its numeric text at 30.
                case MILSTD1553ModeCodeValues.ModeCode_31:
                    modeCodeAsAString = "31";
                    break;
                // ModeCode_Any is written as "", but the reader below does not accept "", so this
                // value does not read back.
                case MILSTD1553ModeCodeValues.ModeCode_Any:
                    modeCodeAsAString = "";
                    break;
                default:
                    // ToString is called on the nullable value, so a non-null unlisted value, such
                    // as an integer cast to the enum, puts its text into the exception message
                    // rather than failing here.
                    throw new UnhandledMILSTD1553ModeCodeValueException(modeCode.ToString());
            }

            // Reached only through a listed case. An empty result therefore means the input was
            // ModeCode_Any, because null and unlisted inputs throw before this point.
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
            MILSTD1553ModeCodeValues modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_Any;

            // Matching is ordinal and case-sensitive with no trimming or number parsing, so " 5",
            // "+5" and "5.0" all fall to the default. A null string also matches no case. It
            // reaches the default, which passes null straight into the exception.
            switch (modeCode)
            {
                // Each case mirrors one writer case. The text written for ModeCode_0 to
                // ModeCode_31 therefore reads back as the same member. Worked example: "7" written
                // for ModeCode_7 returns ModeCode_7.
                case "0":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_0;
                    break;
                case "1":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_1;
                    break;
                case "2":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_2;
                    break;
                case "3":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_3;
                    break;
                case "4":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_4;
                    break;
                case "5":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_5;
                    break;
                case "6":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_6;
                    break;
                case "7":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_7;
                    break;
                case "8":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_8;
                    break;
                case "9":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_9;
                    break;
                case "10":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_10;
                    break;
                case "11":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_11;
                    break;
                case "12":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_12;
                    break;
                case "13":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_13;
                    break;
                case "14":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_14;
                    break;
                case "15":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_15;
                    break;
                case "16":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_16;
                    break;
                case "17":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_17;
                    break;
                case "18":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_18;
                    break;
                case "19":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_19;
                    break;
                case "20":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_20;
                    break;
                case "21":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_21;
                    break;
                case "22":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_22;
                    break;
                case "23":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_23;
                    break;
                case "24":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_24;
                    break;
                case "25":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_25;
                    break;
                case "26":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_26;
                    break;
                case "27":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_27;
                    break;
                case "28":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_28;
                    break;
                case "29":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_29;
                    break;
                case "30":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_30;
                    break;
                // Case "31" closes the accepted range, so "32" or any larger number reaches the
                // default and throws.
                case "31":
                    modeCodeEnumeratedValue = MILSTD1553ModeCodeValues.ModeCode_31;
                    break;
                default:
                    // The raw input is passed on unchanged and without calling ToString, so the
                    // exception carries exactly the text that failed. That includes the empty
                    // string written for ModeCode_Any and a null input.
                    throw new UnhandledMILSTD1553ModeCodeValueException(modeCode);
            }

            // Reached only after one of the 32 numbered cases, so the result is never
            // ModeCode_Any, even though that is the starting value.
            return modeCodeEnumeratedValue;
        }
    }
}
