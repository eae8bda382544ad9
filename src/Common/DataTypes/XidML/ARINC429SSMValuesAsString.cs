/*
 * Holds the two-bit SSM strings that ARINC429SSMValuesHelper uses in both directions.
 */
namespace IXVIVEL.Common.DataTypes.XidML
{
    public class ARINC429SSMValuesAsString
    {
        public const string SSM_00 = "00";
        public const string SSM_01 = "01";
        public const string SSM_10 = "10";
        public const string SSM_11 = "11";
    }
}
