namespace IXVIVEL.XidML.Algorithms
{
    /// <summary>
    /// Combines its inputs with NOR.
    /// </summary>
    public interface INORBooleanOperator : IBooleanOperator
    {
    }
}
