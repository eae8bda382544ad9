/*
 * Holds the fixed text forms of the four two-bit values and the line-dependent option as
 * constants.
 */
namespace IXVIVEL.Common.DataTypes.XidML
{
    public class ARINC429SDIValuesAsString
    {
        public const string SSM_00 = "00";
        public const string SSM_01 = "01";
        public const string SSM_10 = "10";
        public const string SSM_11 = "11";
        public const string LineDependent = "LineDependant";
    }
}
