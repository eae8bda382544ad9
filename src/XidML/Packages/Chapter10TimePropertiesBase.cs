using System;
using System.Linq;
using System.Xml.XPath;
using System.Globalization;


namespace IXVIVEL.XidML.Packages
{
    /// <summary>
    /// Shared channel, UDP and time format handling for Chapter 10 time properties; subclasses
    /// choose the template and the Format_N number.
    /// </summary>
    internal abstract class Chapter10TimePropertiesBase : XidMLObject, IChapter10Properties
    {
        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="Chapter10TimePropertiesBase"/> class.
        /// </summary>
        internal Chapter10TimePropertiesBase()
        {
            // GetXmlString is virtual and is called here before the derived constructor body runs,
            // so overrides must not rely on derived fields.
            var xml = GetXmlString();
            InitialiseWithXML(xml);

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Chapter10TimePropertiesBase"/> class.
        /// </summary>
        /// <param name="xml">The XML.</param>
        internal Chapter10TimePropertiesBase(string xml)
        {
            InitialiseWithXML(xml);
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="Chapter10TimePropertiesBase"/> class.
        /// </summary>
        /// <param name="navigator">XPathNavigator object at root of XML tree</param>
        internal Chapter10TimePropertiesBase(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            // Positions the object on the Properties element below the given navigator.
            InitialiseWithNavigator(navigator, "Properties");

        }//END CONSTRUCTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="Chapter10TimePropertiesBase"/> class.
        /// </summary>
        /// <param name="rootXidMLNode">XidMLNode object at root of XML tree</param>
        internal Chapter10TimePropertiesBase(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }
            //get rootnavigator from xidml node
            var navigator = ((XidMLNode)rootXidMLNode).RootNavigator;
            InitialiseWithNavigator(navigator, "Properties");

        }//END CONSTRUCTOR



        #endregion

        #region Abstract Methods

        /// <summary>
        /// Function in derived class of their appropriate template XML descriptor text.
        /// </summary>
        /// <returns>
        /// string value of XML descriptor
        /// </returns>
        protected abstract string GetXmlString();

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the channel ID.
        /// </summary>
        /// <value>
        /// The channel ID.
        /// </value>
        public string ChannelID
        {
            get { return GetChannelID(); }
            set { SetChannelID(value); }
        }

        /// <summary>
        /// Gets or sets the UDP header trasfer format.
        /// </summary>
        /// <value>
        /// The UDP header trasfer format.
        /// </value>
        public int UDPHeaderTrasferFormat
        {
            get { return GetUDPHeaderTrasferFormat(); }
            set { SetUDPHeaderTrasferFormat(value); }
        }
        /// <summary>
        /// Updates this instance.
        /// </summary>
        internal void Update()
        {
            // Objects with no parent keep their edits only in their own XML; nothing is copied
            // back.
            if (GetParentComponent() != null)
            {
                UpdateComponentNavigator(GetParentComponent());
            }
        }

        /// <summary>
        /// Updates the component navigator.
        /// </summary>
        /// <param name="component">The component.</param>
        protected void UpdateComponentNavigator(IFtiComponent component)
        {
            // Copies this object's Properties node over the parent's Properties node, then
            // refreshes the parent so it sees the change.
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }

            //navigator at root of packetChapter10_TimeFormat1.Properties
            IXidMLNode propsNode = this.GetRootXidMLNode();
            //navigator at root of packet
            IXidMLNode packetNode = component.GetRootXidMLNode();
            //get the instance of the current time packet's properties

			IXidMLNode node;
			var searchString = "./Properties";
			node = packetNode.SelectSingleNode(searchString);
			if (node != null)
			{
				// The parent's node is replaced by this object's node, so later edits must go
				// through Update again to reach the parent.
				node.ReplaceSelf(propsNode);
				//now need to reflect the changes in the parent component
				((FtiComponent)component).Update();
			}
			else
			{
				// A parent with no Properties child cannot take the edit, so this throws rather
				// than losing it silently.
				throw new XidMLProcessingException(searchString);
			}
		}

		#endregion

		#region UDPHeaderTransferFormat

		/// <summary>
		/// Sets the UDP header transfer format.
		/// </summary>
		/// <param name="value">The value.</param>
		private void SetUDPHeaderTrasferFormat(int value)
        {
            Chapter10PackagePropertiesHelper.SetUDPHeaderTransferFormat(GetRootXidMLNode(), value);

            // The write goes to this object's own XML first and only reaches the parent package
            // through Update.
            Update();


        }

        /// <summary>
        /// Gets the UDP header trasfer format.
        /// </summary>
        /// <returns></returns>
        private int GetUDPHeaderTrasferFormat()
        {
            return Chapter10PackagePropertiesHelper.GetUDPHeaderTransferFormat(GetRootXidMLNode());
        }

		#endregion

		#region Channel ID
		/// <summary>
		/// Sets the channel ID.
		/// </summary>
		/// <param name="value">The value.</param>
		private void SetChannelID(string value)
        {
            Chapter10PackagePropertiesHelper.SetChannelID(GetRootXidMLNode(), value);

            Update();
        }

        /// <summary>
        /// Gets the channel ID.
        /// </summary>
        /// <returns></returns>
        private string GetChannelID()
        {
            return Chapter10PackagePropertiesHelper.GetChannelID(GetRootXidMLNode());
        }
        #endregion
        #region Time Format

        /// <summary>
        /// Gets the time format.
        /// </summary>
        /// <returns></returns>
        protected string GetTimeFormat()
		{
			// For example, with FormatNumber 1 the path is ./DataType/Time/Format_1/TimeFormat.
			return FormatStringToMatchEnum(GetRootXidMLNode().SelectNodeValue(String.Format("./DataType/Time/Format_{0}/TimeFormat", FormatNumber)));

		}

		/// <summary>
		/// Formats the string to match enum.
		/// </summary>
		/// <param name="timeString">The time string.</param>
		/// <returns></returns>
		private string FormatStringToMatchEnum(string timeString)
		{
			// Maps the XML text to an enum member name; for example "Real-Time Clock" becomes
			// RealTimeClock.
			if (timeString == "Real-Time Clock")
			{
				return "RealTimeClock";
			}
			else if (timeString == "UTC time from GPS")
			{
				return "UtcTimeFromGps";
			}
			else if (timeString == "Native GPS Time")
			{
				return "NativeGpsTime";
			}
			else
			{
                // Any other value only has '-' turned into '_' so it can parse as an enum name.
                timeString = timeString.Replace('-', '_');
                return timeString;
			}
		}
        /// <summary>
        /// Converts enum to string to match XML element
        /// </summary>
        /// <param name="timeValue"></param>
        /// <returns></returns>
		private string FormatEnumToMatchString(string timeValue)
		{
			// Reverse of FormatStringToMatchEnum, except "None" is written as "NONE", which reads
			// back only through a case-insensitive parse.
			if (timeValue == "RealTimeClock")
			{
				return "Real-Time Clock";
			}
			else if (timeValue == "UtcTimeFromGps")
			{
				return "UTC time from GPS";
			}
			else if (timeValue == "NativeGpsTime")
			{
				return "Native GPS Time";
			}
			else if (timeValue == "None")
			{
				return "NONE";
			}
			else
			{
				// For other names '_' becomes '-'; for example A_B is stored as A-B.
				timeValue = timeValue.Replace('_', '-');
				return timeValue;
			}
		}

		/// <summary>
		/// Sets the time format.
		/// </summary>
		/// <param name="value">The value.</param>
		protected void SetTimeFormat(string value)
		{
			var timeFormat = GetRootXidMLNode().SelectSingleNode(String.Format("./DataType/Time/Format_{0}/TimeFormat", FormatNumber));
			if (timeFormat != null)
			{
				timeFormat.Value = FormatEnumToMatchString(value);
				// The parent is updated only after the value is written, so it never receives a
				// half-made edit.
				Update();
			}
			else
			{
				// A missing TimeFormat element throws instead of being created.
				throw new XidMLProcessingException(
								String.Format(CultureInfo.InvariantCulture, "'TimeFormat' element expected"));
			}
		}

        /// <summary>
        /// Gets the format number.
        /// </summary>
        /// <value>
        /// The format number.
        /// </value>
        protected abstract int FormatNumber
        {
            get;
        }

		#endregion
	}
}
