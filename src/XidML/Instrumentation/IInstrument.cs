using IXVIVEL.XidML.Parameters;

namespace IXVIVEL.XidML.Instrumentation
{
    /// <summary>
    /// An instrument may hold child instruments, each at a named location.
    /// </summary>
    public interface IInstrument : IFtiComponent, IXidMLObject, ISettings, ISpecifications, IXVIVEL.XidML.Parameters.IParameters, IChannels, IProcesses
    {
        /// <summary>
        /// Null for a top-level instrument is implied, since only child instruments are placed
        /// under a parent.
        /// </summary>
        IInstrument ParentInstrument { get;  }

        string ManufacturerName { get; set; }

        string PartReference { get; set; }

        string SerialNumber { get; set; }

        /// <summary>
        /// Returns a list of all parameters on the instrument,regardless of where they
        /// are located(i.e irrespective of child instruments)
        /// </summary>
        IParameterCollection AllParametersOnInstrument { get; }

        /// <summary>
        /// Returns a list of the parameters defined on the instrument, irrespective of
        /// child instruments.
        /// </summary>
        IParameterCollection Parameters { get; }

        /// <summary>
        /// returns a list of all reference names on the instrument,regardless of where they
        /// are located(i.e irrespective of child instruments)
        /// </summary>
        IParameterCollection AllParameterReferencessOnInstrument { get;  }
        IChannelGroupCollection ChannelGroups { get; }
        IInstrumentCollection ChildInstruments { get; }
        IInstrumentLocationCollection Locations { get; }

        /// <summary>
        /// A location can exist with no instrument in it.
        /// </summary>
        bool LocationIsEmpty(string locationName);
        /// <summary>
        /// Searches child instruments too; the Instance form matches only a parameter defined
        /// there, not a reference to one.
        /// </summary>
        bool ParameterExistsAnywhereOnInstrument(string parameterName);
        bool ParameterInstanceExistsAnywhereOnInstrument(string parameterName);

        IChannelGroup AddChannelGroup(string groupName);
        void RemoveChannelGroup(IChannelGroup channelGroup);
        void RemoveChannelGroup(string groupName);
        bool ChannelGroupExists(string groupName);

        bool InstrumentLocationExists(string locationName);
        IInstrumentLocation AddInstrumentLocation(string locationName);
        void RemoveInstrumentLocation(string locationName);

        bool ChildInstrumentExists(string instrumentName);
        /// <summary>
        /// The location is named when the child is added.
        /// </summary>
        void AddChildInstrument(IInstrument instrument, string locationName);
        void RemoveChildInstrument(string instrumentName);

        /// <summary>
        /// Moves whatever instrument is at the first location to the second.
        /// </summary>
        void MoveInstrument(string fromLocationName, string toLocationName);
        string GetChildInstrumentLocation(string instrumentName);

        IInstrument GetChildInstrumentUsingLocation(string locationName);
        bool ChildInstrumentExistsAtLocation(string locationName);
        IInstrument GetChildInstrumentUsingName(string instrumentName);
        IInstrumentLocation GetInstrumentLocation(string locationName);
    }
}
