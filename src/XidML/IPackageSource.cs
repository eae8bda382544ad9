namespace IXVIVEL.XidML
{
    /// <summary>
    /// The source part of a package; each package type has its own form.
    /// </summary>
    public interface IPackageSource
    {
    }
}
