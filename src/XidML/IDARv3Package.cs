/*
 * A package carrying a DARv3 data source ID, whose source and destination can each be added or
 * removed separately.
 */
using System;

namespace IXVIVEL.XidML
{
    public interface IDARv3Package : IPackage
    {
        String DataSourceID { get; set; }

        void RemoveSource();

        IDARv3PackageSource AddSource();

        void RemoveDestination();

        IDARv3PackageDestination AddDestination();
    }
}
