namespace IXVIVEL.XidML
{
    /// <summary>
    /// The form of a cycle number: any cycle or a list of cycles.
    /// </summary>
    public interface ICycleNumberSpecification
    {
    }
}
