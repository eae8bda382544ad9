namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the elements of a xdefml process
    /// </summary>
    public interface IProcess : IHasParameterDefinitions, IOccurrences
    {
        /// <summary>
        /// Gets or sets the vendor name
        /// </summary>
        INamingStrategy VendorName { get; set; }

        /// <summary>
        /// Gets the process's named collection of settings definition
        /// </summary>
        ISettingsCollection<ISetting> Settings { get; }

        /// <summary>
        /// Gets the collection of process descrptions
        /// </summary>
        IDescriptionCollection Descriptions { get; }
    }
}
