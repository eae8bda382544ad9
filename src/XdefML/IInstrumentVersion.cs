namespace IXVIVEL.XdefML
{
    using System.Collections.Generic;

    /// <summary>
    /// Defines the members of a xdefml instrument version
    /// </summary>
    public interface IInstrumentVersion
    {
        /// <summary>
        /// Gets or sets the name of the instrument version id
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Gets or sets the list of variant ids applicable to the instrument version id
        /// </summary>
        ICollection<string> Variants { get; set; }
    }
}
