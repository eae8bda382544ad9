using System;
using System.Xml.XPath;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Time properties for format 1; TimeFormat is held at ./DataType/Time/Format_1/TimeFormat.
	/// </summary>
	internal class Chapter10Format1TimeProperties : Chapter10TimePropertiesBase, IChapter10TimeFormat1Properties
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Chapter10Format1TimeProperties"/> class.
		/// </summary>
		internal Chapter10Format1TimeProperties()
			: base()
		{  
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Chapter10Format1TimeProperties"/> class.
        /// </summary>
        /// <param name="xml">The XML.</param>
        internal Chapter10Format1TimeProperties(string xml)
            : base(xml)
        {
        }


		/// <summary>
		/// Initializes a new instance of the <see cref="Chapter10Format1TimeProperties"/> class.
		/// </summary>
		/// <param name="navigator">The navigator.</param>
		internal Chapter10Format1TimeProperties(XPathNavigator navigator)
			: base(navigator)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Chapter10Format1TimeProperties"/> class.
		/// </summary>
		/// <param name="rootXidMLNode">The root xid ML node.</param>
		internal Chapter10Format1TimeProperties(IXidMLNode rootXidMLNode)
			: base(rootXidMLNode)
		{
		}

		/// <summary>
		/// Function in derived class of their appropriate template XML descriptor text.
		/// </summary>
		/// <returns>
		/// string value of XML descriptor
		/// </returns>
		protected override string GetXmlString()
		{
			return mXidMLDescriptor.GetPackagePartDescriptor().GetPackagePropertiesDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.IRIG106Ch10TimeFormat1).GetDefaultXML();
		}


		/// <summary>
		/// Gets the format number.
		/// </summary>
		/// <value>
		/// The format number.
		/// </value>
		protected override int FormatNumber
		{
			// Picks the Format_1 element in the time format XPath.
			get { return 1; }
		}


        #region interface
        /// <summary>
        /// Gets or sets the time format.
        /// </summary>
        /// <value>
        /// The time format.
        /// </value>
        /// <exception cref="XidMLProcessingException">'TimeFormat' element expected</exception>
        public IXVIVEL.Common.DataTypes.Chapter10TimeFormat1 TimeFormat
        {
            get 
            {
				// The parse is case-sensitive, so a stored "NONE" or any text with no exact member
				// name throws.
				return (IXVIVEL.Common.DataTypes.Chapter10TimeFormat1)Enum.Parse(typeof(IXVIVEL.Common.DataTypes.Chapter10TimeFormat1), GetTimeFormat()); 
            }
            set
            {
				// "g" gives the member name, which FormatEnumToMatchString then turns into the XML
				// spelling.
				SetTimeFormat(value.ToString("g"));
            }
        }
        #endregion
	}
}
