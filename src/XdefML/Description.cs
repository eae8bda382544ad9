/*
 * Wraps one Description element whose Language attribute holds the language id and whose text
 * content is the description itself.
 */
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
	class Description : IDescription
	{
		private readonly XElement descriptionElement;
		XNamespace dns = NamespaceManager.defaultNamespace;

		internal const string defaultLanguage = "en";

		internal Description(string languageId, string content)
		{
			descriptionElement = new XElement(dns + "Description");
			LanguageId = languageId;
			// Null or empty content leaves the element without text.
			if (!string.IsNullOrEmpty(content))
				this.Content = content;
		}

        internal Description()
            : this(null, string.Empty) { }

		internal Description(XElement descriptionElement)
		{
			this.descriptionElement = descriptionElement;
		}

		/// <summary>
		/// Lets a plain string stand for an English ("en") description.
		/// </summary>
		public static implicit operator Description(string description)
		{
			return new Description(defaultLanguage, description);
		}

		public string LanguageId
		{
			get { return descriptionElement.GetAttributeValue("Language"); }
			set { descriptionElement.SetAttributeValue("Language", value); }
		}

		public string Content
		{
			get { return descriptionElement.Value; }
			// Setting XElement.Value replaces all existing content with the single text.
			set { descriptionElement.Value = value; }
		}
	}
}
