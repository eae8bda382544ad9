namespace IXVIVEL.XidML.Algorithms
{
    /// <summary>
    /// Combines its inputs with NAND.
    /// </summary>
    public interface INANDBooleanOperator : IBooleanOperator
    {
    }
}
