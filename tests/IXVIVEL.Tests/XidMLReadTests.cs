/*
 * Builds a small XidML file in memory through the interface manager, then writes and reads it
 * back. The tests cover reading from a path and from a stream, a round trip that gives identical
 * text, deep and shallow clones, and per-instrument files that carry only what those instruments
 * use. CreateFile gives every test the same fixture. Its chains of references, from channel to
 * parameter, channel to link, link to package and package to parameter, are what the clone and
 * extraction assertions depend on. Each test instance works in its own GUID-named temporary
 * folder, created in the constructor and removed in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML;
using IXVIVEL.XidML.Algorithms;
using IXVIVEL.XidML.Builder;
using IXVIVEL.XidML.Instrumentation;
using IXVIVEL.XidML.Packages;
using Xunit;

namespace IXVIVEL.Tests
{
    public class XidMLReadTests : IDisposable
    {
        /// <summary>
        /// The GUID name keeps each test instance's files apart.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public XidMLReadTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// DAU1's channel uses P1 and link L1, L1 carries Pk1, Pk1 maps P3; DAU2's channel uses
        /// P2; P4, with a range maximum, and Pk2 are used by nobody.
        /// </summary>
        private static IXidMLFile CreateFile(XidMLInterfaceManager manager)
        {
            // Built from the given manager's factory, so the same fixture can be created for
            // either supported version.
            IXidMLFile file = manager.XidMLFileFactory.Create();
            file.AddDocumentation().CreatedBy = "Tester";
            file.CreateAndAddParameterUnit("Volts");
            // P1 refers to the unit only by name; extraction has to bring Volts along with P1.
            file.CreateAndAddParameter("P1").ParameterUnitReference = "Volts";
            file.CreateAndAddParameter("P2").SizeInBits = 8;
            file.CreateAndAddParameter("P3");
            file.CreateAndAddParameter("P4").RangeMaximum = 10;
            IPackage package = file.CreateAndAddPackage("Pk1", PackageTypes.xNetBlock);
            // The package location comes from the part factory for the package type; the cast
            // gives access to the byte offset set next.
            var bytes = (IiNetXPackageContentLocation)manager.ComponentBuilder.PackageFactory.PackagePartFactory.CreatePackageLocation(PackageTypes.xNetBlock);
            bytes.SetOffset(4);
            package.AddParameterReference("P3", bytes);
            // No link refers to Pk2, so extraction has to leave it out.
            file.CreateAndAddPackage("Pk2", PackageTypes.IENAEthernetUDPBasic);
            file.CreateAndAddLink("L1").AddPackageReference("Pk1");
            IInstrument dau1 = file.CreateAndAddInstrument("DAU1");
            IChannel ch1 = dau1.AddChannel("Ch1", ChannelDirection.Input);
            ch1.AddSetting("Gain", "2");
            ch1.AddParameterReference("P1");
            ch1.AddLinkReference("L1");
            file.CreateAndAddInstrument("DAU2").AddChannel("Ch2", ChannelDirection.Input).AddParameterReference("P2");
            // A bitmap algorithm with P1 as input, expected back as IBitmapAlgorithm.
            file.CreateAndAddAlgorithm("Alg", XidMLAlgorithmTypes.Bitmap).AddInputParameter("P1");
            return file;
        }

        private static string[] Names(System.Collections.Generic.IEnumerable<IFtiComponent> components)
        {
            // Sorting makes the comparisons independent of the order in which components are
            // stored.
            return components.Select(c => c.Name).OrderBy(n => n).ToArray();
        }

        [Theory]
        [InlineData(SupportedXidMLVersions.V3_0_0)]
        [InlineData(SupportedXidMLVersions.V3_1_0)]
        public void FileAndStreamAreReadWithEveryComponentKindAndTheAuxiliaryFile(SupportedXidMLVersions version)
        {
            var manager = new XidMLInterfaceManager(version);
            IXidMLFile aux = manager.XidMLFileFactory.Create();
            aux.CreateAndAddParameter("AuxP");
            // The ampersand in the name has to survive XML escaping, because AuxiliaryFileNames is
            // compared with this exact path.
            string auxPath = Path.Combine(folder, "aux&1.xidml");
            manager.XidMLFileWriterFactory.Create().WriteFile(aux, auxPath);
            IXidMLFile file = CreateFile(manager);
            // Only the path is added to the main file; AuxP appearing among the read parameters
            // shows that the reader also loads the auxiliary file.
            file.AddAuxiliaryFile(auxPath);
            string path = Path.Combine(folder, "main.xidml");
            manager.XidMLFileWriterFactory.Create().WriteFile(file, path);

            IXidMLFileReader reader = manager.XidMLFileReaderFactory.Create();
            // The path read and the stream read both have to pass every assertion below, including
            // those on the auxiliary file.
            foreach (IXidMLFile read in new[] { reader.ReadFile(path), reader.ReadFile(new MemoryStream(File.ReadAllBytes(path))) })
            {
                Assert.Equal(version, read.Version);
                Assert.Equal("Tester", read.Documentation.CreatedBy);
                // AuxP, from the auxiliary file, is listed together with the main file's four
                // parameters.
                Assert.Equal(new[] { "AuxP", "P1", "P2", "P3", "P4" }, Names(read.Parameters));
                Assert.Equal("Volts", read.GetNamedParameter("P1").ParameterUnitReference);
                Assert.Equal(8, read.GetNamedParameter("P2").SizeInBits);
                Assert.Equal(10, read.GetNamedParameter("P4").RangeMaximum);
                Assert.True(read.ParameterUnitExists("Volts"));
                Assert.Equal("2", read.GetNamedInstrument("DAU1").GetChannel("Ch1").Settings["Gain"].Value);
                Assert.True(read.GetNamedInstrument("DAU2").GetChannel("Ch2").ParameterReferenceExists("P2"));
                Assert.IsAssignableFrom<IiNetXPackage>(read.GetNamedPackage("Pk1"));
                Assert.True(read.GetNamedPackage("Pk1").ParameterReferenceExists("P3"));
                Assert.IsAssignableFrom<IIENAEthernetPackage>(read.GetNamedPackage("Pk2"));
                Assert.True(read.GetNamedLink("L1").PackageReferenceExists("Pk1"));
                Assert.IsAssignableFrom<IBitmapAlgorithm>(read.GetNamedAlgorithm("Alg"));
                Assert.True(read.GetNamedAlgorithm("Alg").InputParameterExists("P1"));
                Assert.Equal(new[] { auxPath }, read.AuxiliaryFileNames);
                // The auxiliary file is looked up by its path; it points back to the same main
                // file object.
                IXidMLFile readAux = read.AuxiliaryFiles[auxPath];
                Assert.True(read.IsMainXidMLFile());
                Assert.False(readAux.IsMainXidMLFile());
                Assert.Same(read, readAux.MainXidMLFile);
                // Adding the auxiliary file again under the same path returns false.
                Assert.False(read.AuxiliaryFiles.TryAddFile(auxPath, readAux));
            }
        }

        [Fact]
        public void WrittenFileReadAndWrittenAgainGivesTheSameXml()
        {
            var manager = new XidMLInterfaceManager(SupportedXidMLVersions.V3_1_0);
            string first = Path.Combine(folder, "first.xidml");
            string second = Path.Combine(folder, "second.xidml");
            manager.XidMLFileWriterFactory.Create().WriteFile(CreateFile(manager), first);

            IXidMLFile read = manager.XidMLFileReaderFactory.Create().ReadFile(first);
            manager.XidMLFileWriterFactory.Create().WriteFile(read, second);

            // Equal text means reading keeps everything the writer emits and the writer's output
            // is the same for the same content.
            Assert.Equal(File.ReadAllText(first), File.ReadAllText(second));
        }

        [Fact]
        public void FileParameterPackageAndInstrumentAreClonedAndShallowCloned()
        {
            // The default version is used here; only the SupportsModes check names V3_1_0
            // explicitly.
            var manager = new XidMLInterfaceManager();
            IXidMLFile file = CreateFile(manager);
            IParameter p1 = file.GetNamedParameter("P1");
            IPackage pk1 = file.GetNamedPackage("Pk1");
            IInstrument dau1 = file.GetNamedInstrument("DAU1");

            // Clone keeps references, while ShallowClone keeps the component's own values (name,
            // unit, settings, package type) but drops parameter references, as the assertions
            // below show.
            var parameter = (IParameter)p1.Clone();
            var shallowParameter = (IParameter)p1.ShallowClone();
            var package = (IPackage)pk1.Clone();
            var shallowPackage = (IPackage)pk1.ShallowClone();
            var instrument = (IInstrument)dau1.Clone();
            var shallowInstrument = (IInstrument)dau1.ShallowClone();
            // The file is cast to IFtiComponent to reach ShallowClone; its shallow clone still
            // lists the same parameters and instruments.
            var shallowFile = (IXidMLFile)((IFtiComponent)file).ShallowClone();

            Assert.Equal(new[] { "P1", "P1" }, new[] { parameter.Name, shallowParameter.Name });
            Assert.Equal("Volts", parameter.ParameterUnitReference);
            Assert.Equal("Volts", shallowParameter.ParameterUnitReference);
            Assert.IsAssignableFrom<IiNetXPackage>(package);
            Assert.True(package.ParameterReferenceExists("P3"));
            Assert.IsAssignableFrom<IiNetXPackage>(shallowPackage);
            Assert.False(shallowPackage.ParameterReferenceExists("P3"));
            Assert.True(instrument.GetChannel("Ch1").ParameterReferenceExists("P1"));
            Assert.False(shallowInstrument.GetChannel("Ch1").ParameterReferenceExists("P1"));
            Assert.Equal("2", shallowInstrument.GetChannel("Ch1").Settings["Gain"].Value);
            Assert.Equal(Names(file.Parameters), Names(shallowFile.Parameters));
            Assert.Equal(Names(file.Instruments), Names(shallowFile.Instruments));
            // A component of a later version keeps it in the clone.
            Assert.True(new XidMLInterfaceManager(SupportedXidMLVersions.V3_1_0).XidMLFileFactory.Create().CreateAndAddParameter("M").Clone().SupportsModes);

            // The deep clone is renamed and given another unit before it is added, and P1 still
            // reads Volts afterwards, so the clone does not share P1's state.
            parameter.Name = "P1copy";
            parameter.ParameterUnitReference = "Amps";
            file.AddParameter(parameter);
            package.Name = "Pk1copy";
            // The renamed package clone is added beside Pk1 and still refers to P3.
            file.AddPackage(package);
            Assert.Equal("Volts", file.GetNamedParameter("P1").ParameterUnitReference);
            Assert.Equal("Amps", file.GetNamedParameter("P1copy").ParameterUnitReference);
            Assert.True(file.GetNamedPackage("Pk1copy").ParameterReferenceExists("P3"));
        }

        [Fact]
        public void InstrumentsAreExtractedWithTheParametersUnitsPackagesAndLinksTheyUse()
        {
            var manager = new XidMLInterfaceManager();
            IXidMLFile file = CreateFile(manager);

            // Extraction follows DAU1's references: P1 and Volts from the channel, L1 from the
            // link reference, Pk1 from L1 and P3 from Pk1, while P2, P4 and Pk2 stay out.
            IXidMLFile one = file.CreateXidMLFileForInstrument("DAU1");
            // The unknown name "None" is skipped without error, and DAU2 adds only P2 to what DAU1
            // brings.
            IXidMLFile several = file.CreateXidMLFileForInstruments(new[] { "DAU1", "DAU2", "None" });
            // Makes a DAU1 that holds the given channel list, here DAU2's Ch2, in place of its
            // own; so Ch1 is absent and only P2 is carried.
            IXidMLFile cloned = file.CreateXidMLFileForClonedInstrument("DAU1", new[] { file.GetNamedInstrument("DAU2").GetChannel("Ch2") });

            Assert.Equal(new[] { "DAU1" }, Names(one.Instruments));
            Assert.Equal(new[] { "P1", "P3" }, Names(one.Parameters));
            Assert.True(one.ParameterUnitExists("Volts"));
            Assert.Equal(new[] { "Pk1" }, Names(one.Packages));
            Assert.Equal(new[] { "L1" }, Names(one.Links));
            Assert.True(one.GetNamedInstrument("DAU1").GetChannel("Ch1").LinkReferenceExists("L1"));
            Assert.Equal(file.Version, one.Version);
            Assert.Equal(new[] { "DAU1", "DAU2" }, Names(several.Instruments));
            Assert.Equal(new[] { "P1", "P2", "P3" }, Names(several.Parameters));
            Assert.Equal(new[] { "Pk1" }, Names(several.Packages));
            Assert.Equal(new[] { "DAU1" }, Names(cloned.Instruments));
            Assert.True(cloned.GetNamedInstrument("DAU1").ChannelExists("Ch2"));
            Assert.False(cloned.GetNamedInstrument("DAU1").ChannelExists("Ch1"));
            Assert.Equal(new[] { "P2" }, Names(cloned.Parameters));
        }
    }
}
