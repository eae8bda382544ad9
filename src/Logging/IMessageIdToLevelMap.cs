namespace IXVIVEL.Logging
{
    /// <summary>
    /// Gives the <see cref="Level"/> of a message from its id.
    /// </summary>
    public interface IMessageIdToLevelMap
    {
        Level GetLevel(int key);

        Level GetLevel(string key);
    }
}
