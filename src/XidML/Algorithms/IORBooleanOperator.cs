namespace IXVIVEL.XidML.Algorithms
{
    /// <summary>
    /// Combines its inputs with OR.
    /// </summary>
    public interface IORBooleanOperator : IBooleanOperator
    {
    }
}
