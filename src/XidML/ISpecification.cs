namespace IXVIVEL.XidML
{
    /// <summary>
    /// A named specification value, kept as text.
    /// </summary>
    public interface ISpecification : INaveValuePair
    {
    }
}
