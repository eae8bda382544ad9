namespace IXVIVEL.XidML
{
    /// <summary>
    /// A DARv3 UART package.
    /// </summary>
    public interface IDARv3UARTPackage : IDARv3Package
    {
    }
}
