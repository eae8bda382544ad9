/*
 * Named collection of package references; all behaviour comes from the generic named-item base.
 */
namespace IXVIVEL.XidML
{
    internal class PackageReferenceCollection : NamedItemCollection<IPackageReference>, IPackageReferenceCollection
    {
    
        public PackageReferenceCollection()
        {

        }
    }
}
