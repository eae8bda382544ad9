/*
 * Translates DataFormat members to the fixed text spellings used in XidML data and back again,
 * using two static lookup tables written as switch statements. The writer takes a nullable value
 * and returns text. The parser takes text and returns a non-nullable member. Both throw
 * UnhandledDataFormatValueException on anything they do not list. The class holds no state, so the
 * methods can be called in any order; the only coupling is that each string in one table must
 * appear unchanged in the other, so that a written value reads back as the same member.
 */
namespace IXVIVEL.Common.DataTypes.XidML {
    public class DataFormatHelper {

        /// <summary>
        /// Null gives an empty string; a non-null value outside the listed members throws.
        /// </summary>
        public static string ConvertDataFormatValueToAString(DataFormat? format) {
            // This stays empty only when format is null, since every listed member overwrites it
            // and the default branch throws before the return is reached.
            string result = "";
            if (format.HasValue) {
                switch (format) {
                    case DataFormat.ASCII7:
                        // The trailing hyphen is part of the written form and the parser matches
                        // it exactly, so both methods must change together.
                        result = "ASCII7-";
                        break;
                    case DataFormat.ASCII8:
                        result = "ASCII-8";
                        break;
                    case DataFormat.BinaryCodedDecimal:
                        result = "BinaryCodedDecimal";
                        break;
                    case DataFormat.BitStream:
                        result = "BitStream";
                        break;
                    case DataFormat.BitVector:
                        result = "BitVector";
                        break;
                    case DataFormat.IEEE754FloatDouble:
                        // The spellings are listed explicitly rather than taken from the member
                        // names because several differ from them; IEEE754FloatDouble, for example,
                        // is written with hyphens that enum ToString would not produce.
                        result = "IEEE-754-Float-Double";
                        break;
                    case DataFormat.IEEE754FloatSingle:
                        result = "IEEE-754-Float-Single";
                        break;
                    case DataFormat.OffsetBinary:
                        result = "OffsetBinary";
                        break;
                    case DataFormat.SignedMagnitude:
                        result = "SignedMagnitude";
                        break;
                    case DataFormat.String:
                        result = "String";
                        break;
                    case DataFormat.TwosComplement:
                        result = "TwosComplement";
                        break;
                    case DataFormat.Unicode:
                        result = "Unicode";
                        break;
                    case DataFormat.UserFormat:
                        result = "UserFormat";
                        break;
                    default:
                        // ToString on the nullable yields the member name, or the plain number for
                        // an integer cast that has no member; for example, (DataFormat)99 gives
                        // "99".
                        throw new UnhandledDataFormatValueException(format.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Only the exact strings produced by the writer above are accepted; anything else,
        /// including null or an empty string, throws with the offending text.
        /// </summary>
        public static DataFormat ConvertDataFormatStringValueToEnumeratedValue(string format) {
            DataFormat result;
            // String switch comparison is exact and case-sensitive, so "string", or
            // "IEEE-754-Float-Single" with a trailing space, falls through to the default.
            switch (format) {
                case "ASCII7-":
                    result = DataFormat.ASCII7;
                    break;
                case "ASCII-8":
                    result = DataFormat.ASCII8;
                    break;
                case "BinaryCodedDecimal":
                    result = DataFormat.BinaryCodedDecimal;
                    break;
                case "BitStream":
                    result = DataFormat.BitStream;
                    break;
                case "BitVector":
                    result = DataFormat.BitVector;
                    break;
                case "IEEE-754-Float-Double":
                    result = DataFormat.IEEE754FloatDouble;
                    break;
                case "IEEE-754-Float-Single":
                    result = DataFormat.IEEE754FloatSingle;
                    break;
                case "OffsetBinary":
                    result = DataFormat.OffsetBinary;
                    break;
                case "SignedMagnitude":
                    result = DataFormat.SignedMagnitude;
                    break;
                case "String":
                    result = DataFormat.String;
                    break;
                case "TwosComplement":
                    result = DataFormat.TwosComplement;
                    break;
                case "Unicode":
                    result = DataFormat.Unicode;
                    break;
                case "UserFormat":
                    result = DataFormat.UserFormat;
                    break;
                default:
                    // The argument is passed unchanged, so for a null argument the exception
                    // receives null as its text.
                    throw new UnhandledDataFormatValueException(format);
            }

            return result;
        }
    }
}
