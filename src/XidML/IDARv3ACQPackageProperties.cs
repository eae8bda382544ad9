using System;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// The properties of a DARv3 ACQ package.
    /// </summary>
    public interface IDARv3ACQPackageProperties : IPackageProperties
    {
        String DataSourceID { get; set; }
    }
}
