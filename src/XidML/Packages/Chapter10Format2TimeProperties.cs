using System;
using System.Xml.XPath;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Time properties for format 2; TimeFormat is held at ./DataType/Time/Format_2/TimeFormat.
	/// </summary>
	internal class Chapter10Format2TimeProperties : Chapter10TimePropertiesBase, IChapter10TimeFormat2Properties
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Chapter10Format2TimeProperties"/> class.
		/// </summary>
		internal Chapter10Format2TimeProperties()
			: base()
		{

		}

        /// <summary>
        /// Initializes a new instance of the <see cref="Chapter10Format2TimeProperties"/> class.
        /// </summary>
        /// <param name="xml">The XML.</param>
        internal Chapter10Format2TimeProperties(string xml)
            : base(xml)
        {
        }


		/// <summary>
		/// Initializes a new instance of the <see cref="Chapter10Format2TimeProperties"/> class.
		/// </summary>
		/// <param name="navigator">The navigator.</param>
		internal Chapter10Format2TimeProperties(XPathNavigator navigator)
			: base(navigator)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Chapter10Format2TimeProperties"/> class.
		/// </summary>
		/// <param name="rootXidMLNode">The root xid ML node.</param>
		internal Chapter10Format2TimeProperties(IXidMLNode rootXidMLNode)
			: base(rootXidMLNode)
		{
		}
        #region interface
        /// <summary>
        /// Gets or sets the time format.
        /// </summary>
        /// <value>
        /// The time format.
        /// </value>
        /// <exception cref="XidMLProcessingException">'TimeFormat' element expected</exception>
        public IXVIVEL.Common.DataTypes.Chapter10TimeFormat2 TimeFormat
        {
            get 
            {
				// The parse ignores case, so text written as "NONE" still reads back as the None
				// member.
				return (IXVIVEL.Common.DataTypes.Chapter10TimeFormat2)Enum.Parse(typeof(IXVIVEL.Common.DataTypes.Chapter10TimeFormat2), GetTimeFormat(), true); 
            }
            set
            {
				// The member name is turned into its XML spelling before it is stored.
				SetTimeFormat(value.ToString("g"));
            }
        }
        #endregion

		protected override string GetXmlString()
		{
			return mXidMLDescriptor.GetPackagePartDescriptor().GetPackagePropertiesDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.IRIG106Ch10TimeFormat2).GetDefaultXML();
		}


		/// <summary>
		/// Gets the format number.
		/// </summary>
		/// <value>
		/// The format number.
		/// </value>
		protected override int FormatNumber
		{
			// Picks the Format_2 element in the time format XPath.
			get { return 2; }
		}
	}
}
