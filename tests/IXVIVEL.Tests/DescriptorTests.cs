using System;
using System.Linq;
using System.Xml;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;
using IXVIVEL.XidML;
using IXVIVEL.XidML.Descriptors;
using Xunit;

namespace IXVIVEL.Tests
{
    public class DescriptorTests
    {
        /// <summary>
        /// LoadXml throws on malformed text, so a call alone checks that a template is well formed.
        /// </summary>
        private static string RootOf(IXMLDescriptor descriptor)
        {
            var doc = new XmlDocument();
            doc.LoadXml(descriptor.GetDefaultXML());
            return doc.DocumentElement.Name;
        }

        [Fact]
        public void EveryServedTemplateIsWellFormedWithItsRoot()
        {
            IXidMLDescriptor descriptors = XidMLDescriptorFactory.Create();
            IXidMLPackagePartDescriptor parts = descriptors.GetPackagePartDescriptor();
            foreach (PackageTypes packageType in Enum.GetValues(typeof(PackageTypes)))
            {
                IXMLDescriptor package = descriptors.GetPackageDescriptor().GetDescriptor(packageType);
                // Not every package type has a template; TmNSMessage, for one, gives null.
                if (package != null)
                    RootOf(package);
                IXMLDescriptor properties = parts.GetPackagePropertiesDescriptor(packageType);
                // Every properties template served must have Properties as its root.
                if (properties != null)
                    Assert.Equal("Properties", RootOf(properties));
            }

            Assert.Equal("FCS-Message", RootOf(descriptors.GetPackageDescriptor().GetDescriptor(PackageTypes.FCSMessage)));
            Assert.Null(descriptors.GetPackageDescriptor().GetDescriptor(PackageTypes.TmNSMessage));
            Assert.Equal("Location", RootOf(parts.GetPackageContentLocationDescriptor(PackageTypes.FCSMessage)));
            Assert.Equal("Source", RootOf(parts.GetPackageSourceDescriptor(PackageTypes.xNet)));
            Assert.Equal("MACAddress", RootOf(parts.GetMACAddressDescriptor(PackageTypes.NetworkTransport)));
            IXidMLInstrumentDescriptor instrument = descriptors.GetInstrumentDescriptor();
            Assert.Equal("Instrument", RootOf(instrument.GetDescriptor()));
            Assert.Equal("Channel", RootOf(instrument.GetChannelDescriptor()));
            Assert.Equal("Parameter", RootOf(descriptors.GetParameterDescriptor().GetDescriptor()));
            Assert.Equal("ParameterUnit", RootOf(descriptors.GetParameterUnitDescriptor().GetDescriptor()));
            Assert.Equal("Documentation", RootOf(descriptors.GetDocumentationDescriptor().GetDescriptor()));
            Assert.Equal("Link", RootOf(descriptors.GetLinkDescriptor().GetDescriptor()));
            Assert.Equal("Boolean-Simple", RootOf(descriptors.GetAlgorithmDescriptor().GetDescriptor(XidMLAlgorithmTypes.BooleanSimple)));
            // HmacSHA1 has no algorithm template and gives null.
            Assert.Null(descriptors.GetAlgorithmDescriptor().GetDescriptor(XidMLAlgorithmTypes.HmacSHA1));
        }

        [Fact]
        public void XidMLHelpersRoundTripAndRejectUnknownText()
        {
            // Each enum value must survive the trip to text and back.
            foreach (ARINC429SDIValues sdi in Enum.GetValues(typeof(ARINC429SDIValues)))
                Assert.Equal(sdi, ARINC429SDIValuesHelper.ConvertSDIStringValueToEnumeratedValue(ARINC429SDIValuesHelper.ConvertSDIEnumeratedValueToAString(sdi)));
            foreach (PCMCodeValues code in Enum.GetValues(typeof(PCMCodeValues)))
                Assert.Equal(code, PCMCodeHelper.ConvertPCMCodeStringValueToEnumeratedValue(PCMCodeHelper.ConvertPCMCodeValueToAString(code)));
            foreach (DataFormat format in Enum.GetValues(typeof(DataFormat)))
                Assert.Equal(format, DataFormatHelper.ConvertDataFormatStringValueToEnumeratedValue(DataFormatHelper.ConvertDataFormatValueToAString(format)));
            Assert.Equal("String", DataFormatHelper.ConvertDataFormatValueToAString(DataFormat.String));
            Assert.Equal(Unit.Foot, ParameterBaseUnitsHelper.ConvertParameterUnitStringValueToEnumeratedValue(ParameterBaseUnitsHelper.ConvertParameterUnitValueToAString(Unit.Foot)));
            foreach (ParameterDirection direction in Enum.GetValues(typeof(ParameterDirection)))
                Assert.Equal(direction, ParameterDirectionHelper.ConvertParameterDirectionStringValueToEnumeratedValue(ParameterDirectionHelper.ConvertParameterDirectionValueToAString(direction)));
            // The text can differ from the enum name: RNRZL11 is written as "RNRZ-L-11".
            Assert.Equal("RNRZ-L-11", PCMCodeHelper.ConvertPCMCodeValueToAString(PCMCodeValues.RNRZL11));
            Assert.Equal(MILSTD1553SubAddressValues.SubAddress_31, MILSTD1553SubAddressValueHelper.ConvertNumberOfDataWordsStringValueToEnumeratedValue("31"));

            // Unaccepted text throws the helper's own exception instead of mapping to a default
            // value.
            Assert.Throws<UnhandledSDIValueException>(() => ARINC429SDIValuesHelper.ConvertSDIStringValueToEnumeratedValue("2"));
            Assert.Throws<UnhandledPCMCodeValueException>(() => PCMCodeHelper.ConvertPCMCodeStringValueToEnumeratedValue("nrz-l"));
            Assert.Throws<UnhandledParameterDirectionValueException>(() => ParameterDirectionHelper.ConvertParameterDirectionStringValueToEnumeratedValue("Input"));
            Assert.Throws<UnhandledSubAddressValueException>(() => MILSTD1553SubAddressValueHelper.ConvertNumberOfDataWordsStringValueToEnumeratedValue("32"));
        }

        [Fact]
        public void OrderedDictionaryKeepsInsertionOrder()
        {
            var dictionary = new OrderedDictionary<string, int> { { "c", 1 }, { "a", 2 }, { "b", 3 } };
            // Removing "a" and adding it again moves it to the end, so the order becomes c, b, a.
            dictionary.Remove("a");
            dictionary.Add("a", 4);

            Assert.Equal(new[] { "c", "b", "a" }, dictionary.Keys.ToArray());
            Assert.Equal(new[] { 1, 3, 4 }, dictionary.Values.ToArray());
            // Enumerating the pairs follows the same order as Keys.
            Assert.Equal(new[] { "c", "b", "a" }, dictionary.Select(pair => pair.Key).ToArray());

            // A key set through the indexer is listed like an added one; a set key keeps its place.
            dictionary["d"] = 5;
            dictionary["c"] = 6;
            Assert.Equal(new[] { "c", "b", "a", "d" }, dictionary.Keys.ToArray());
            Assert.Equal(new[] { 6, 3, 4, 5 }, dictionary.Values.ToArray());
            // Remove reports true when the key was present.
            Assert.True(dictionary.Remove("d"));
        }
    }
}
