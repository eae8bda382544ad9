namespace IXVIVEL.XidML
{
    /// <summary>
    /// The properties part of a package; each package type has its own form.
    /// </summary>
    public interface IPackageProperties
    {
    }
}
