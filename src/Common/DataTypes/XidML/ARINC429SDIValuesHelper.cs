/*
 * Converts ARINC 429 SDI values between the enum and their two-character bit strings, plus the
 * word "LineDependant" for the line-dependent case, in both directions. The two methods use
 * matching literals, so a defined, non-null value survives a round trip through both.
 */
namespace IXVIVEL.Common.DataTypes.XidML
{
    public class ARINC429SDIValuesHelper
    {
        /// <summary>
        /// A null value yields an empty string instead of an exception; any non-null value outside
        /// the five listed members, such as an integer cast to the enum, throws
        /// UnhandledSDIValueException carrying its ToString text.
        /// </summary>
        public static string ConvertSDIEnumeratedValueToAString(ARINC429SDIValues? sdi)
        {
            string sdiAsString = "";

            if (sdi != null)
            {
                switch (sdi)
                {
                    case ARINC429SDIValues.SDI_00:
                        sdiAsString = "00";
                        break;
                    case ARINC429SDIValues.SDI_01:
                        sdiAsString = "01";
                        break;
                    case ARINC429SDIValues.SDI_10:
                        sdiAsString = "10";
                        break;
                    case ARINC429SDIValues.SDI_11:
                        sdiAsString = "11";
                        break;
                    case ARINC429SDIValues.LineDependent:
                        // This text must match the "LineDependant" case label in
                        // ConvertSDIStringValueToEnumeratedValue exactly, or the round trip fails.
                        sdiAsString = "LineDependant";
                        break;
                    default:
                        throw new UnhandledSDIValueException(sdi.ToString());
                }
            }

            return sdiAsString;
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "01" maps to SDI_01, but "1" or " 01" throws. A
        /// null or empty string also falls to default and throws, so the empty result for a null
        /// enum does not convert back.
        /// </summary>
        public static ARINC429SDIValues ConvertSDIStringValueToEnumeratedValue(string sdi)
        {
            ARINC429SDIValues sdiEnumeratedValue;

            switch (sdi)
            {
                case "00":
                    sdiEnumeratedValue = ARINC429SDIValues.SDI_00;
                    break;
                case "01":
                    sdiEnumeratedValue = ARINC429SDIValues.SDI_01;
                    break;
                case "10":
                    sdiEnumeratedValue = ARINC429SDIValues.SDI_10;
                    break;
                case "11":
                    sdiEnumeratedValue = ARINC429SDIValues.SDI_11;
                    break;
                case "LineDependant":
                    sdiEnumeratedValue = ARINC429SDIValues.LineDependent;
                    break;
                default:
                    throw new UnhandledSDIValueException(sdi);
            }

            return sdiEnumeratedValue;
        }
    }
}
