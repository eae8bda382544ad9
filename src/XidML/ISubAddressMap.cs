namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a sub address map object.
    /// </summary>
    public interface ISubAddressMap
    {
        /// <summary>
        /// Gets the collection of sub address maps.
        /// </summary>
        IXVIVEL.XidML.Packages.ISubAddressMapCollection Maps { get; }

        /// <summary>
        /// Adds the given integer value to the internal list of subAddress values
        /// </summary>
        /// <param name="map"></param>
        void AddMap(int map);

        /// <summary>
        /// Remove the given integer value from the list
        /// </summary>
        /// <param name="map"></param>
        void RemoveMap(int map);

        /// <summary>
        /// Determines if a value exists in the list
        /// </summary>
        /// <param name="map"></param>
        /// <returns></returns>
        bool MapExists(int map);

        /// <summary>
        /// Determines if any maps values exist
        /// </summary>
        /// <returns></returns>
        bool HasValueMaps();

        /// <summary>
        /// Marks any subaddress as applicable
        /// </summary>
        void AddAny();

        /// <summary>
        /// Determines if any subaddresses exist ("Any" is true)
        /// </summary>
        /// <returns></returns>
        bool HasValueAny();
    }
}
