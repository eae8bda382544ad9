using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Schema;

namespace IXVIVEL.XdefML
{
	/// <summary>
	/// This represents the methods used to access XdefML
	/// documents from a file system.
	/// </summary>
	public class XdefMLFileManager : IXdefMLFileManager
	{
		/// <summary>
		/// The default validation event handler.
		/// </summary>
		/// <remarks>
		/// We need to use a side effect within this handler.
		/// </remarks>
		private ValidationEventHandler defaultValidationEventHandler;

		/// <summary>
		/// The main schema's namespace.
		/// </summary>
		private const  string schemaResourceNamespace = "IXVIVEL.XdefML.Schema";

		/// <summary>
		/// The main schema's name
		/// </summary>
		private const string mainSchemaName = "XdefML-3.0.0.xsd";

		/// <summary>
		/// Used to store the result of the validation process.
		/// </summary>
		/// <remarks>
		/// The default validation event handler forces this to false, when a validation error occurs.
		/// </remarks>
		private bool validationResult = true;

		/// <summary>
		/// Base class constructor.
		/// </summary>
		internal XdefMLFileManager()
		{
			// The default handler only records failure; warnings also count as failure because the
			// severity is not checked.
			this.defaultValidationEventHandler = new ValidationEventHandler((o, e) => { this.validationResult = false; });
		}
		
		/// <summary>
		/// Loads an XdefML file.
		/// </summary>
		/// <param name="fileLocation">The file location.</param>
		/// <returns>The loaded XdefML document.</returns>
		public IXdefMLDocument LoadFile(Uri fileLocation)
		{
			var doc = new XdefMLDocument(XDocument.Load(fileLocation.LocalPath), string.Empty);
			// Overrides the BaseUri that the constructor set with the local file path, so URI
			// escaping such as %20 is undone.
			doc.SourceFilePath = fileLocation.LocalPath;
			return doc;
		}

		/// <summary>
		/// Loads an XdefML file using a new file manager.
		/// </summary>
		/// <param name="fileLocation">The file location.</param>
		/// <returns>The loaded XdefML document.</returns>
		public static IXdefMLDocument Load(Uri fileLocation)
		{
			return new XdefMLFileManager().LoadFile(fileLocation);
		}

		/// <summary>
		/// Loads a file from memory.
		/// </summary>
		/// <param name="fileStream">The file stream.</param>
		/// <returns>The loaded XdefML document.</returns>
		public IXdefMLDocument LoadFile(MemoryStream fileStream)
		{
			// A stream has no BaseUri, so SourceFilePath stays empty for documents loaded this
			// way.
			var doc = new XdefMLDocument(XDocument.Load(fileStream), string.Empty);
			return doc;
		}

		/// <summary>
		/// Writes a file to the provided location.
		/// </summary>
		/// <param name="xdefMLDocument">The XdefML document.</param>
		/// <param name="fileName">Name of the file.</param>
		public void WriteFile(IXdefMLDocument xdefMLDocument, Uri fileName)
		{
			xdefMLDocument.Save(fileName);
		}

		/// <summary>
		/// Creates a new XdefML document.
		/// </summary>
		/// <returns>The newly created XdefML Document.</returns>
		public IXdefMLDocument CreateNewFile()
		{
			// The placeholder values fill the mandatory identification fields and a mechanical
			// class, so the new document can be saved.
			var instrumentSpecs  = new InstrumentSpecifications
			{
				MechanicalClass = "MechanicalClassX"
			};

			instrumentSpecs.FunctionalClasses.Add("FtiInstrument");

			// Initializer order matters: identification is set before specifications (see
			// SetInstrumentSpecifications).
			var doc = new XdefMLDocument("3.0.0")
			          	{
			          		InstrumentIdentification = new InstrumentIdentification
													   	{
															ManufacturerName = "VendorX",
															PartReference = "XXX",
													   	},
							InstrumentSpecifications = instrumentSpecs
			          	};

			return doc;
		}

		/// <summary>
		/// Validates the specified file location.
		/// </summary>
		/// <param name="fileLocation">The file location.</param>
		/// <returns></returns>
		public bool Validate(Uri fileLocation)
		{
			return this.ValidateAgainstEmbeddedSchema(fileLocation, null);
		}
		
		/// <summary>
		/// Validates the specified file location.
		/// </summary>
		/// <param name="fileLocation">The file location.</param>
		/// <param name="validationEventHandler">An event handler that handles fired validation events.</param>
		/// <returns>Whether the document could be validated as conforming to the specified schema.</returns>
		public bool Validate(Uri fileLocation, ValidationEventHandler validationEventHandler)
		{
			return this.ValidateAgainstEmbeddedSchema(fileLocation, validationEventHandler);
		}

		/// <summary>
		/// Validates the specified file location.
		/// </summary>
		/// <param name="fileLocation">The file location.</param>
		/// <param name="schemaLocation">The location of the schema used for validation.</param>
		/// <returns>Whether the document could be validated as conforming to the specified schema.</returns>
		public bool Validate(Uri fileLocation, Uri schemaLocation)
		{
			return this.Validate(fileLocation, schemaLocation, null);
		}

		/// <summary>
		/// Validates the specified file location.
		/// </summary>
		/// <param name="fileLocation">The file location.</param>
		/// <param name="schemaLocation">The location of the schema used for validation.</param>
		/// <param name="validationEventHandler">An event handler that handles fired validation events.</param>
		/// <returns>Whether the document could be validated as conforming to the specified schema.</returns>
		public bool Validate(Uri fileLocation, Uri schemaLocation, ValidationEventHandler validationEventHandler)
		{
			// The shared flag is reset on each call, so one manager must not validate on two
			// threads at once.
			this.validationResult = true;

			XDocument doc = XDocument.Load(fileLocation.LocalPath);

			XmlSchemaSet schemaSet = new XmlSchemaSet();
			// The schema is registered under the default namespace, so it has to declare that
			// target namespace.
			schemaSet.Add(NamespaceManager.defaultNamespace.NamespaceName, schemaLocation.LocalPath);

			doc.Validate(
				schemaSet, 
				validationEventHandler == null ? this.defaultValidationEventHandler : new ValidationEventHandler((o,e) => { this.validationResult = false; validationEventHandler(o,e); }));

			return this.validationResult;
		}

		/// <summary>
		/// Validates the specified file location against the embedded schema, using the default or specified validation event handler.
		/// </summary>
		/// <param name="fileLocation">The file location.</param>
		/// <param name="validationEventHandler">The validation event handler.</param>
		/// <returns>Whether the document could be validated as conforming to the specified schema.</returns>
		private bool ValidateAgainstEmbeddedSchema(Uri fileLocation, ValidationEventHandler validationEventHandler)
		{
			this.validationResult = true;

			XDocument doc = XDocument.Load(fileLocation.LocalPath);

			XmlSchemaSet schemaSet = new XmlSchemaSet();

			var schema = XmlSchema.Read(
							Assembly.GetExecutingAssembly().GetManifestResourceStream(schemaResourceNamespace + "." + mainSchemaName),
							validationEventHandler == null ? this.defaultValidationEventHandler : new ValidationEventHandler((o, e) => { this.validationResult = false; validationEventHandler(o, e); }));

			// Resolves the main schema's includes and imports from resources under the same
			// prefix; it must be set before Compile.
			schemaSet.XmlResolver = new SchemaLocationResolver(schemaResourceNamespace, Assembly.GetExecutingAssembly());
			
			schemaSet.Add(schema);
			schemaSet.Compile();

			doc.Validate(
				schemaSet, 
				validationEventHandler == null ? this.defaultValidationEventHandler : new ValidationEventHandler((o, e) => { this.validationResult = false; validationEventHandler(o, e); }));

			return this.validationResult;
		}
	}
}
