/*
 * Builds XidML files in memory through XidMLInterfaceManager and its factories, changes their
 * parameters, units, instruments, packages, links, algorithms and documentation, then writes each
 * file out and reads it back to check the saved XML with XPath. Each test makes its own manager
 * and file, so tests share no model state. Lookups on the in-memory model are asserted first. Then
 * Save turns the model into an XmlDocument for the element checks. Components returned by
 * CreateAndAdd calls are the stored ones, so later edits on them show up in both the lookups and
 * the saved XML.
 */
using System;
using System.Collections.Generic;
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
    public class XidMLTests
    {
        /// <summary>
        /// Writes the file with a writer from the manager's own factory, loads it back and deletes
        /// it in the finally block, even if writing or loading throws. The returned XmlDocument is
        /// held fully in memory, so deleting the file does not affect it.
        /// </summary>
        private static XmlDocument Save(IXidMLInterfaceManager manager, IXidMLFile file)
        {
            // A fresh Guid per call keeps concurrently running tests from writing to the same temp
            // path.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xidml");
            try
            {
                manager.XidMLFileWriterFactory.Create().WriteFile(file, path);
                var doc = new XmlDocument();
                doc.Load(path);
                return doc;
            }
            finally
            {
                // File.Delete does not throw for a path that does not exist, so this cleanup also
                // works when WriteFile failed before creating the file.
                File.Delete(path);
            }
        }

        /// <summary>
        /// Each row pairs a version enum value with the text it is expected to produce in the root
        /// element's Version attribute.
        /// </summary>
        [Theory]
        [InlineData(SupportedXidMLVersions.V3_0_0, "3.0.0")]
        [InlineData(SupportedXidMLVersions.V3_0_1, "3.0.1")]
        [InlineData(SupportedXidMLVersions.V3_1_0, "3.1.0")]
        public void NewDocumentIsSavedWithItsVersion(SupportedXidMLVersions version, string text)
        {
            // The manager passes its version to the files its factory creates, which is why the
            // file's Version equals the enum value given here.
            var manager = new XidMLInterfaceManager(version);
            IXidMLFile file = manager.XidMLFileFactory.Create();

            XmlDocument doc = Save(manager, file);

            Assert.Equal("xidml", doc.DocumentElement.Name);
            Assert.Equal(text, doc.DocumentElement.GetAttribute("Version"));
            Assert.Equal(version, file.Version);
        }

        [Fact]
        public void ParametersAndUnitsAreAddedFoundRenamedAndRemoved()
        {
            var manager = new XidMLInterfaceManager();
            var file = (XidMLFile)manager.XidMLFileFactory.Create();
            IParameterUnit unit = manager.ComponentBuilder.ParameterUnitFactory.Create();
            unit.Name = "Volts";
            file.AddParameterUnit(unit);
            IParameter p = manager.ComponentBuilder.ParameterFactory.Create();
            p.Name = "P1";
            // The unit is referred to by its name string, the same "Volts" that
            // GetNamedParameterUnit later uses to find the stored unit.
            p.ParameterUnitReference = "Volts";
            file.AddParameter(p);
            Dictionary<string, string> renamed = null;
            IParameter again = manager.ComponentBuilder.ParameterFactory.Create();
            again.Name = "P1";
            // The second "P1" is added with the rename flag and a callback. The test expects it to
            // be stored as "P1_1" and the callback to get a map from old name to new name. Without
            // the flag, a duplicate name throws, as the last test shows.
            file.AddParameter(again, true, names => renamed = names);
            file.CreateAndAddParameter("P2");

            Assert.True(file.ParameterExists("P1"));
            Assert.Equal("Volts", file.GetNamedParameter("P1").ParameterUnitReference);
            Assert.Same(unit, file.GetNamedParameterUnit("Volts"));
            // renamed is only set inside the callback, so if the callback never ran, indexing it
            // throws and the test fails.
            Assert.Equal("P1_1", renamed["P1"]);
            Assert.True(file.ParameterExists("P1_1"));
            // P2 is removed before saving, so the saved Parameter names are exactly P1 and P1_1,
            // in the order they were added.
            file.RemoveParameter("P2");
            Assert.False(file.ParameterExists("P2"));

            XmlDocument doc = Save(manager, file);
            Assert.Equal(new[] { "P1", "P1_1" }, doc.SelectNodes("//Parameter/@Name").Cast<XmlNode>().Select(n => n.Value));
            Assert.NotNull(doc.SelectSingleNode("//ParameterUnit[@Name='Volts']"));
        }

        [Fact]
        public void InstrumentsWithChannelsAndSettingsAreAddedFoundAndRemoved()
        {
            var manager = new XidMLInterfaceManager();
            var file = (XidMLFile)manager.XidMLFileFactory.Create();
            // The returned instrument is the stored one, so settings, channels and serial data set
            // on dau below appear under GetNamedInstrument("DAU") and in the saved XML.
            IInstrument dau = file.CreateAndAddInstrument("DAU");
            dau.AddSetting("SampleRate", "1024");
            IChannel ch = dau.AddChannel("Ch1", ChannelDirection.Input);
            ch.AddSetting("Gain", "2");
            dau.SerialNumber = "SN1";
            // The ampersand checks that text is escaped on write and read back unchanged.
            dau.ManufacturerName = "R&D";
            dau.AddChannelGroup("G1");
            ISetting mode = dau.AddSetting("Mode", "1");
            // A mode entry "A" is set, mode "0" is removed and Value is replaced; only the "A"
            // entry is asserted afterwards.
            mode["A"] = "5";
            mode.RemoveMode("0");
            mode.Value = "9";
            IInstrument child = manager.ComponentBuilder.InstrumentFactory.Create();
            child.Name = "Mod";
            dau.AddChildInstrument(child, "Slot1");
            dau.GetChildInstrumentUsingName("Mod").Name = "Mod2";
            file.CreateAndAddInstrument("Spare");
            // The channel belongs to an instrument that is never added to the file; its parameters
            // are expected back in creation order, A then B.
            IChannel loose = manager.ComponentBuilder.InstrumentFactory.Create().AddChannel("C", ChannelDirection.Input);
            loose.CreateAndAddParameter("A");
            loose.CreateAndAddParameter("B");

            Assert.True(file.GetNamedInstrument("DAU").ChannelExists("Ch1"));
            Assert.True(file.GetNamedInstrument("DAU").SettingExists("SampleRate"));
            Assert.Equal("5", mode["A"]);
            Assert.True(file.GetNamedInstrument("DAU").ChildInstrumentExists("Mod2"));
            Assert.Equal(new[] { "A", "B" }, loose.Parameters.Select(p => p.Name));
            file.RemoveInstrument("Spare");
            Assert.False(file.InstrumentExists("Spare"));

            XmlDocument doc = Save(manager, file);
            // In the saved XML, settings are matched by their Name child element and channels by
            // their VendorName attribute.
            XmlNode saved = doc.SelectSingleNode("//Instrument[@Name='DAU']");
            // The null-conditional makes a missing node compare as null, so the assertion fails
            // with a message instead of a NullReferenceException.
            Assert.Equal("SN1", saved.SelectSingleNode(".//SerialNumber")?.InnerText);
            Assert.Equal("R&D", saved.SelectSingleNode(".//Manufacturer/Name")?.InnerText);
            Assert.NotNull(saved.SelectSingleNode("./ChannelGroups/ChannelGroup[@Name='G1']"));
            Assert.Equal("1024", saved.SelectSingleNode("./Settings/Setting[Name='SampleRate']/Value")?.InnerText);
            Assert.Equal("2", saved.SelectSingleNode("./Channels/Channel[@VendorName='Ch1']/Settings/Setting[Name='Gain']/Value")?.InnerText);

            // A process for two packages is one element; a moded and an unmoded reference, and an
            // algorithm reference in a new mode beside one in another.
            var manager31 = new XidMLInterfaceManager(SupportedXidMLVersions.V3_1_0);
            IXidMLFile file31 = manager31.XidMLFileFactory.Create();
            IInstrument dau31 = file31.CreateAndAddInstrument("DAU");
            dau31.AddProcess(new List<IPackage> { file31.CreateAndAddPackage("Pk1", PackageTypes.xNetBlock), file31.CreateAndAddPackage("Pk2", PackageTypes.xNetBlock) });
            IProcess process = dau31.GetProcessUsingPackageName("Pk1");
            process.AddPackageReference("Pk3", "A");
            process.AddAlgorithmReference("Alg1", "A");
            process.AddAlgorithmReference("Alg2", "B");
            process.AddAlgorithmReference("Alg0");
            // One output goes in with no mode and one under mode A; each is removed with the
            // matching remover, so no Output element is left when saved.
            process.AddAlgorithmOutputArgument("Alg0", "Out", "P9");
            process.AddAlgorithmOutputArgument("Alg1", "A", "Out", "P9");
            process.RemoveAlgorithmOutputArgumentWithNoMode("Alg0", "Out");
            process.RemoveAlgorithmOutputArgumentWithMode("Alg1", "A", "Out");
            // The && short-circuits, so Mode is only read when TryGetItem found the item.
            Assert.True(process.Algorithms.TryGetItem("Alg2", out IAlgorithmDetails alg2) && alg2.Mode == "B");
            Assert.True(process.GetPackageDetalis().TryGetItem("Pk1", out IPackageDetails unmoded) && unmoded.HasPackageWithNoMode);
            Assert.True(process.GetPackageDetalis().TryGetItem("Pk3", out IPackageDetails moded) && !moded.HasPackageWithNoMode);
            XmlNode processes = Save(manager31, file31).SelectSingleNode("//Instrument[@Name='DAU']/Processes");
            Assert.Single(processes.SelectNodes("Process"));
            Assert.Equal(new[] { "A:Alg1", "B:Alg2", ":Alg0" }, processes.SelectNodes("Process/Algorithm").Cast<XmlNode>().Select(n => n.Attributes["Mode"]?.Value + ":" + n.InnerText));
            Assert.Empty(processes.SelectNodes("Process/Algorithm/Outputs/Output"));
        }

        [Fact]
        public void PackagesOfSeveralTypesAreAddedWithTheirPartsFoundAndRemoved()
        {
            var manager = new XidMLInterfaceManager();
            var file = (XidMLFile)manager.XidMLFileFactory.Create();
            file.CreateAndAddParameter("P1");
            IPackageFactory factory = manager.ComponentBuilder.PackageFactory;
            IPackagePartFactory parts = factory.PackagePartFactory;

            // CreatePackage returns a package shaped by the PackageTypes value; the casts reach
            // the type-specific properties, source and destination.
            var iena = (IIENAEthernetPackage)factory.CreatePackage(PackageTypes.IENAEthernetUDPBasic);
            iena.Name = "Iena";
            ((IIENAEthernetPackageProperties)iena.Properties).Key = "AB";
            iena.AddSource().IPAddressAsString = "192.168.1.1";
            ((IIENAEthernetPackageDestination)iena.Destination).Port = "1024";
            // Content locations are also made per package type. Here a word offset of 3 is saved
            // as Offset_Words "3".
            var words = (IIENAEthernetPackageContentLocation)parts.CreatePackageLocation(PackageTypes.IENAEthernetUDPBasic);
            words.SetOffsetInWords(3);
            iena.AddParameterReference("P1", words);
            file.AddPackage(iena);

            var inetx = (IiNetXPackage)factory.CreatePackage(PackageTypes.xNetBlock);
            inetx.Name = "Inetx";
            IiNetXPackageSource source = inetx.AddSource();
            source.SetIPAddressValue("192.168.1.2");
            // A plain port number is expected to be refused as a wildcard, so the destination port
            // is set with SetPortValue instead.
            Assert.Throws<NotAValidWildcardValueException>(() => source.SetPortWildcard("1024"));
            inetx.AddDestination().SetPortValue(8010);
            var bytes = (IiNetXPackageContentLocation)parts.CreatePackageLocation(PackageTypes.xNetBlock);
            bytes.SetOffset(4);
            inetx.AddParameterReference("P1", bytes);
            // The package is added before its StreamID is set through GetNamedPackage, and the
            // saved XML still holds "0x0A", so the lookup returns the stored package.
            file.AddPackage(inetx);
            ((IiNetXPackageProperties)file.GetNamedPackage("Inetx").Properties).StreamID = "0x0A";

            var generic = (IGenericPackage)factory.CreatePackage(PackageTypes.Generic);
            generic.Name = "Gen";
            ((IGenericPackageProperties)generic.Properties).DefaultWordSize = 16;
            ((IGenericPackageProperties)generic.Properties).TotalSizeInBits = 64;
            // A bit-offset coordinate of 8 is attached to a generic location and saved as
            // Offset_Bits.
            IPackageCoordinate bits = parts.Create(XidMLPackageCoordinateTypes.OffsetBits);
            bits.Value = "8";
            IPackageContentLocation location = parts.CreatePackageLocation(PackageTypes.Generic);
            location.Offset = bits;
            generic.AddParameterReference("P1", location);
            generic.Subtype = "S";
            // The fill value "FF" sits at bit offset 24; its parity is set later through the
            // stored package, and the saved mapping carries Parity "Odd".
            IPackageCoordinate fillBits = parts.Create(XidMLPackageCoordinateTypes.OffsetBits);
            fillBits.Value = "24";
            IPackageContentLocation fillLocation = parts.CreatePackageLocation(PackageTypes.Generic);
            fillLocation.Offset = fillBits;
            generic.AddFillValue("FF", fillLocation);
            file.AddPackage(generic);
            file.GetNamedPackage("Gen").FillValueMappings.Single().Parity = ParityValues.Odd;
            // This CAN package is never added to the file. Only SetMessageValue is checked, which
            // sets both the identifier type and its value.
            ICANBusMessagePackageProperties can = ((ICANBusMessagePackage)factory.CreatePackage(PackageTypes.CANBusMesage)).AddProperties();
            can.Identifier.SetMessageValue(CANBusIdentifierTypes.Type20B, "291");
            Assert.Equal(CANBusIdentifierTypes.Type20B, can.Identifier.Type);
            Assert.Equal("291", can.Identifier.Value);

            // Offsets set on locations that already hold one.
            IPackageCoordinate six = parts.Create(XidMLPackageCoordinateTypes.OffsetBytes);
            six.Value = "6";
            // A byte offset on an xNetBlock location and a word offset on a MIL-STD-1553 location
            // are expected to read back the assigned coordinate values.
            IPackageContentLocation moved = parts.CreatePackageLocation(PackageTypes.xNetBlock);
            moved.Offset = six;
            IPackageCoordinate five = parts.Create(XidMLPackageCoordinateTypes.OffsetWords);
            five.Value = "5";
            IPackageContentLocation word = parts.CreatePackageLocation(PackageTypes.MILSTD1553MessageBCToRT);
            word.Offset = five;
            Assert.Equal("6", moved.Offset.Value);
            Assert.Equal("5", word.Offset.Value);
            // The FCS package is added and removed, so only the three earlier packages are saved,
            // in insertion order.
            file.CreateAndAddPackage("Spare", PackageTypes.FCSMessage);
            file.RemovePackage("Spare");

            Assert.True(file.GetNamedPackage("Inetx").ParameterReferenceExists("P1"));
            Assert.False(file.PackageExists("Spare"));
            XmlDocument doc = Save(manager, file);
            // Each package's element name depends on its type, so the queries below use "*" and
            // pick packages by Name attribute.
            XmlNode set = doc.SelectSingleNode("/xidml/Packages/PackageSet");
            Assert.Equal(new[] { "Iena", "Inetx", "Gen" }, set.SelectNodes("*/@Name").Cast<XmlNode>().Select(n => n.Value));
            Assert.Equal("AB", set.SelectSingleNode("*[@Name='Iena']/Properties/Key").InnerText);
            Assert.Equal("192.168.1.1", set.SelectSingleNode("*[@Name='Iena']/Source/IPAddress").InnerText);
            Assert.Equal("1024", set.SelectSingleNode("*[@Name='Iena']/Destination/Port").InnerText);
            Assert.Equal("3", set.SelectSingleNode("*[@Name='Iena']/Content/Mapping[ParameterReference='P1']/Location/Offset_Words").InnerText);
            Assert.Equal("0x0A", set.SelectSingleNode("*[@Name='Inetx']/Properties/StreamID").InnerText);
            Assert.Equal("192.168.1.2", set.SelectSingleNode("*[@Name='Inetx']/Source/IPAddress/Value").InnerText);
            Assert.Equal("8010", set.SelectSingleNode("*[@Name='Inetx']/Destination/Port/Value").InnerText);
            Assert.Equal("4", set.SelectSingleNode("*[@Name='Inetx']/Content/Mapping/Location/Offset_Bytes").InnerText);
            Assert.Equal("64", set.SelectSingleNode("*[@Name='Gen']/Properties/TotalSizeInBits")?.InnerText);
            Assert.Equal("16", set.SelectSingleNode("*[@Name='Gen']/Properties/DefaultWordSize")?.InnerText);
            // XmlDocument drops whitespace-only nodes by default when loading, so ChildNodes holds
            // just the element children compared here.
            Assert.Equal(new[] { "SubType", "Properties", "Content" }, set.SelectSingleNode("*[@Name='Gen']").ChildNodes.Cast<XmlNode>().Select(n => n.Name));
            Assert.Equal("8", set.SelectSingleNode("*[@Name='Gen']/Content/Mapping/Location/Offset_Bits").InnerText);
            Assert.Equal("Odd", set.SelectSingleNode("*[@Name='Gen']/Content/Mapping[FillValue='FF']/Parity")?.InnerText);
        }

        [Fact]
        public void LinksWithPackageReferencesAreAddedFoundAndRemoved()
        {
            var manager = new XidMLInterfaceManager();
            var file = (XidMLFile)manager.XidMLFileFactory.Create();
            file.CreateAndAddPackage("Pk1", PackageTypes.xNetBlock);
            file.CreateAndAddPackage("Pk2", PackageTypes.IENAEthernetUDPBasic);
            // CreateAndAddLink returns the stored link, so references added on it and on the later
            // lookup both land in L1.
            file.CreateAndAddLink("L1").AddPackageReference("Pk1");
            file.GetNamedLink("L1").AddPackageReference("Pk2");
            ILink again = manager.ComponentBuilder.LinkFactory.Create();
            again.Name = "L2";
            again.AddPackageReference("Pk2");
            file.AddLink(again);
            file.CreateAndAddLink("Spare");
            file.RemoveLink("Spare");

            Assert.True(file.GetNamedLink("L1").PackageReferenceExists("Pk2"));
            Assert.False(file.LinkExists("Spare"));
            XmlDocument doc = Save(manager, file);
            Assert.Equal(new[] { "Pk1", "Pk2" }, doc.SelectNodes("//Link[@Name='L1']/Packages/PackageReference").Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal(new[] { "Pk2" }, doc.SelectNodes("//Link[@Name='L2']/Packages/PackageReference").Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal(2, doc.SelectNodes("//Link").Count);

            // A package referenced in two modes is one item of the sequence, with both modes.
            ILink moded = new XidMLInterfaceManager(SupportedXidMLVersions.V3_1_0).ComponentBuilder.LinkFactory.Create();
            // The same package referenced under two modes is expected to be one sequence item,
            // with the modes in the order they were added.
            moded.AddPackageReference("Pk1", "A");
            moded.AddPackageReference("Pk1", "B");
            Assert.Equal(new[] { "A", "B" }, moded.GetPackageSequence("").Single().Modes);
        }

        [Fact]
        public void AlgorithmsOfEachBuiltTypeAreAddedFoundAndRemoved()
        {
            var manager = new XidMLInterfaceManager();
            var file = (XidMLFile)manager.XidMLFileFactory.Create();
            file.CreateAndAddParameter("In");
            file.CreateAndAddParameter("Out");
            // CreateAndAddAlgorithm returns the stored algorithm; the cast reaches the
            // boolean-specific members used below.
            var boolean = (IBooleanSimpleAlgorithm)file.CreateAndAddAlgorithm("Alg", XidMLAlgorithmTypes.BooleanSimple);
            boolean.AddInputParameter("In");
            boolean.AddOutputParameter("Out");
            // An OR operator gets an input on parameter In at bit index 3 with invert set.
            // InputExists and the saved Invert attribute both identify the input by parameter and
            // bit index.
            boolean.CreateAndAddOROperator().CreateAndAddInput("In", 3, true);
            IAlgorithm bitmap = file.CreateAndAddAlgorithm("Bits", XidMLAlgorithmTypes.Bitmap);
            bitmap.AddDocumentation();
            bitmap.AddInputParameter("In");
            // The URL algorithm is made by the factory and added afterwards. It is saved after the
            // two algorithms created in the file, in insertion order.
            var url = (IUrlDefinedAlgorithm)manager.ComponentBuilder.AlgorithmFactory.Create(XidMLAlgorithmTypes.UrlDefined);
            url.Name = "Url";
            url.Url = new Uri("http://example.com/algorithm");
            file.AddAlgorithm(url);
            file.CreateAndAddAlgorithm("Spare", XidMLAlgorithmTypes.Bitmap);
            file.RemoveAlgorithm("Spare");

            Assert.True(file.GetNamedAlgorithm("Alg").InputParameterExists("In"));
            Assert.True(((IBooleanSimpleAlgorithm)file.GetNamedAlgorithm("Alg")).GetOperator().InputExists("In", 3));
            Assert.False(file.AlgorithmExists("Spare"));
            XmlDocument doc = Save(manager, file);
            XmlNode set = doc.SelectSingleNode("/xidml/Algorithms/AlgorithmSet");
            // Each algorithm type is written under its own element name, which is why the element
            // name is joined with the Name attribute here.
            Assert.Equal(new[] { "Boolean-Simple:Alg", "Bitmap:Bits", "URL-Defined-Algorithm:Url" }, set.ChildNodes.Cast<XmlNode>().Select(n => n.Name + ":" + n.Attributes["Name"].Value));
            Assert.Equal("true", set.SelectSingleNode("*[@Name='Alg']/OR/Input[ParameterReference='In' and BitIndex=3]/@Invert")?.Value);
            Assert.Equal("Out", set.SelectSingleNode("*[@Name='Alg']/Output/ParameterReference").InnerText);
            Assert.Equal("In", set.SelectSingleNode("*[@Name='Bits']/Input/ParameterReference").InnerText);
            Assert.Equal("http://example.com/algorithm", set.SelectSingleNode("*[@Name='Url']/URL").InnerText);
        }

        [Fact]
        public void DocumentationIsAddedToTheFileAndToAComponent()
        {
            var manager = new XidMLInterfaceManager();
            IXidMLFile file = manager.XidMLFileFactory.Create();
            IDocumentation documentation = file.AddDocumentation();
            documentation.CreatedBy = "Tester";
            documentation.ShortDescription = "Flight 1";
            documentation.LongDescription = "Flight 1 & 2";
            documentation.StoreReference(new Uri("manual.pdf", UriKind.Relative), "O'Brien", "<draft>");
            documentation.StoreReference(new Uri("http://example.com/notes"));
            documentation.RemoveReference(documentation.References[0]);
            IParameter p1 = file.CreateAndAddParameter("P1");
            // Component documentation is separate from the file's, and is saved under the
            // parameter's own element.
            p1.AddDocumentation().LongDescription = "Airspeed";
            p1.ShortLabel = "R&D";

            Assert.Equal("Tester", file.Documentation.CreatedBy);
            // A second AddDocumentation call keeps the existing content: CreatedBy is still
            // "Tester" and only one Documentation element is saved.
            file.AddDocumentation();
            XmlDocument doc = Save(manager, file);
            Assert.Equal("Tester", doc.SelectSingleNode("/xidml/Documentation/CreatedBy").InnerText);
            Assert.Equal("Flight 1", doc.SelectSingleNode("/xidml/Documentation/ShortDescription").InnerText);
            Assert.Single(doc.SelectNodes("/xidml/Documentation"));
            Assert.Equal("Airspeed", doc.SelectSingleNode("//Parameter[@Name='P1']/Documentation/LongDescription").InnerText);
            Assert.Equal("R&D", doc.SelectSingleNode("//Parameter[@Name='P1']/ShortLabel").InnerText);
            Assert.Equal("Flight 1 & 2", doc.SelectSingleNode("/xidml/Documentation/LongDescription").InnerText);
            Assert.Equal(new[] { "http://example.com/notes" }, doc.SelectNodes("/xidml/Documentation/References/Reference/Location").Cast<XmlNode>().Select(n => n.InnerText));
        }

        [Fact]
        public void FilteredListHoldsTheComponentsMatchingTheXPath()
        {
            var manager = new XidMLInterfaceManager();
            IXidMLFile file = manager.XidMLFileFactory.Create();
            file.CreateAndAddParameter("Narrow").SizeInBits = 8;
            file.CreateAndAddParameter("Wide").SizeInBits = 32;
            file.CreateAndAddParameter("Narrow2").SizeInBits = 8;
            file.CreateAndAddPackage("Iena", PackageTypes.IENAEthernetUDPBasic);
            file.CreateAndAddPackage("Inetx", PackageTypes.xNetBlock);

            // The XPath runs against each parameter's element, so it matches the two parameters
            // whose SizeInBits text is "8".
            IFtiComponentList parameters = file.GetFilteredParameterList(new XPathListFilter { XPath = "./SizeInBits[.='8']" });
            // self::iNET-X matches by element name, which only the xNetBlock package has.
            IFtiComponentList packages = file.GetFilteredPackageList(new XPathListFilter { XPath = "self::iNET-X" });

            // OrderBy is applied because the order of ComponentNames is not part of what is
            // checked.
            Assert.Equal(new[] { "Narrow", "Narrow2" }, parameters.ComponentNames.OrderBy(n => n));
            Assert.Equal(new[] { "Inetx" }, packages.ComponentNames);
            // Only the 32-bit parameter matches, so the first match is Wide.
            Assert.Equal("Wide", file.GetFirsMatchingParameter(new XPathListFilter { XPath = "./SizeInBits[.='32']" }).Name);
        }

        [Fact]
        public void EventManagerTellsASubscriberOfAComponentAddedToOrRemovedFromTheFile()
        {
            var manager = new XidMLInterfaceManager();
            var file = (XidMLFile)manager.XidMLFileFactory.Create();
            var told = new List<ComponentChangedInfo>();
            // The delegate is kept in a variable so that the same instance can be passed to
            // UnSubscribe.
            OnComponentChangedEvent handler = info => told.Add(info);
            file.GetEventManager().Subscribe(handler);

            file.CreateAndAddParameter("P1");
            file.CreateAndAddInstrument("DAU");
            file.RemoveParameter("P1");
            file.GetEventManager().UnSubscribe(handler);
            // P2 is added after unsubscribing, so only the three earlier changes are expected.
            file.CreateAndAddParameter("P2");

            // Each event reads as change type, the set the component belongs to, and the component
            // name.
            Assert.Equal(new[] { "Insert ParameterSet:P1", "Insert InstrumentSet:DAU", "Remove ParameterSet:P1" },
                told.Select(i => i.DataChangeType + " " + i.ComponentType + ":" + i.ComponentName));
        }

        [Fact]
        public void DuplicateUnnamedUnknownAndMissingComponentsAreRefusedOrIgnored()
        {
            var manager = new XidMLInterfaceManager();
            var file = (XidMLFile)manager.XidMLFileFactory.Create();
            file.CreateAndAddParameter("P1");
            IParameter duplicate = manager.ComponentBuilder.ParameterFactory.Create();
            duplicate.Name = "P1";

            // The exception is expected to carry the clashing name.
            var error = Assert.Throws<DuplicateComponentNameException>(() => file.AddParameter(duplicate));
            Assert.Equal("P1", error.ComponentName);
            // The refused component, renamed, is added beside the stored one.
            duplicate.Name = "P8";
            // After renaming, the same object is accepted and stored after P1.
            file.AddParameter(duplicate);
            Assert.Equal(new[] { "P1", "P8" }, file.Parameters.Select(p => p.Name));
            // A package made by the factory and left without a name is refused when added.
            Assert.Throws<InvalidComponentNameException>(() => file.AddPackage(manager.ComponentBuilder.PackageFactory.CreatePackage(PackageTypes.FCSMessage)));
            Assert.Throws<NonExistingXidMLTypeException>(() => file.GetComponentList("Bogus"));
            // A package may be named P1 while a parameter P1 exists, so name clashes are checked
            // within one kind of component.
            file.CreateAndAddPackage("P1", PackageTypes.FCSMessage);
            // Removing a missing name is expected not to throw, and looking one up returns null.
            file.RemoveParameter("Missing");
            Assert.Null(file.GetNamedParameter("Missing"));

            XmlDocument doc = Save(manager, file);
            Assert.Equal(2, doc.SelectNodes("//Parameter").Count);
            Assert.Single(doc.SelectNodes("//FCS-Message[@Name='P1']"));
        }
    }
}
