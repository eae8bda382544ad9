/*
 * Package properties carrying a DARv3 data source ID as a string.
 */
using System;

namespace IXVIVEL.XidML
{
    public interface IDARv3PackageProperties: IPackageProperties
    {
        String DataSourceID { get; set; }
    }
}
