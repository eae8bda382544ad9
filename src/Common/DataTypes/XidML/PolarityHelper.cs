/*
 * Converts polarity between the enumeration and the strings "Positive" and "Negative". Any other
 * value throws UnhandledPolarityValueException.
 */
namespace IXVIVEL.Common.DataTypes.XidML
{
    public class PolarityHelper
    {
        /// <summary>
        /// Unlike the parity and direction helpers, this takes a non-nullable value, so it never
        /// returns an empty string. Any value outside the two cases throws.
        /// </summary>
        public static string ConvertPolarityValueToAString(PolarityValues polarity)
        {
            string polarityAsString = "";

            switch (polarity)
            {
                case PolarityValues.Positive: polarityAsString = "Positive"; break;
                case PolarityValues.Negative: polarityAsString = "Negative"; break;
                default: throw new UnhandledPolarityValueException(polarity.ToString());
            }

            return polarityAsString;
        }

        /// <summary>
        /// Accepts only the exact, case-sensitive spellings returned above.
        /// </summary>
        public static PolarityValues ConvertPolarityStringValueToEnumeratedValue(string polarity)
        {
            PolarityValues p;

            switch(polarity)
            {
                case "Positive" : p = PolarityValues.Positive; break;
                case "Negative" : p = PolarityValues.Negative; break;
                default: throw new UnhandledPolarityValueException(polarity);
            }

            return p;
        }
    }
}
