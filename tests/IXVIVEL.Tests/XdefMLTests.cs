/*
 * Tests the XdefML domain through one shared factory singleton. They load the sample file from a
 * URI and from a stream, build documents through the component factories, write and reload them,
 * validate against the schema, generate vendor names, edit nested collections, and reject bad
 * documents and duplicate definitions. The domain and configuration factory are static and shared
 * by every test. Each test instance gets its own temporary folder, made in the constructor and
 * deleted with its contents in Dispose. The sample file is found under the base directory, so it
 * has to sit in a TestData folder beside the test assembly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XdefML;
using IXVIVEL.XdefML.Factories;
using Xunit;

namespace IXVIVEL.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test writes into a fresh tempFolder, and
    /// Dispose removes that folder afterwards.
    /// </summary>
    public class XdefMLTests : IDisposable
    {
        private static readonly IXdefMLDomainFactory Domain = XdefMLDomainFactorySingleton.Instance;
        /// <summary>
        /// Configuration factory used by most tests to create parameters, channels, settings,
        /// specifications and constraints.
        /// </summary>
        private static readonly IInstrumentConfigFactory Factory = Domain.XdefMLComponentFactory.InstrumentConfigFactory;
        /// <summary>
        /// Built from the base directory rather than the working folder, so the path holds wherever
        /// the working folder has been moved.
        /// </summary>
        private static readonly string TestDataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestData", "SmallInstrument.xdefml");
        /// <summary>
        /// Used to address elements when written XML is edited directly with LINQ to XML in the
        /// validation test.
        /// </summary>
        private static readonly XNamespace Xdef = "http://www.xidml.org/xdefml";

        // The space in the folder name checks that paths come back unescaped.
        private readonly string tempFolder = Path.Combine(Path.GetTempPath(), "xdefml " + Guid.NewGuid().ToString("N"));

        public XdefMLTests()
        {
            // Tests write files straight into this folder, so it is created before any of them
            // runs.
            Directory.CreateDirectory(tempFolder);
        }

        public void Dispose()
        {
            // The recursive delete removes every file the test wrote along with the folder.
            Directory.Delete(tempFolder, true);
        }

        private static IXdefMLDocument LoadTestData()
        {
            // Loads through the URI overload; the first test checks that the stream overload gives
            // the same content.
            return Domain.XdefMLFileManager.LoadFile(new Uri(TestDataPath));
        }

        [Fact]
        public void LoadFile_FromUriAndStream_ReadsIdentificationSpecificationsAndConfiguration()
        {
            var fromUri = LoadTestData();
            // The same bytes are read a second time; the loop below runs identical assertions on
            // both documents.
            var fromStream = Domain.XdefMLFileManager.LoadFile(new MemoryStream(File.ReadAllBytes(TestDataPath)));

            foreach (var doc in new[] { fromUri, fromStream })
            {
                Assert.Equal("ExampleVendor", doc.InstrumentIdentification.ManufacturerName);
                Assert.Equal("SN0001", doc.InstrumentIdentification.SerialNumber);
                Assert.Equal(1, doc.InstrumentSpecifications.SlotsOccupied);
                Assert.Equal("AnalogInput", doc.InstrumentSpecifications.FunctionalClasses.Single());

                var config = doc.InstrumentConfiguration;
                Assert.Equal("MyADC", config.ExampleInstrumentName);
                Assert.Equal("Slot", config.Locations.Single().Name.BaseName);

                var status = config.Parameters.Single();
                // SizeInBits holds a list of constraints; its single entry is cast to a fixed
                // value and compared as text.
                Assert.Equal("16", ((IFixedValue)status.SizeInBits.Value.Single()).Value);
                var overrange = status.SubParameters.Single();
                Assert.Equal(15, overrange.LocationOffset);
                // Enumerations is indexed by position here, so the over-range entry has to stay
                // second in the sample; its descriptions are keyed by language code.
                Assert.Equal("Over range", overrange.Enumerations[1].Descriptions["en"]);

                var channel = config.Channels.Single();
                Assert.Equal(4, channel.Number);
                Assert.Equal(ChannelDirection.Input, channel.Direction);
                var voltage = channel.Parameters.Single();
                // The data format constraint is a selection list, and both choices are expected
                // back in file order.
                Assert.Equal(new[] { "OffsetBinary", "TwosComplement" }, ((ISelections)voltage.DataFormat.Value.Single()).Select(s => s.Value));
                // The range's Minimum is compared as the string "0.1", not as a number.
                Assert.Equal("0.1", ((IRange)voltage.RangeMaximum.Value.Single()).Minimum);
                Assert.Equal("Off", channel.Settings["Filter"].Value.Default);

                Assert.Equal("Internal", config.Settings.SettingCollections.Single()["Source"].Value.Default);
                Assert.Equal("0.1%", config.Specifications.GetValue("Accuracy"));
            }
        }

        [Fact]
        public void CreateNewFile_FilledThroughFactories_WritesAndLoadsBackTheSameContent()
        {
            // Starts from a new document and replaces its identification and configuration, so
            // every element that is written comes from the factories below.
            var doc = Domain.XdefMLFileManager.CreateNewFile();
            doc.InstrumentIdentification = Domain.XdefMLComponentFactory.InstrumentIdentificationFactory.CreateInstrumentIdentification("Maker", "P-1");

            var config = Factory.CreateInstrumentConfiguration("MyP1");
            var parameter = Factory.CreateParameter("Temperature");
            // The sub-parameter's naming strategy starts at 0; the two numbers after it come back
            // on reload as LocationOffset 3 and SizeInBits "1".
            parameter.SubParameters.Add(Factory.CreateSubParameter(Factory.CreateNamingStategy("Bit", 0), 3, 1));
            config.Parameters.Add(parameter);
            var location = Factory.CreateLocation();
            location.Name = Factory.CreateNamingStategy("Slot");
            config.Locations.Add(location);
            config.Processes.Add(Factory.CreateProcess("Filter"));
            config.Channels.ChannelGroups.Add(Factory.CreateChannelGroup("Inputs"));
            config.Channels.Add(Factory.CreateChannel("Ch", 2, "Analog"));
            config.Settings.Add(Factory.CreateSetting<ISetting>("Mode", Factory.CreateDescription("en", "Operating mode")));
            config.Specifications.Add(Factory.CreateSpecification("Weight", "10g"));
            doc.InstrumentConfiguration = config;

            // The file name also holds a space, so SourceFilePath has to come back exactly equal
            // to this plain path.
            var path = Path.Combine(tempFolder, "new file.xdefml");
            Domain.XdefMLFileManager.WriteFile(doc, new Uri(path));
            var loaded = Domain.XdefMLFileManager.LoadFile(new Uri(path));

            Assert.Equal(path, loaded.SourceFilePath);
            Assert.Equal("P-1", loaded.InstrumentIdentification.PartReference);
            var loadedConfig = loaded.InstrumentConfiguration;
            Assert.Equal("MyP1", loadedConfig.ExampleInstrumentName);
            var loadedParameter = loadedConfig.Parameters.Single();
            Assert.Equal("Temperature", loadedParameter.VendorName.BaseName);
            // The parameter was given only a name, yet a String data format is expected back,
            // written as the enum's general format text.
            Assert.Equal(DataFormat.String.ToString("g"), loadedParameter.DataFormat.Value.Default);
            var subParameter = loadedParameter.SubParameters.Single();
            Assert.Equal(3, subParameter.LocationOffset);
            Assert.Equal("1", subParameter.SizeInBits.Value.Default);
            Assert.Equal("Slot", loadedConfig.Locations.Single().Name.BaseName);
            Assert.Equal("Filter", loadedConfig.Processes.Single().VendorName.BaseName);
            Assert.Equal("Inputs", loadedConfig.Channels.ChannelGroups.Single().Name);
            Assert.Equal(2, loadedConfig.Channels.Single().Number);
            Assert.Equal("Operating mode", loadedConfig.Settings["Mode"].Descriptions["en"]);
            Assert.Equal("10g", loadedConfig.Specifications.GetValue("Weight"));
        }

        [Fact]
        public void Validate_EmbeddedSchema_AcceptsWrittenFilesAndRejectsAnElementOutOfPlace()
        {
            var fileManager = Domain.XdefMLFileManager;
            var newFile = Path.Combine(tempFolder, "new.xdefml");
            // A new document, written with nothing added, is expected to pass validation as it is.
            fileManager.WriteFile(fileManager.CreateNewFile(), new Uri(newFile));

            var edited = LoadTestData();
            // Adding a parameter and an output channel to the loaded sample makes the writer place
            // new elements among existing ones in schema order.
            edited.InstrumentConfiguration.Parameters.Add(Factory.CreateParameter("Extra"));
            edited.InstrumentConfiguration.Channels.Add(Factory.CreateChannel("Out", 1, "Digital", ChannelDirection.Output));
            var editedFile = Path.Combine(tempFolder, "edited.xdefml");
            fileManager.WriteFile(edited, new Uri(editedFile));

            Assert.True(fileManager.Validate(new Uri(newFile)));
            Assert.True(fileManager.Validate(new Uri(editedFile)));

            var xml = XDocument.Load(editedFile);
            // Appends a PartReference inside InstrumentSpecifications; the file is still
            // well-formed XML, so only schema validation can reject it.
            xml.Root.Element(Xdef + "InstrumentSpecifications").Add(new XElement(Xdef + "PartReference", "misplaced"));
            var badFile = Path.Combine(tempFolder, "bad.xdefml");
            xml.Save(badFile);

            var messages = new List<string>();
            // The handler overload collects each validation message; the test needs one that names
            // the misplaced element, not just the false result.
            Assert.False(fileManager.Validate(new Uri(badFile), (o, e) => messages.Add(e.Message)));
            Assert.Contains(messages, m => m.Contains("PartReference"));
        }

        [Fact]
        public void VendorNaming_GeneratesNamesAndRangesAndResolvesParameterNames()
        {
            var services = Domain.XdefMLServices;
            // Base name "Ch" numbered from 0; the expected strings below all follow from that
            // start.
            var namingStrategy = Factory.CreateNamingStategy("Ch", 0);

            // A count of 4 from start 0 gives Ch0 through Ch3.
            Assert.Equal(new[] { "Ch0", "Ch1", "Ch2", "Ch3" }, services.GenerateVendorNames(namingStrategy, null, 4));
            // The default range form puts the highest index first after a colon: 4 names from 0
            // end at 3, giving "Ch3:0".
            Assert.Equal("Ch3:0", services.GenerateNamingRange(namingStrategy, 4));
            // With separator ".." and false, the range runs lowest first: "Ch0..3".
            Assert.Equal("Ch0..3", services.GenerateNamingRange(namingStrategy, 4, "..", false));
            // A count of 0 gives the base name with the start number, not an empty string or an
            // exception.
            Assert.Equal("Ch0", services.GenerateNamingRange(namingStrategy, 0));

            var channel = LoadTestData().InstrumentConfiguration.Channels.Single();
            // The sample's single channel and parameter resolve to four names with indexes 0 to 3
            // in parentheses.
            Assert.Equal(new[] { "Voltage(0)", "Voltage(1)", "Voltage(2)", "Voltage(3)" },
                services.ResolveParameterVendorNames(channel, channel.Parameters.Single()));
        }

        [Fact]
        public void Editing_AddsAndRemovesParametersNestedSettingsVoltageRailsAndExcitationChannels()
        {
            // The sample's power consumption supplies a ready rail and excitation channel to copy
            // into the new document.
            var source = LoadTestData().InstrumentSpecifications.PowerConsumption;
            var doc = Domain.XdefMLFileManager.CreateNewFile();
            var config = doc.InstrumentConfiguration;

            config.Parameters.Add(Factory.CreateParameter("A"));
            config.Parameters.Add(Factory.CreateParameter("B"));
            // RemoveItem returns true when the item is found; removing A leaves only B, which the
            // reload checks.
            Assert.True(config.Parameters.RemoveItem(config.Parameters[0]));

            // Two groups with one setting each; the reload expects them in group order as G1:S1
            // then G2:S2.
            config.Settings.SettingCollections.Add(Factory.CreateSettingsCollection<ISetting>("G1"));
            config.Settings.SettingCollections.Add(Factory.CreateSettingsCollection<ISetting>("G2"));
            config.Settings.SettingCollections[0].Add(Factory.CreateSetting<ISetting>("S1"));
            config.Settings.SettingCollections[1].Add(Factory.CreateSetting<ISetting>("S2"));

            var power = doc.InstrumentSpecifications.PowerConsumption;
            // Rails and excitation channels are added and removed under a comma decimal separator.
            var culture = CultureInfo.CurrentCulture;
            // Set before the adds so that adding, reading and saving the rail and channel all
            // happen under the comma separator; the saved culture is restored once the power edits
            // end.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            power.VoltageRails.Add(source.VoltageRails.Single());
            power.ExcitationChannels.Add(source.ExcitationChannels.Single());
            Assert.Equal(1.5f, power.VoltageRails[0].MaximumPowerConsumedInWatts);
            Assert.Equal(4, power.ExcitationChannels[0].ExcitationChannelCount);
            Assert.True(power.ExcitationChannels[0].PositiveSevenVolts);
            // Writes the flag back with the value it already has, which runs the setter under the
            // comma culture.
            power.ExcitationChannels[0].PositiveSevenVolts = true;
            Assert.Equal(0.8f, power.ExcitationChannels[0].ExcitationEfficiency);

            var path = Path.Combine(tempFolder, "edited.xdefml");
            // Saves through the document itself, to the same path it is then reloaded from.
            doc.Save(new Uri(path));
            var loaded = Domain.XdefMLFileManager.LoadFile(new Uri(path));
            Assert.Equal("B", loaded.InstrumentConfiguration.Parameters.Single().VendorName.BaseName);
            Assert.Equal(new[] { "G1:S1", "G2:S2" },
                loaded.InstrumentConfiguration.Settings.SettingCollections.SelectMany(g => g.Select(s => g.GroupName + ":" + s.Name)));
            // Polarity and channel type are never set in this test; they come across with the
            // copied sample items.
            Assert.Equal(VoltagePolarity.Positive, loaded.InstrumentSpecifications.PowerConsumption.VoltageRails.Single().Polarity);
            Assert.Equal("Bridge", loaded.InstrumentSpecifications.PowerConsumption.ExcitationChannels.Single().ExcitationChannelType);

            // Removes S1 by name from the first group only; the second group keeps S2, as checked
            // below.
            Assert.True(config.Settings.SettingCollections[0].RemoveItem(config.Settings.SettingCollections[0]["S1"]));
            // The rail is removed by index while the excitation channel stays, and the save below
            // must still write that channel.
            power.VoltageRails.RemoveAt(0);
            // The excitation channels stay written while the rails are gone.
            doc.Save(new Uri(path));
            Assert.Equal("Bridge", Domain.XdefMLFileManager.LoadFile(new Uri(path)).InstrumentSpecifications.PowerConsumption.ExcitationChannels.Single().ExcitationChannelType);
            // Removing the last excitation channel leaves both power lists empty.
            Assert.True(power.ExcitationChannels.RemoveItem(power.ExcitationChannels[0]));
            Assert.Empty(config.Settings.SettingCollections[0]);
            Assert.Single(config.Settings.SettingCollections[1]);
            Assert.Empty(power.VoltageRails);
            Assert.Empty(power.ExcitationChannels);
            CultureInfo.CurrentCulture = culture;

            // A channel whose vendor name was cleared, and a derived value whose argument indexes
            // order differently as text and as numbers.
            config.Channels.Add(Factory.CreateChannel("A", 1, "Analog"));
            // The first channel's vendor name is cleared, and adding "B" afterwards must still
            // succeed, giving two channels even though both use number 1.
            config.Channels.First().VendorName = null;
            config.Channels.Add(Factory.CreateChannel("B", 1, "Analog"));
            Assert.Equal(2, config.Channels.Count());
            // Argument indexes 2 and 10 sort as "10" before "2" as text but 2 before 10 as
            // numbers; the removal below must find the derived value either way.
            var derived = Factory.CreateConstraint<IDerived>();
            derived.FunctionName = "F";
            derived.Arguments.Add(Factory.CreateFunctionArgument(2));
            derived.Arguments.Add(Factory.CreateFunctionArgument(10));
            var value = config.Settings.SettingCollections[1]["S2"].Value;
            value.Add(derived);
            // RemoveItem returning true, with no derived entry left afterwards, shows the
            // constraint was found and taken out of S2's value.
            Assert.True(value.RemoveItem(value.OfType<IDerived>().Single()));
            Assert.Empty(value.OfType<IDerived>());
        }

        [Fact]
        public void InvalidDocumentsAndDefinitions_AreRejected()
        {
            var fileManager = Domain.XdefMLFileManager;
            // Wraps a literal XML string in a UTF-8 stream for the stream overload of LoadFile.
            Func<string, MemoryStream> stream = s => new MemoryStream(Encoding.UTF8.GetBytes(s));

            // Another root namespace, and an XdefML root without an InstrumentConfiguration.
            Assert.Throws<ArgumentException>(() => fileManager.LoadFile(stream("<XidML xmlns=\"http://www.xidml.org/xidml\" />")));
            // This root has the right name and namespace but no InstrumentConfiguration, and
            // loading still throws ArgumentException.
            Assert.Throws<ArgumentException>(() => fileManager.LoadFile(stream("<XdefML Version=\"3.0.0\" xmlns=\"http://www.xidml.org/xdefml\" />")));

            var config = fileManager.CreateNewFile().InstrumentConfiguration;
            config.Parameters.Add(Factory.CreateParameter("P"));
            // A second parameter with the same vendor name is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => config.Parameters.Add(Factory.CreateParameter("P")));
            var withoutVendorName = Factory.CreateParameter("Q");
            withoutVendorName.VendorName = null;
            // A parameter whose vendor name was cleared is refused as well.
            Assert.Throws<ArgumentException>(() => config.Parameters.Add(withoutVendorName));

            config.Settings.Add(Factory.CreateSetting<ISetting>("S"));
            Assert.Throws<ArgumentException>(() => config.Settings.Add(Factory.CreateSetting<ISetting>("S")));
            // A settings collection with a null group name is refused with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => config.Settings.SettingCollections.Add(Factory.CreateSettingsCollection<ISetting>(null)));
            // An empty selections constraint lacks a mandatory element and is refused when added
            // to the setting's value.
            Assert.Throws<MandatoryElementNotSpecifiedException>(() => config.Settings["S"].Value.Add(Factory.CreateConstraint<ISelections>()));
            // Only the first P remains, showing that each refused Add left the collection
            // unchanged.
            Assert.Single(config.Parameters);
        }
    }
}
