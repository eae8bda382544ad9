/*
 * Maps parity settings between the enumeration and the four strings None, Even, Odd and
 * CarryForward. Any unmatched value throws UnhandledParityValueException.
 */
namespace IXVIVEL.Common.DataTypes.XidML
{
    public class ParityHelper
    {
        /// <summary>
        /// A null parity yields an empty string, which is distinct from ParityValues.None, which
        /// yields "None". The empty string has no case in the reverse method and throws there.
        /// </summary>
        public static string ConvertParityValueToAString(ParityValues? parity)
        {
            string parityAsString="";

            if (parity != null)
            {
                switch (parity)
                {
                    case ParityValues.None: parityAsString = "None"; break;
                    case ParityValues.Even: parityAsString = "Even"; break;
                    case ParityValues.Odd: parityAsString = "Odd"; break;
                    case ParityValues.CarryForward: parityAsString = "CarryForward"; break;
                    default: throw new UnhandledParityValueException(parity.ToString());
                }
            }
            return parityAsString;
        }

        /// <summary>
        /// Expects exactly the spellings produced above, so "even", "Carry Forward" or a null
        /// string reaches the default and throws.
        /// </summary>
        public static ParityValues ConvertParityStringValueToEnumeratedValue(string parity)
        {
            ParityValues parityEnumeration;

            switch (parity)
            {
                case "None": parityEnumeration = ParityValues.None; break;
                case "Even": parityEnumeration = ParityValues.Even; break;
                case "Odd": parityEnumeration = ParityValues.Odd; break;
                case "CarryForward": parityEnumeration = ParityValues.CarryForward; break;
                default: throw new UnhandledParityValueException(parity);
            }

            return parityEnumeration;
        }
    }
}
