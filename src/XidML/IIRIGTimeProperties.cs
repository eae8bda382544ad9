/*
 * Package properties contract that adds a readable and writable IRIG time format string.
 */
namespace IXVIVEL.XidML
{
    public interface IIRIGTimeProperties : IPackageProperties
    {
        #region Properties

        string IRIGTimeFormat { get; set; }

        #endregion
    }
}
