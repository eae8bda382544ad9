namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines a xdefml naming constraint
    /// </summary>
    public interface INamingConstraint
    {
    }
}
