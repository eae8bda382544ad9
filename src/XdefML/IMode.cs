namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the elements of a xdefml derived mode
    /// </summary>
    public interface IMode
    {
        /// <summary>
        /// Gets or sets the default mode name
        /// </summary>
        string DefaultModeName { get; set; }

        /// <summary>
        /// Gets or sets the mode naming constraint
        /// </summary>
        INamingConstraint NamingConstraint { get; set; }
    }
}
