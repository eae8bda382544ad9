/*
 * Selects which parameter constraint CreateParameterConstraint builds, one value per matching
 * IParameterBase constraint property.
 */
namespace IXVIVEL.XdefML
{
    public enum ParameterSettingTypes
    {
        DataFormat,
        SizeInBits,
        RangeMaximum,
        RangeMinimum,
        BaseUnit,
        Unit,
        Scale,
        Offset
    }
}
