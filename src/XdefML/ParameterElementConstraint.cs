/*
 * Builds an element constraint named by the setting type's g-formatted name.
 */
namespace IXVIVEL.XdefML
{
    class ParameterElementConstraint : ElementConstraint
    {
        internal ParameterElementConstraint(ParameterSettingTypes elementType) : base(elementType.ToString("g")) { }
    }
}
