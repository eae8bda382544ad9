namespace IXVIVEL.XdefML.Factories
{
    /// <summary>
    /// Provides the interface for creating an instance of <see cref="IInstrumentConfiguration" />
    /// </summary>
    public interface IInstrumentConfigFactory
    {
        /// <summary>
        /// Crates the generic constraint instance.
        /// </summary>
        /// <typeparam name="T">A class that implements IValueCoreConstraints.</typeparam>
        /// <returns>
        /// The constraint instance.
        /// </returns>
        T CreateConstraint<T>() where T : IValueCoreConstraints;

        /// <summary>
        /// Creates the selection item.
        /// </summary>
        /// <param name="value">The value of the selection item.</param>
        /// <returns>
        /// An instance of <see cref="ISelection" />.
        /// </returns>
        ISelection CreateSelectionItem(string value);

        /// <summary>
        /// Creates the function argument.
        /// </summary>
        /// <param name="index">The index of the argument.</param>
        /// <returns>
        /// An instance of <see cref="IFunctionArgument" />.
        /// </returns>
        IFunctionArgument CreateFunctionArgument(int index);

        /// <summary>
        /// Creates the function argument.
        /// </summary>
        /// <param name="index">The index of the argument.</param>
        /// <param name="propagateReference">The propagate reference.</param>
        /// <returns>
        /// An instance of <see cref="IFunctionArgument" />.
        /// </returns>
        IFunctionArgument CreateFunctionArgument(int index, string propagateReference);

        /// <summary>
        /// Creates the instrument configuration.
        /// </summary>
        /// <returns>
        /// An instance of <see cref="IInstrumentConfiguration" />.
        /// </returns>
        IInstrumentConfiguration CreateInstrumentConfiguration();

        /// <summary>
        /// Creates the instrument configuration.
        /// </summary>
        /// <param name="exampleInstrumentName">Name of the example instrument.</param>
        /// <returns>
        /// An instance of <see cref="IInstrumentConfiguration" />.
        /// </returns>
        IInstrumentConfiguration CreateInstrumentConfiguration(string exampleInstrumentName);

        /// <summary>
        /// Creates the location.
        /// </summary>
        /// <returns>
        /// An instance of <see cref="ILocation" />.
        /// </returns>
        ILocation CreateLocation();

        /// <summary>
        /// Creates the location.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <returns>
        /// An instance of <see cref="ILocation" />.
        /// </returns>
        ILocation CreateLocation(int number);

        /// <summary>
        /// Creates the naming stategy.
        /// </summary>
        /// <param name="baseName">Base name of the vendor.</param>
        /// <param name="startIndex">The start index.</param>
        /// <returns>
        /// An instance of an <see cref="INamingStrategy" />.
        /// </returns>
        INamingStrategy CreateNamingStategy(string baseName, int startIndex);

        /// <summary>
        /// Creates the naming stategy.
        /// </summary>
        /// <param name="baseName">Base name of the parameter.</param>
        /// <returns>
        /// An instance of an <see cref="INamingStrategy" />.
        /// </returns>
        INamingStrategy CreateNamingStategy(string baseName);

        /// <summary>
        /// Creates the naming stategy.
        /// </summary>
        /// <returns>
        /// An instance of an <see cref="INamingStrategy" />.
        /// </returns>
        INamingStrategy CreateNamingStategy();

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <param name="vendorName">Name of the parameter vendor.</param>
        /// <returns>
        /// An instance of an <see cref="IParameter" />.
        /// </returns>
        IParameter CreateParameter(string vendorName);

        /// <summary>
        /// Creates an instance of an object implementing <see cref="IEnumeration" />.
        /// </summary>
        /// <param name="binaryValue">The binary value.</param>
        /// <returns>
        /// An instance of <see cref="IEnumeration"/>.
        /// </returns>
        IEnumeration CreateEnumeration(string binaryValue);

        /// <summary>
        /// Creates an instance of an object implementing <see cref="IEnumeration" />.
        /// </summary>
        /// <param name="binaryValue">The binary value.</param>
        /// <param name="description">The description.</param>
        /// <returns>
        /// An instance of <see cref="IEnumeration" />.
        /// </returns>
        IEnumeration CreateEnumeration(string binaryValue, IDescription description);

        /// <summary>
        /// Creates the channel.
        /// </summary>
        /// <param name="vendorName">Name of the vendor.</param>
        /// <returns>
        /// An instance of an <see cref="IChannel" />.
        /// </returns>
        IChannel CreateChannel(string vendorName);

        /// <summary>
        /// Creates the channel.
        /// </summary>
        /// <param name="vendorName">Name of the vendor.</param>
        /// <param name="type">The type.</param>
        /// <returns>
        /// An instance of an <see cref="IChannel" />.
        /// </returns>
        IChannel CreateChannel(string vendorName, string type);

        /// <summary>
        /// Creates the channel.
        /// </summary>
        /// <param name="vendorName">Name of the vendor.</param>
        /// <param name="number">The number.</param>
        /// <param name="type">The type.</param>
        /// <returns>
        /// An instance of an <see cref="IChannel" />.
        /// </returns>
        IChannel CreateChannel(string vendorName, int number, string type);

        /// <summary>
        /// Creates the channel.
        /// </summary>
        /// <param name="vendorName">Name of the vendor.</param>
        /// <param name="number">The number.</param>
        /// <param name="type">The type.</param>
        /// <param name="direction">The direction.</param>
        /// <returns>
        /// An instance of an <see cref="IChannel" />.
        /// </returns>
        IChannel CreateChannel(string vendorName, int number, string type, IXVIVEL.Common.DataTypes.ChannelDirection direction);

        /// <summary>
        /// Creates the name of the channel group.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>
        /// An instance of an <see cref="IChannelGroup" />.
        /// </returns>
        IChannelGroup CreateChannelGroup(string name);

        /// <summary>
        /// Creates the supported packages.
        /// </summary>
        /// <returns>
        /// An instance of a <see cref="ISupportedPackages" />.
        /// </returns>
        ISupportedPackages CreateSupportedPackages();

        /// <summary>
        /// Creates the supported packages.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <returns>
        /// An instance of a <see cref="ISupportedPackages" />.
        /// </returns>
        ISupportedPackages CreateSupportedPackages(int number);

        /// <summary>
        /// Creates the setting.
        /// </summary>
        /// <typeparam name="T">An implementor of <see cref="ISettingBase" />.</typeparam>
        /// <param name="settingName">Name of the setting.</param>
        /// <param name="description">The description.</param>
        /// <returns>
        /// An instance of an implementor of <see cref="ISettingBase" />.
        /// </returns>
        T CreateSetting<T>(string settingName, IDescription description) where T : ISettingBase;

        /// <summary>
        /// Creates the setting.
        /// </summary>
        /// <typeparam name="T">An implementor of <see cref="ISettingBase" />.</typeparam>
        /// <param name="settingName">Name of the setting.</param>
        /// <returns>
        /// An instance of an implementor of <see cref="ISettingBase" />.
        /// </returns>
        T CreateSetting<T>(string settingName) where T : ISettingBase;

        /// <summary>
        /// Creates the setting collection.
        /// </summary>
        /// <typeparam name="T">An implementor of <see cref="ISettingBase" />.</typeparam>
        /// <param name="settingGroupName">Groupname name of the setting.</param>
        /// <returns>
        /// An instance of an implementor of <see cref="ISettingBase" />.
        /// </returns>
        ISettingsCollection<T> CreateSettingsCollection<T>(string settingGroupName) where T : ISettingBase;

        /// <summary>
        /// Creates the specification.
        /// </summary>
        /// <param name="name">Name of the specification.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// An instance of <see cref="ISpecification" />.
        /// </returns>
        ISpecification CreateSpecification(string name, string value);

        /// <summary>
        /// Creates the specification.
        /// </summary>
        /// <param name="name">Name of the specification.</param>
        /// <param name="value">The value.</param>
        /// <param name="description">The description.</param>
        /// <returns>
        /// An instance of <see cref="ISpecification" />.
        /// </returns>
        ISpecification CreateSpecification(string name, string value, IDescription description);

        /// <summary>
        /// Creates the description.
        /// </summary>
        /// <param name="language">Name of the language.</param>
        /// <param name="description">The description.</param>
        /// <returns>
        /// An instance of <see cref="IDescription" />.
        /// </returns>
        IDescription CreateDescription(string language, string description);

        /// <summary>
        /// Creates the configuration process.
        /// </summary>
        /// <param name="vendorName">Name of the vendor.</param>
        /// <returns>
        /// An instance of <see cref="IProcess" />.
        /// </returns>
        IProcess CreateProcess(string vendorName);

        /// <summary>
        /// Creates the configuration process.
        /// </summary>
        /// <param name="vendorName">Name of the vendor.</param>
        /// <param name="number">The number.</param>
        /// <returns>
        /// An instance of <see cref="IProcess" />.
        /// </returns>
        IProcess CreateProcess(INamingStrategy vendorName, int number);

        /// <summary>
        /// Creates the sub parameter.
        /// </summary>
        /// <param name="namingStrategy">The naming strategy.</param>
        /// <param name="locationOffset">The location offset.</param>
        ISubParameter CreateSubParameter(INamingStrategy namingStrategy, int locationOffset);

        /// <summary>
        /// Creates the sub parameter.
        /// </summary>
        /// <param name="namingStrategy">The naming strategy.</param>
        /// <param name="locationOffset">The location offset.</param>
        /// <param name="sizeInBits">The size in bits.</param>
        ISubParameter CreateSubParameter(INamingStrategy namingStrategy, int locationOffset, int sizeInBits);

        /// <summary>
        /// Creates the sub parameter.
        /// </summary>
        /// <param name="exampleName">Name of the example.</param>
        /// <param name="locationOffset">The location offset.</param>
        ISubParameter CreateSubParameter(string exampleName, int locationOffset);

        /// <summary>
        /// Creates the sub parameter.
        /// </summary>
        /// <param name="exampleName">Name of the example.</param>
        /// <param name="locationOffset">The location offset.</param>
        /// <param name="sizeInBits">The size in bits.</param>
        ISubParameter CreateSubParameter(string exampleName, int locationOffset, int sizeInBits);

        /// <summary>
        /// Creates the parameter constraint.
        /// </summary>
        /// <param name="parameterSettingType">Type of the parameter setting.</param>
        /// <returns>
        /// An instance of <see cref="IElementConstraint" />.
        /// </returns>
        IElementConstraint CreateParameterConstraint(ParameterSettingTypes parameterSettingType);

        /// <summary>
        /// Creates the generic packet definition.
        /// </summary>
        /// <param name="type">The packet type.</param>
        IGenericPackageDefinition CreateGenericPackageDefinition(string type);
    }
}
