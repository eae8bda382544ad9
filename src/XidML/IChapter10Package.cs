/*
 * Lets a Chapter 10 package add or remove its source and its destination, each on its own.
 */
namespace IXVIVEL.XidML
{
    public interface IChapter10Package : IPackage
    {
        void RemoveSource();

        IChapter10PackageSource AddSource();

        void RemoveDestination();

        IChapter10PackageDestination AddDestination();
    }
}
