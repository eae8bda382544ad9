/*
 * Converts ARINC 429 SSM values between the enum and the two-character bit strings "00" to "11",
 * in both directions. Both switches take their text from ARINC429SSMValuesAsString, so the
 * literals stay identical and every defined, non-null value survives a round trip.
 */
namespace IXVIVEL.Common.DataTypes.XidML
{
    public class ARINC429SSMValuesHelper
    {
        /// <summary>
        /// A null value returns an empty string; a non-null value outside the four members throws
        /// UnhandledSSMValueException with the value's ToString text.
        /// </summary>
        public static string ConvertSSMEnumeratedValueToAString( ARINC429SSMValues? ssm )
        {
            string ssmString = "";
            
            if ( ssm != null)
            {
                switch ( ssm )
                {
                    case ARINC429SSMValues.SSM_00:
                        ssmString = ARINC429SSMValuesAsString.SSM_00;
                        break;
                    case ARINC429SSMValues.SSM_01:
                        ssmString = ARINC429SSMValuesAsString.SSM_01;
                        break;
                    case ARINC429SSMValues.SSM_10:
                        ssmString = ARINC429SSMValuesAsString.SSM_10;
                        break;
                    case ARINC429SSMValues.SSM_11:
                        ssmString = ARINC429SSMValuesAsString.SSM_11;
                        break;
                    default:
                        throw new UnhandledSSMValueException( ssm.ToString() );
                }
            }

            return ssmString;
        }

        /// <summary>
        /// Case labels must be compile-time constants, which the shared const fields satisfy. Input
        /// is matched exactly, so "10" gives SSM_10, while "2", an empty string or null throw.
        /// </summary>
        public static ARINC429SSMValues ConvertSSMStringValueToEnumeratedValue( string ssm )
        {
            ARINC429SSMValues ssmEnumeratedValue;

            switch ( ssm )
            {
                case ARINC429SSMValuesAsString.SSM_00:
                    ssmEnumeratedValue = ARINC429SSMValues.SSM_00;
                    break;
                case ARINC429SSMValuesAsString.SSM_01 :
                    ssmEnumeratedValue = ARINC429SSMValues.SSM_01;
                    break;
                case ARINC429SSMValuesAsString.SSM_10 :
                    ssmEnumeratedValue = ARINC429SSMValues.SSM_10;
                    break;
                case ARINC429SSMValuesAsString.SSM_11 :
                    ssmEnumeratedValue = ARINC429SSMValues.SSM_11;
                    break;
                default:
                    throw new UnhandledSSMValueException( ssm );
            }

            return ssmEnumeratedValue;
        }
    }
}
