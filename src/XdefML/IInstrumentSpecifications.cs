namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Interface that exposes the instrument specifications members of an instrument.
    /// </summary>
    public interface IInstrumentSpecifications : IHasDescriptions
    {
        /// <summary>
        /// Gets or sets the slots occupied.
        /// </summary>
        int? SlotsOccupied { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the instrument is standalone.
        /// </summary>
        bool Standalone { get; set; }

        /// <summary>
        /// Gets or sets the mechanical class.
        /// </summary>
        string MechanicalClass { get; set; }

        /// <summary>
        /// Gets the lisf of functional classes
        /// </summary>
        ISimpleCollection<string> FunctionalClasses { get; }

        /// <summary>
        /// Gets or sets the data sheet URL
        /// </summary>
        string DataSheetURL { get; set; }

        /// <summary>
        /// Gets or sets the associated icon
        /// </summary>
        string AssociatedIcon { get; set; }

        /// <summary>
        /// Gets power consumption section
        /// </summary>
        IPowerConsumption PowerConsumption { get; }

        /// <summary>
        /// Gets power availability section
        /// </summary>
        IPowerAvailable PowerAvailable { get; }
    }
}
