using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using IXVIVEL.XdefML.Factories;
using IXVIVEL.XidML;
using IXVIVEL.XidML.Builder;
using IXVIVEL.XidML.Utilities;
using Xunit;

namespace IXVIVEL.Tests
{
    public class InstantiationTests : IDisposable
    {
        private static readonly IXidmlInstantiator Instantiator = XidmlUtilitiesFactory.Instance.XidmlInstantiatorUtility;
        /// <summary>
        /// Read from the test output folder, so the definition must be copied there on build.
        /// </summary>
        private static readonly string DefinitionPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Example", "SmallInstrument.xdefml");

        private readonly string tempFolder = Path.Combine(Path.GetTempPath(), "instantiation" + Guid.NewGuid().ToString("N"));

        public InstantiationTests()
        {
            Directory.CreateDirectory(tempFolder);
        }

        public void Dispose()
        {
            Directory.Delete(tempFolder, true);
        }

        [Fact]
        public void InstantiateFile_FromPathStreamAndDocument_HoldsTheInstrumentLinksAndPackages()
        {
            // A path relative to the current folder, as a command line gives it.
            var relativePath = Uri.UnescapeDataString(new Uri(Environment.CurrentDirectory + Path.DirectorySeparatorChar)
                .MakeRelativeUri(new Uri(DefinitionPath)).ToString());
            var document = XdefMLDomainFactorySingleton.Instance.XdefMLFileManager.LoadFile(new Uri(DefinitionPath));

            var fromPath = Instantiator.InstantiateFile(relativePath, true, true);
            var fromStream = Instantiator.InstantiateFile(new MemoryStream(File.ReadAllBytes(DefinitionPath)), true, true);
            // The fourth argument asks for a flattened result.
            var flattened = Instantiator.InstantiateFile(document, true, true, true);

            foreach (var file in new[] { fromPath, fromStream, flattened })
            {
                var instrument = file.Instruments.Single();
                Assert.Equal("MyADC", instrument.Name);
                Assert.Equal("ADC-4", instrument.PartReference);
                Assert.Equal("ExampleVendor", instrument.ManufacturerName);
                Assert.Equal(new[] { "Slot0" }, instrument.Locations.Names);
                Assert.Equal("1000", instrument.Settings["SampleRate"].Value);
                Assert.Equal("Internal", instrument.Settings["Source"].Value);
                Assert.Equal("0.1%", instrument.Specifications["Accuracy"].Value);
                Assert.Equal(new[] { "Ch0", "Ch1", "Ch2", "Ch3" }, instrument.Channels.Select(c => c.VendorName));
                var channel = instrument.Channels.Items[2];
                Assert.Equal("Off", channel.Settings["Filter"].Value);
                Assert.Equal("Voltage(2)", channel.ParameterReferences.Single().VendorName);
                // The parameter name comes from the channel's reference and is looked up in the
                // file.
                Assert.Equal("OffsetBinary", file.GetNamedParameter(channel.ParameterReferences.Single().Name).DataFormatAsString);

                Assert.Equal("MyAnalogLink", file.Links.Single().Name);
                var package = (IGenericPackage)file.Packages.Single();
                Assert.Equal("Samples", package.Subtype);
                Assert.Equal("16", ((IGenericPackageProperties)package.Properties).Settings["WordSize"].Value);
            }

            // Not flattened, the status word keeps its bit as a child; flattened, the bit stands alone.
            Assert.Equal("MyOverrange", fromPath.GetNamedParameter("MyStatus").ChildParameterInstances.Single().Name);
            Assert.True(flattened.ParameterExists("MyOverrange"));
            Assert.False(flattened.ParameterExists("MyStatus"));

            var path = Path.Combine(tempFolder, "MyADC.xidml");
            new XidMLFileWriterFactory().Create().WriteFile(fromPath, path);
            var written = XDocument.Load(path);
            // Matched by local name, so the written namespace does not matter.
            Assert.Equal("ADC-4", written.Descendants().Single(e => e.Name.LocalName == "PartReference").Value);
        }

        [Fact]
        public void InstantiateInstrumentLinkAndGenericPackage_BuildFromTheDefinition()
        {
            var container = Instantiator.InstantiateInstrument(DefinitionPath);
            Assert.Equal("MyADC", container.Instrument.Name);
            // The status word and its bit come first, then one voltage per channel, 0 to 3.
            Assert.Equal(new[] { "MyStatus", "MyOverrange", "MyVoltage(0)", "MyVoltage(1)", "MyVoltage(2)", "MyVoltage(3)" },
                container.Parameters.Select(p => p.Name));

            var channel = XdefMLDomainFactorySingleton.Instance.XdefMLFileManager.LoadFile(new Uri(DefinitionPath))
                .InstrumentConfiguration.Channels.Single();
            var link = Instantiator.InstantiateLink(channel);
            Assert.Equal("MyAnalogLink", link.Name);
            Assert.Equal("Analog", link.Type);

            // Channels numbered from 1 still take the parameter's names from its own start index.
            var definition = XdefMLDomainFactorySingleton.Instance.XdefMLFileManager.LoadFile(new Uri(DefinitionPath));
            definition.InstrumentConfiguration.Channels.Single().VendorName.StartIndex = 1;
            Assert.Equal(new[] { "Voltage(0)", "Voltage(1)", "Voltage(2)", "Voltage(3)" },
                Instantiator.InstantiateFile(definition, false, false).Instruments.Single().Channels.Select(c => c.ParameterReferences.Single().VendorName));

            var package = Instantiator.InstantiateGenericPackage(channel.GenericPackageDefinition);
            Assert.Equal("MyAnalog-SamplesPackage", package.Name);
            Assert.Equal("Analog", package.Type);
            Assert.Equal("16", ((IGenericPackageProperties)package.Properties).Settings["WordSize"].Value);
        }
    }
}
