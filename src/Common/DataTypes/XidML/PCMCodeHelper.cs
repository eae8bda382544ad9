/*
 * Converts PCM code values between the enumeration and their hyphenated text forms, with one
 * method for each direction. Both methods are switch tables over the same eighteen pairs. A code
 * added to one table must also be added to the other, or a round trip through text will throw. Any
 * value without a case, in either direction, raises UnhandledPCMCodeValueException carrying that
 * value's text instead of returning a default.
 */
namespace IXVIVEL.Common.DataTypes.XidML
{
    public class PCMCodeHelper
    {
        /// <summary>
        /// Returns the text form of an enumeration value. For example, NRZL gives "NRZ-L" and
        /// RNRZL15 gives "RNRZ-L-15". Any value not listed here, including a number cast to the
        /// enum, falls to the default and throws.
        /// </summary>
        public static string ConvertPCMCodeValueToAString(PCMCodeValues code)
        {
            // The empty starting value is never returned, because every case assigns a string and
            // the default throws.
            string codeValueAsAString="";
            switch (code)
            {
                case PCMCodeValues.BiPhaseL:  
                    codeValueAsAString = "Bi-Phase-L"; 
                    break;
                case PCMCodeValues.BiPhaseM:  
                    codeValueAsAString = "Bi-Phase-M"; 
                    break;
                case PCMCodeValues.BiPhaseS:  
                    codeValueAsAString = "Bi-Phase-S"; 
                    break;
                case PCMCodeValues.NRZL: 
                    codeValueAsAString = "NRZ-L"; 
                    break;
                case PCMCodeValues.NRZM: 
                    codeValueAsAString = "NRZ-M";
                    break;
                case PCMCodeValues.NRZS: 
                    codeValueAsAString = "NRZ-S"; 
                    break;
                case PCMCodeValues.RZ:  
                    codeValueAsAString = "RZ"; 
                    break;
                case PCMCodeValues.RNRZL11: 
                    codeValueAsAString = "RNRZ-L-11"; 
                    break;
                case PCMCodeValues.RNRZL13: 
                    codeValueAsAString = codeValueAsAString = "RNRZ-L-13"; 
                    break;
                case PCMCodeValues.RNRZL15: 
                    codeValueAsAString = "RNRZ-L-15";
                    break;
                case PCMCodeValues.RNRZL17: 
                    codeValueAsAString = "RNRZ-L-17"; 
                    break;
                case PCMCodeValues.RNRZL23: 
                    codeValueAsAString = "RNRZ-L-23"; 
                    break;
                case PCMCodeValues.RNRZM:  
                    codeValueAsAString = "RNRZ-M"; 
                    break;
                case PCMCodeValues.RNRZS:  
                    codeValueAsAString = "RNRZ-S"; 
                    break;
                case PCMCodeValues.DMM:  
                    codeValueAsAString = "DM-M"; 
                    break;
                case PCMCodeValues.DMS:
                    codeValueAsAString = "DM-S"; 
                    break;
                case PCMCodeValues.M2M:  
                    codeValueAsAString = "M2-M"; 
                    break;
                case PCMCodeValues.M2S:  
                    codeValueAsAString = "M2-S"; 
                    break;
               default :
                    // For a number cast to the enum that matches no named member, ToString gives
                    // the number itself, so the exception still shows what arrived.
                    throw new UnhandledPCMCodeValueException(code.ToString());
            }
            return codeValueAsAString;
        }

        /// <summary>
        /// Matching is exact and case sensitive, so "nrz-l" or "NRZ-L " with a trailing space
        /// throws. A null string matches no case and also reaches the default.
        /// </summary>
        public static PCMCodeValues ConvertPCMCodeStringValueToEnumeratedValue(string codeAsString)
        {
            // No initializer is needed here: every case assigns the variable and the default
            // throws, so it is always assigned before the return.
            PCMCodeValues code;

            switch (codeAsString)
            {
                case "Bi-Phase-L":  
                    code = PCMCodeValues.BiPhaseL;  
                    break;
                case "Bi-Phase-M":  
                    code = PCMCodeValues.BiPhaseM;  
                    break;
                case "Bi-Phase-S": 
                    code = PCMCodeValues.BiPhaseS; 
                    break;
                case "NRZ-L": 
                    code = PCMCodeValues.NRZL; 
                    break;
                case "NRZ-M": 
                    code = PCMCodeValues.NRZM; 
                    break;
                case "NRZ-S": 
                     code = PCMCodeValues.NRZS; 
                    break;
                case "RZ":  
                    code = PCMCodeValues.RZ;  
                    break;
                // This is the reverse of the suffix mapping in the method above. "RNRZ-L-11"
                // returns RNRZL11.
                case "RNRZ-L-11": 
                    code = PCMCodeValues.RNRZL11; 
                    break;
                case "RNRZ-L-13": 
                    code = PCMCodeValues.RNRZL13; 
                    break;
                case "RNRZ-L-15": 
                    code = PCMCodeValues.RNRZL15; 
                    break;
                case "RNRZ-L-17": 
                    code = PCMCodeValues.RNRZL17; 
                    break;
                case "RNRZ-L-23": 
                    code = PCMCodeValues.RNRZL23; 
                    break;
                case "RNRZ-M":  
                    code = PCMCodeValues.RNRZM; 
                    break;
                case "RNRZ-S":  
                    code = PCMCodeValues.RNRZS;  
                    break;
                case "DM-M":  
                    code = PCMCodeValues.DMM;  
                    break;
                case "DM-S":  
                    code = PCMCodeValues.DMS;  
                    break;
                case "M2-M": 
                    code = PCMCodeValues.M2M; 
                    break;
                case "M2-S": 
                    code = PCMCodeValues.M2S; 
                    break;
                default :
                    // The unmatched input text is passed on unchanged as the exception message,
                    // and that message is null when the input was null.
                    throw new UnhandledPCMCodeValueException(codeAsString);
            }

            // Only reached with one of the eighteen recognised codes.
            return code;
        }
    
    }
}
