namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Marks a collection that is part of an instrument configuration
    /// </summary>
    public interface IConfigurationCollection
    {
    }
}
