namespace IXVIVEL.XidML.Algorithms
{
    /// <summary>
    /// Combines its inputs with XNOR.
    /// </summary>
    public interface IXNORBooleanOperator : IBooleanOperator
    {
    }
}
