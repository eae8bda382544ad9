namespace IXVIVEL.XidML.Algorithms
{
    /// <summary>
    /// Combines its inputs with AND.
    /// </summary>
    public interface IANDBooleanOperator : IBooleanOperator
    {
    }
}
