namespace IXVIVEL.XidML.Algorithms
{
    /// <summary>
    /// Combines its inputs with XOR.
    /// </summary>
    public interface IXORBooleanOperator : IBooleanOperator
    {
    }
}
