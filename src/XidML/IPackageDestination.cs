namespace IXVIVEL.XidML
{
    /// <summary>
    /// The destination part of a package; each package type has its own form.
    /// </summary>
    public interface IPackageDestination
    {
    }
}
