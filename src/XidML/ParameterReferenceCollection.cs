/*
 * Named collection of parameter references; all behaviour comes from the generic named-item base.
 */
namespace IXVIVEL.XidML
{
    internal class ParameterReferenceCollection : NamedItemCollection<IParameterReference>, IParameterReferenceCollection
    {
        public ParameterReferenceCollection()
        {

        }
    }
}
