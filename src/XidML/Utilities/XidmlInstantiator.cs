/*
 * Builds an example XidML file from an XdefML instrument definition. Each InstantiateFile overload
 * stores its flags and the source document in fields, creates a file holding one instrument, then
 * fills it in a fixed order: parameters, settings, specifications, channels, then locations. The
 * private generate helpers do the filling and read those fields. Each XdefML channel definition
 * expands into one XidML channel per vendor-name instance, each with its own parameters, settings
 * and specifications, while links and generic packages come once per definition when their flags
 * are set. The path and stream entry points load the document first, and InstantiateInstrument
 * wraps the finished file's first instrument and parameters.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Instrumentation;
using IXVIVEL.XidML.Parameters;
using IXVIVEL.XdefML;
using IXVIVEL.XdefML.Factories;
using IXVIVEL.XidML.Builder;

namespace IXVIVEL.XidML.Utilities
{
    internal partial class XidmlInstantiator : IXidmlInstantiator
    {
        /// <summary>
        /// Source document and output file of the build in progress; they are overwritten at the
        /// start of each InstantiateFile call and read by the generate helpers during it.
        /// </summary>
        private IXdefMLDocument _xdefDoc;
        private IXidMLFile _xidmlDoc;
        private IXdefMLServices _xdefMLServices;
        private IXdefMLFileManager _xdefmlFileManager;
        private IXidMLInterfaceManager _xidmlInterfaceManager;

        /// <summary>
        /// Copied from the InstantiateFile arguments; GenerateChannels reads them to decide whether
        /// each channel definition also yields a link and a generic package.
        /// </summary>
        private bool _instantiateLinks;
        private bool _instantiateGenericPackages;

        /// <summary>
        /// Matches a name ending in a parenthesised number, such as "Input(12)", capturing the text
        /// before the bracket and the digits; used by GetVendorNameIndex.
        /// </summary>
        private readonly Regex _vendorNameRegex =
            new Regex("^([^(]*)\\(([0-9]+)\\)$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Takes XdefML services and file loading from the shared domain factory, and makes its own
        /// XidML interface manager, whose factories create the output file, links and packages.
        /// </summary>
        internal XidmlInstantiator()
        {
            _xdefMLServices = XdefMLDomainFactorySingleton.Instance.XdefMLServices;
            _xdefmlFileManager = XdefMLDomainFactorySingleton.Instance.XdefMLFileManager;
            _xidmlInterfaceManager = new XidMLInterfaceManager();
        }
    
        public IXidMLFile InstantiateFile(MemoryStream xdefmlStream, bool instantiateLinks = false,
            bool instantiateGenericPackages = false, string instrumentName = null)
        {
            var xdefDoc = _xdefmlFileManager.LoadFile(xdefmlStream);
            // instrumentName is a string, so this call binds to the private overload, which uses
            // it as the instrument name; that overload never flattens parameters.
            return InstantiateFile(xdefDoc, instantiateLinks, instantiateGenericPackages, instrumentName);

        }

        public IXidMLFile InstantiateFile(string xdefmlFilePath, bool instantiateLinks = false,
            bool instantiateGenericPackages = false, bool flattenParameters = true)
        {
            // The path is made absolute before it becomes a Uri, so a relative path resolves
            // against the current directory.
            return InstantiateFile(_xdefmlFileManager.LoadFile(new Uri(Path.GetFullPath(xdefmlFilePath))), instantiateLinks, instantiateGenericPackages, flattenParameters);
        }

        /// <summary>
        /// Create a test XIDML file from a supplied XDEFML document.  
        /// Structures generated are instrument, channels, and parameters.
        /// The generated channels will be UnConfigured and the generated parameters will have no default or current values. 
        /// </summary>
        /// <param name="xdefmlDocument">Description of the instrument used as input to create 
        /// the test file.</param>
        /// <param name="instantiateLinks">whether to generate links</param>
        /// <param name="instantiateGenericPackages">whether to generate packages</param>
        /// <param name="flattenParameters">whether to flatten parameters</param>
        /// <returns>XIDML file representing the components/parameters defined by the XDEFML document.</returns>
        public IXidMLFile InstantiateFile(IXdefMLDocument xdefmlDocument, bool instantiateLinks = false, bool instantiateGenericPackages = false, bool flattenParameters = true)
        {
            // These assignments must come first, because GenerateChannels and the other helpers
            // read the fields instead of taking them as arguments.
            _instantiateLinks = instantiateLinks;
            _instantiateGenericPackages = instantiateGenericPackages;
            _xdefDoc = xdefmlDocument;
            _xidmlDoc = _xidmlInterfaceManager.XidMLFileFactory.Create();  // create a xidml file

            // Falls back to "My" plus the part reference when there is no example name; for
            // example, part reference "X100" gives "MyX100".
            var instrumentName = string.IsNullOrEmpty(_xdefDoc.InstrumentConfiguration.ExampleInstrumentName) ? "My" + _xdefDoc.InstrumentIdentification.PartReference : _xdefDoc.InstrumentConfiguration.ExampleInstrumentName;
			var newInstrumentComp = _xidmlDoc.CreateAndAddInstrument(instrumentName);  // add an instrument to the file
            newInstrumentComp.PartReference = _xdefDoc.InstrumentIdentification.PartReference;
            newInstrumentComp.ManufacturerName = _xdefDoc.InstrumentIdentification.ManufacturerName;

            // Only the first description becomes the instrument's long description; with no
            // descriptions, no documentation is added.
            if (_xdefDoc.InstrumentSpecifications.Descriptions.Any())
            {
                newInstrumentComp.AddDocumentation().LongDescription = _xdefDoc.InstrumentSpecifications.Descriptions.First().Content;
            }

            //get the parameters
            GenerateParameters(newInstrumentComp, _xdefDoc.InstrumentConfiguration, string.Empty, 0, flattenParameters);

            //Generate the settings
            this.GenerateSettings(newInstrumentComp, _xdefDoc.InstrumentConfiguration.Settings);

            // Generate Specifications
            GenerateSpecifications(newInstrumentComp, _xdefDoc.InstrumentConfiguration.Specifications);

            //generate the channels and their parameters.
            GenerateChannels(newInstrumentComp, _xdefDoc.InstrumentConfiguration.Channels, flattenParameters);

            // Generate Locations
            GenerateLocations(newInstrumentComp, _xdefDoc.InstrumentConfiguration.Locations);

            return _xidmlDoc;
        }

        /// <summary>
        /// Create a test XIDML file from a supplied XDEFML document.  
        /// Structures generated are instrument, channels, and parameters.
        /// The generated channels will be UnConfigured and the generated parameters will have no default or current values. 
        /// Channel groups are not supported yet.
        /// </summary>
        /// <param name="xdefmlDocument">Description of the instrument used as input to create 
        /// the test file.</param>
        /// <param name="name">name of the instrument to create</param>
        /// <returns>XIDML file representing the components/parameters defined by the XDEFML document.</returns>
        private IXidMLFile InstantiateFile(IXdefMLDocument xdefmlDocument, bool instantiateLinks = false, bool instantiateGenericPackages = false, string name = null)
        {
            // Runs the same steps as the public document overload, except that the caller may
            // supply the instrument name and parameters are never flattened, since
            // GenerateParameters and GenerateChannels are called with their false defaults.
            _instantiateLinks = instantiateLinks;
            _instantiateGenericPackages = instantiateGenericPackages;
            _xdefDoc = xdefmlDocument;
            _xidmlDoc = _xidmlInterfaceManager.XidMLFileFactory.Create();  // create a xidml file

            // An explicit name takes precedence over both the example name and the "My" plus part
            // reference fallback.
            var instrumentName = 
                    name ??
                    (string.IsNullOrEmpty(_xdefDoc.InstrumentConfiguration.ExampleInstrumentName)
                        ? "My" + _xdefDoc.InstrumentIdentification.PartReference
                        : _xdefDoc.InstrumentConfiguration.ExampleInstrumentName);
            var newInstrumentComp = _xidmlDoc.CreateAndAddInstrument(instrumentName);  // add an instrument to the file
            newInstrumentComp.PartReference = _xdefDoc.InstrumentIdentification.PartReference;
            newInstrumentComp.ManufacturerName = _xdefDoc.InstrumentIdentification.ManufacturerName;

            if (_xdefDoc.InstrumentSpecifications.Descriptions.Any())
            {
                newInstrumentComp.AddDocumentation().LongDescription = _xdefDoc.InstrumentSpecifications.Descriptions.First().Content;
            }

            //get the parameters
            GenerateParameters(newInstrumentComp, _xdefDoc.InstrumentConfiguration, string.Empty, 0);

            //Generate the settings
            this.GenerateSettings(newInstrumentComp, _xdefDoc.InstrumentConfiguration.Settings);

            // Generate Specifications
            GenerateSpecifications(newInstrumentComp, _xdefDoc.InstrumentConfiguration.Specifications);

            //generate the channels and their parameters.
            GenerateChannels(newInstrumentComp, _xdefDoc.InstrumentConfiguration.Channels);

            // Generate Locations
            GenerateLocations(newInstrumentComp, _xdefDoc.InstrumentConfiguration.Locations);

            return _xidmlDoc;
        }

        /// <summary>
        /// A location definition may yield several vendor names from the service, and each one
        /// becomes its own instrument location.
        /// </summary>
        private void GenerateLocations(IInstrument xidmlInstrument, ILocationCollection xdefmlLocations)
        {
            foreach (var location in xdefmlLocations)
            {
                foreach (var vendorName in _xdefMLServices.GenerateVendorNames(location.Name, location.Number, null))
                {
                    xidmlInstrument.AddInstrumentLocation(vendorName);
                }
            }
        }

        /// <summary>
        /// Copies each specification's name and value, always declaring the value type as string;
        /// used for the instrument and for every generated channel.
        /// </summary>
        private void GenerateSpecifications(ISpecifications xidmlSpecificationContainer, ISpecificationsCollection xdefSpecifications)
        {
            foreach (var instSpecDef in xdefSpecifications)
            {
                xidmlSpecificationContainer.AddSpecification(instSpecDef.Name, instSpecDef.Value, typeof(string));
            }
        }

        /// <summary>
        /// Channels are created per vendor-name instance, but links and generic packages are
        /// created once per channel definition, after all of its instances.
        /// </summary>
        private void GenerateChannels(IChannels xidmlChannelContainer, IXVIVEL.XdefML.IChannelCollection channelCollection, bool flattenParameters = false)
        {
			foreach (IXVIVEL.XdefML.IChannel channel in channelCollection)
			{
				foreach (var vendorNameInstance in _xdefMLServices.GenerateVendorNameParts(channel.VendorName, channel.Number))
				{
					// The constructed name becomes the new channel's name and the parent name of
					// its parameters, and the instance's index becomes their parent index; a
					// definition with no direction gives an Output channel.
					var vendorName = _xdefMLServices.ConstructVendorName(vendorNameInstance);

					//create the new channel.
					var newChannelCompt = xidmlChannelContainer.AddChannel(vendorName, channel.Direction ?? ChannelDirection.Output);


					//generate the parameters
					GenerateParameters(newChannelCompt, channel, vendorName, vendorNameInstance.Index, flattenParameters);

					//Generate the settings
					this.GenerateSettings(newChannelCompt, channel.Settings);

					// Generate Specifications
					GenerateSpecifications(newChannelCompt, channel.Specifications);
				}

				// A link is made only when links were requested for this build.
				if (_instantiateLinks)
				{
					GenerateLink(channel);
				}

				// A package needs both a package definition on the channel and the package flag.
				if (channel.GenericPackageDefinition != null)
				{
					if (_instantiateGenericPackages)
					{
						GenerateGenericPackage(channel);
					}
				}
			}
		}

		/// <summary>
		/// Returns the bracketed number at the end of a vendor name, so "Input(12)" gives 12. A
		/// name without that ending, a null name, or a number too large for int gives 0, through
		/// either the group check or the catch.
		/// </summary>
		private int GetVendorNameIndex(string vendorName)
        {
            try
            {
                var match = _vendorNameRegex.Match(vendorName);
                if (match.Groups.Count == 3)
                    return int.Parse(match.Groups[2].Value);
                return 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Builds one XidML parameter per definition in the container or, when flattening applies,
        /// one per named sub-parameter in its place. number is set only when the container is an
        /// occurrence holder, and index is the XdefML channel number: 0 when the container is not a
        /// channel or the channel has no number.
        /// </summary>
        private void GenerateParameters(IParameters xidmlComponent, IHasParameterDefinitions xdefmlParametersContainer,
            string parentName, int? parentIndex = 0, bool flattenParameters = false)
        {
            var number = new int?();
            var isOccurrences = xdefmlParametersContainer is IOccurrences;

            if (isOccurrences) number = (xdefmlParametersContainer as IOccurrences).Number;

            var index = 0;
            var xComp = xidmlComponent as IXVIVEL.XidML.Instrumentation.IChannel;
            IXVIVEL.XdefML.IChannel chan = xdefmlParametersContainer as IXVIVEL.XdefML.IChannel;
            if (chan != null)
            {
                index = chan.Number ?? 0;
            }


            foreach (var parameterDefinition in xdefmlParametersContainer.Parameters)
            {
                // Flattening needs the flag, at least one sub-parameter with a non-empty vendor
                // base name, and a single definition (no number, or number 1); a definition with
                // number 4 is built whole even when the flag is set.
                var shouldFlatten = parameterDefinition.SubParameters.Any(s =>
                                        s.VendorName != null &&
                                        !string.IsNullOrEmpty(s.VendorName.BaseName)) && flattenParameters &&
                                    (!parameterDefinition.Number.HasValue || parameterDefinition.Number.Value == 1);

                if (shouldFlatten)
                {
                    foreach (var subParameter in parameterDefinition.SubParameters.Where(spd =>
                        spd.VendorName != null && !string.IsNullOrEmpty(spd.VendorName.BaseName)))
                    {
                       
                        // Each flattened sub-parameter is marked as an occurrence only for a
                        // non-zero channel number. Its parent index comes from the XidML channel's
                        // vendor name, or is null when the component is not a channel, and it gets
                        // no container and an empty parent name.
                        BuildParameter(xidmlComponent,
                            subParameter, 
                            index != 0,
                            index,
                            xComp != null ? GetVendorNameIndex(xComp.VendorName) : null,
                            null, 
                            string.Empty, 
                            parameterDefinition.Orientation);
                    }
                }
                else
                {
                    // Otherwise the definition itself is built, using the container's occurrence
                    // details and the caller's parent name and index.
                    BuildParameter(xidmlComponent, parameterDefinition, isOccurrences, number, parentIndex,
                        xdefmlParametersContainer, parentName, parameterDefinition.Orientation);
                }
            }
        }

        /// <summary>
        /// Tries candidate names in turn and returns the first one for which checker returns false,
        /// in this order: sampleName, sampleName_count, "My"+vendorName, "My"+vendorName_count,
        /// prepend_sampleName, prepend_sampleName_count, prepend_"My"+vendorName,
        /// prepend_"My"+vendorName_count. If every candidate is taken, it returns an empty string.
        /// An empty sampleName skips the sampleName, sampleName_count and prepend_sampleName_count
        /// candidates.
        /// </summary>
        private string GenerateParameterName(Predicate<string> checker, string prepend, string sampleName, string vendorName, int count)
        {
            var newName = string.Empty;
            // For example, with sampleName "Temp" and count 2: if "Temp" is taken and "Temp_2" is
            // free, "Temp_2" is returned.
            if (string.IsNullOrEmpty(sampleName) || checker(sampleName))
            {
                newName = sampleName + "_" + count;
                if (string.IsNullOrEmpty(sampleName) || checker(newName))
                {
                    newName = "My" + vendorName;
                    if (checker(newName))
                    {
                        newName = "My" + vendorName + "_" + count;
                        if (checker(newName))
                        {
                            newName = prepend + "_" + sampleName;
                            if (!string.IsNullOrEmpty(newName) && checker(newName))
                            {
                                newName = prepend + "_" + sampleName + "_" + count;
                                if (string.IsNullOrEmpty(sampleName) || checker(newName))
                                {
                                    newName = prepend + "_My" + vendorName;
                                    if (checker(newName))
                                    {
                                        newName = prepend + "_My" + vendorName + "_" + count;
                                        if (checker(newName))
                                        {
                                            return string.Empty;
                                        }
                                    }

                                }
                                else
                                {
                                    return newName;
                                }
                            }
                        }

                    }
                }
                else
                {
                    return newName;
                }
            }
            else
            {
                return sampleName;
            }
            // Reached when a candidate assigned inside the chain was free, so the last assigned
            // name is the result.
            return newName;
        }

        /// <summary>
        /// Constructs an instrument based on a (filepath,flattenparameters)
        /// </summary>
        /// <param name="xdefmlFilePath">Path to file</param>
        /// <param name="flattenParameters">whether to flatten parameters</param>
        /// <returns>new instrument and a list of all parameters</returns>
        public IXidmlInstrumentContainer InstantiateInstrument(string xdefmlFilePath, bool flattenParameters = false)
        {
            // Loads the document from the absolute path, then builds from it as the document
            // overload does.
            return InstantiateInstrument(_xdefmlFileManager.LoadFile(new Uri(Path.GetFullPath(xdefmlFilePath))), flattenParameters);
        }

        /// <summary>
        /// Constructs an instrument based on an IXdefMLDocument
        /// </summary>
        /// <param name="xdefmlDocument">Document to construct the instrument from</param>
        /// <param name="flattenParameters">whether to flatten parameters</param>
        /// <returns>new instrument and a list of all parameters</returns>
        public IXidmlInstrumentContainer InstantiateInstrument(IXdefMLDocument xdefmlDocument, bool flattenParameters = false)
        {
            // Builds a full file without links or generic packages; the container holds the file's
            // parameters and its first instrument, which is the one InstantiateFile created.
            var file = InstantiateFile(xdefmlDocument, false, false, flattenParameters);
            return new XidmlInstrumentContainer(file.Parameters) { Instrument = file.Instruments.First() };
        }
        
        /// <summary>
        /// Builds a bare link whose type is the channel type and whose name derives from it; for
        /// example, type "Serial" gives "MySerialLink".
        /// </summary>
        public ILink InstantiateLink(IXVIVEL.XdefML.IChannel xdefmlChannel)
        {
            var link = _xidmlInterfaceManager.ComponentBuilder.LinkFactory.Create();
            link.Name = "My" + xdefmlChannel.ChannelType + "Link";
            link.Type = xdefmlChannel.ChannelType;
            return link;
        }

        public IGenericPackage InstantiateGenericPackage(IGenericPackageDefinition xdefmlGenericPackage)
        {
            // The name is the example name when there is one, otherwise "My" + type + an optional
            // "-" + subtype + "Package"; type "A" with subtype "B" gives "MyA-BPackage". The
            // package rate is fixed at 1.0.
            var package =
                _xidmlInterfaceManager.ComponentBuilder.PackageFactory.CreatePackage(PackageTypes.Generic) as
                    IGenericPackage;
            
            package.Name = string.IsNullOrEmpty(xdefmlGenericPackage.ExampleName) ? 
                "My" + xdefmlGenericPackage.Type + (string.IsNullOrEmpty(xdefmlGenericPackage.Subtype) ? "" : "-" + xdefmlGenericPackage.Subtype) + "Package" :
                xdefmlGenericPackage.ExampleName;

            package.PackageRate = 1.0;
            package.Type = xdefmlGenericPackage.Type;
            // The subtype is set only when the definition has a non-empty one.
            if (!string.IsNullOrEmpty(xdefmlGenericPackage.Subtype))
                package.Subtype = xdefmlGenericPackage.Subtype;
            // The definition's settings are written into the package properties, viewed as
            // ISettings.
            GenerateSettings(package.Properties as ISettings, xdefmlGenericPackage.Properties.Settings);

            // As with the instrument, only the first description is used.
            if (xdefmlGenericPackage.Descriptions.Any())
                package.AddDocumentation().LongDescription = xdefmlGenericPackage.Descriptions.First().Content;
            return package;

        }

        /// <summary>
        /// Static field to access an instance of this factory service
        /// </summary>
        internal static XidmlInstantiator Instance = new XidmlInstantiator();
    }
}
