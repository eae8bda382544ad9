namespace IXVIVEL.XidML
{
    /// <summary>
    /// A Calvitec location also names the minor frame it is in.
    /// </summary>
    public interface ICalvitecPackageContentParameterLocation : IPackageContentLocation
    {
        /// <summary>
        /// The 0 based index, as text, into the minor frames of the package.
        /// </summary>
        string MinorFrameIndex { get; set; }
    }
}
