namespace IXVIVEL.XidML
{
    /// <summary>
    /// An IRIG 106 Chapter 4 (PCM) package.
    /// </summary>
    public interface IIRIG106Chp4Package : IPackage
    {
    }
}
