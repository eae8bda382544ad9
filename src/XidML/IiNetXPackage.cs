/*
 * Package kind whose source and destination are each added or removed through parameterless
 * methods.
 */
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    public interface IiNetXPackage : IPackage, IFtiComponent, IXidMLObject
    {
        void RemoveSource();
        IiNetXPackageSource AddSource();
        
        void RemoveDestination();
        IiNetXPackageDestination AddDestination();

    }
}
