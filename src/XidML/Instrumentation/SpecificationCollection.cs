/*
 * A NamedItemCollection of INaveValuePair items that adds only a parameterless constructor.
 */
namespace IXVIVEL.XidML.Instrumentation
{
    internal class SpecificationCollection : NamedItemCollection<INaveValuePair>, ISpecificationCollection
    {
        #region Constructors
        public SpecificationCollection()
        {
        }


        #endregion
    }
}
