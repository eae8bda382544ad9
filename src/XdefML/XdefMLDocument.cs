/*
 * Wraps an XdefML XDocument and holds three typed parts (identification, specifications and
 * configuration), each built by XdefMLPartBuilder from its child element of the root. Loading
 * checks the root namespace and an optional version, then builds whichever parts are present.
 * Creating a new document makes a bare root and adds an empty configuration through the
 * configuration setter. Each part setter makes sure the element exists, rewrites its children,
 * rebuilds the field from that element and then copies collections into the rebuilt part.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
	[Serializable]
	internal class XdefMLDocument : IXdefMLDocument
	{
		/// <summary>
		/// Every property reads or writes this document's root directly; the part fields are
		/// rebuilt from its elements after each setter writes them.
		/// </summary>
		private readonly XDocument document;
		private XNamespace dns = NamespaceManager.defaultNamespace;
		private XNamespace xidns = NamespaceManager.xidMLNamespace;
		private IInstrumentIdentification instrumentIdentification;
		private IInstrumentSpecifications instrumentSpecifications;
		private IInstrumentConfiguration instrumentConfiguration;

		/// <summary>
		/// A null or empty supportedXdefMLVersion skips the version check; any other value must
		/// equal the root's Version attribute exactly, e.g. "3.0.0" against "3.0.0".
		/// </summary>
		internal XdefMLDocument(XDocument document, string supportedXdefMLVersion)
		{
			this.document = document;
			if (document.Root.Name.Namespace != this.dns)
			{
				throw new ArgumentException();
			}

			if (!string.IsNullOrEmpty(supportedXdefMLVersion) && supportedXdefMLVersion != this.XdefMLVersion)
			{
				throw new ArgumentException();
			}

			// Fills the part fields from the loaded elements and throws if there is no
			// configuration element.
			this.CreateDocumentBodyFromInputFile();

			// Store the parameter data file path
			this.SourceFilePath = document.BaseUri;
		}

		internal XdefMLDocument(string xdefMLVersion)
		{
			this.document = new XDocument(
							   new XElement(
								   this.dns + "XdefML",
								   new XAttribute("Version", xdefMLVersion),
								   new XAttribute("FileVersion", "1.0")));

			// No configuration element exists yet, so this takes the builder's default path, which
			// goes through the property setter and appends the element.
			this.CreateInstrumentConfiguration();
		}

		/// <summary>
		/// The Version attribute is dereferenced directly, so a root without one makes both
		/// accessors throw; FileVersion below returns null instead.
		/// </summary>
		public string XdefMLVersion
		{
			get
			{
				return this.document.Root.Attribute("Version").Value;
			}

			set
			{
				this.document.Root.Attribute("Version").Value = value;
			}
		}

		public string FileVersion
		{
			get
			{
				return this.document.Root.GetAttributeValue("FileVersion");
			}

			set
			{
				// With a string value this binds to XElement.SetAttributeValue, which removes the
				// attribute when value is null.
				this.document.Root.SetAttributeValue("FileVersion", value);
			}
		}

		public string SourceFilePath
		{
			get;
			internal set;
		}

		public IInstrumentIdentification InstrumentIdentification
		{
			get
			{
				return this.instrumentIdentification;
			}

			set
			{
				this.SetInstrumentIdentification(value);
			}
		}

		public IInstrumentSpecifications InstrumentSpecifications
		{
			get
			{
				return this.instrumentSpecifications;
			}

			set
			{
				this.SetInstrumentSpecifications(value);
			}
		}

		public IInstrumentConfiguration InstrumentConfiguration
		{
			get
			{
				return this.instrumentConfiguration;
			}

			set
			{
				this.SetInstrumentConfiguration(value);
			}
		}

		public void Save(Uri fileName)
		{
			this.document.Save(fileName.LocalPath);
		}

		/// <summary>
		/// Identification and specifications are optional, but the configuration element is
		/// required.
		/// </summary>
		private void CreateDocumentBodyFromInputFile()
		{
			if (this.document.Root.Elements(this.dns + "InstrumentIdentification").Any())
			{
				this.CreateInstrumentIdentification();
			}

			if (this.document.Root.Elements(this.dns + "InstrumentSpecifications").Any())
			{
				this.CreateInstrumentSpecifications();
			}

			if (this.document.Root.Elements(this.dns + "InstrumentConfiguration").Any())
			{
				this.CreateInstrumentConfiguration();
			}
			else
			{
				throw new ArgumentException();
			}
		}
		private void CreateInstrumentIdentification()
		{
			this.instrumentIdentification = XdefMLPartBuilder.BuildInstrumentIdentification(this.document.Root.Element(this.dns + "InstrumentIdentification"));
		}

		private void CreateInstrumentSpecifications()
		{
			this.instrumentSpecifications = XdefMLPartBuilder.BuildInstrumentSpecifications(this.document.Root.Element(this.dns + "InstrumentSpecifications"));
		}

		/// <summary>
		/// When no element exists, the InstrumentConfiguration setter adds one and calls this
		/// method again, which then takes the first branch.
		/// </summary>
		private void CreateInstrumentConfiguration()
		{
			if (this.document.Root.Elements(this.dns + "InstrumentConfiguration").Any())
			{
				this.instrumentConfiguration = XdefMLPartBuilder.BuildInstrumentConfiguration(this.document.Root.Element(this.dns + "InstrumentConfiguration"));
			}
			else
			{
				this.InstrumentConfiguration = XdefMLPartBuilder.BuildInstrumentConfiguration();
			}
		}

		private void SetInstrumentIdentification(IInstrumentIdentification instrumentId)
		{
			// A null field means no element was built yet, so one is inserted as the root's first
			// child.
			if (this.instrumentIdentification == null)
			{
				this.document.Root.AddFirst(new XElement(this.dns + "InstrumentIdentification"));
			}

			// A null ManufacturerName or PartReference throws
			// MandatoryElementNotSpecifiedException before any node is replaced, while null
			// optional values give null, which ReplaceNodes skips. SerialNumber is written as an
			// ExampleValue attribute.
			this.document.Root.Element(this.dns + "InstrumentIdentification").ReplaceNodes(
                instrumentId.ManufacturerName.CreateElement(m => new XElement(this.dns + "ManufacturerName", m), true, "ManufacturerName"),
				instrumentId.PartReference.CreateElement(p => new XElement(this.dns + "PartReference", p), true, "PartReference"),
				instrumentId.ManufacturerID.CreateElement(m => new XElement(this.dns + "ManufacturerID", m)),
				instrumentId.SerialNumber.CreateElement(s => new XElement(this.dns + "SerialNumber", new XAttribute("ExampleValue", s))),
				instrumentId.ModelReference.CreateElement(m => new XElement(this.dns + "ModelReference", m)));

			// The field comes from the builder reading the rewritten element, not from the
			// caller's object.
			this.CreateInstrumentIdentification();
		}

		private void SetInstrumentSpecifications(IInstrumentSpecifications instrumentSpecs)
		{
			// The element goes right after any identification element, or first when there is
			// none, which the schema order needs.
			if (this.instrumentSpecifications == null)
			{
				var identificationElement = this.document.Root.Element(this.dns + "InstrumentIdentification");
				if (identificationElement != null)
				{
					identificationElement.AddAfterSelf(new XElement(this.dns + "InstrumentSpecifications"));
				}
				else
				{
					this.document.Root.AddFirst(new XElement(this.dns + "InstrumentSpecifications"));
				}
			}

			// Standalone always yields "Yes" or "No", so that element is always written;
			// Descriptions and FunctionalClasses are added separately below.
			this.document.Root.Element(this.dns + "InstrumentSpecifications").ReplaceNodes(
                instrumentSpecs.SlotsOccupied.ToString().CreateElement(s => new XElement(this.dns + "SlotsOccupied", s)),
				instrumentSpecs.Standalone.ToYesNoString().CreateElement(s => new XElement(this.dns + "Standalone", s)),
				instrumentSpecs.AssociatedIcon.CreateElement(a => new XElement(this.dns + "AssociatedIcon", a)),
				instrumentSpecs.DataSheetURL.CreateElement(s => new XElement(this.dns + "DataSheetURL", s)),
				instrumentSpecs.MechanicalClass.CreateElement(s => new XElement(this.dns + "MechanicalClass", s)));

			this.CreateInstrumentSpecifications();

			// The copies go into the newly built part, because the rebuild above replaced the
			// field.
			foreach (var d in instrumentSpecs.Descriptions)
			{
                instrumentSpecifications.Descriptions.Add(d);
			}

			foreach (var f in instrumentSpecs.FunctionalClasses)
			{
				this.instrumentSpecifications.FunctionalClasses.Add(f);
			}
		}

		private void SetInstrumentConfiguration(IInstrumentConfiguration instrumentConfig)
		{
			// Add appends, so the configuration follows any identification and specifications
			// elements.
			if (this.instrumentConfiguration == null)
			{
				this.document.Root.Add(new XElement(this.dns + "InstrumentConfiguration"));
			}

			// Leaves a single Instrument element in the xidML namespace, which declares the xdef
			// prefix for the default namespace.
			this.document.Root.Element(this.dns + "InstrumentConfiguration").ReplaceNodes(
				new XElement(this.xidns + "Instrument", new XAttribute(XNamespace.Xmlns + "xdef", this.dns)));

			this.CreateInstrumentConfiguration();

			// A null name keeps the rebuilt part's own value.
			if(instrumentConfig.ExampleInstrumentName != null)
				this.instrumentConfiguration.ExampleInstrumentName = instrumentConfig.ExampleInstrumentName;

			foreach (var c in instrumentConfig.Channels)
			{
				this.instrumentConfiguration.Channels.Add(c);
			}

			foreach (var s in instrumentConfig.Settings)
			{
				this.instrumentConfiguration.Settings.Add(s);
			}

			foreach (var s in instrumentConfig.Specifications)
			{
				this.instrumentConfiguration.Specifications.Add(s);
			}

			foreach (var p in instrumentConfig.Parameters)
			{
				this.instrumentConfiguration.Parameters.Add(p);
			}

			foreach (var p in instrumentConfig.Processes)
			{
				this.instrumentConfiguration.Processes.Add(p);
			}

			foreach (var l in instrumentConfig.Locations)
			{
				this.instrumentConfiguration.Locations.Add(l);
			}

			foreach (var cg in instrumentConfig.Channels.ChannelGroups)
			{
				this.instrumentConfiguration.Channels.ChannelGroups.Add(cg);
			}
		}
	}
}
