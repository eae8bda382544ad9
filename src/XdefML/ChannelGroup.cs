/*
 * Wraps a ChannelGroup XML element. Name is stored in the Value attribute of a ChannelGroup.Name
 * child. The parameter, description, specification, setting, channel and process collections are
 * built once from the same element by SetupCollectionProperties and cached. Reading an existing
 * element requires that name, but creating a new group does not.
 */
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
	class ChannelGroup : IChannelGroup
	{
		private readonly XElement channelGroupElement;

		private IParameterCollection parameters;

		private ISettingsCollection<ILinkSetting> settings;

		private ISpecificationsCollection specifications;

		private IDescriptionCollection descriptions;

		private IChannelCollection channels;

		private IProcessCollection processes;

		XNamespace xidns = NamespaceManager.xidMLNamespace;
		XNamespace dns = NamespaceManager.defaultNamespace;

        internal ChannelGroup()
        {
            channelGroupElement = new XElement(xidns + "ChannelGroup");
            SetupCollectionProperties();
        }

		internal ChannelGroup(XElement channelGroupElement)
		{
			this.channelGroupElement = channelGroupElement;
			// A missing ChannelGroup.Name child and a missing Value attribute both give null here,
			// so either case throws before any collection is built.
			if (channelGroupElement.GetElementsAttributeValue(dns + "ChannelGroup.Name", "Value") == null)
				throw new MandatoryElementNotSpecifiedException("A channel groups naming constriant must be specified");
			SetupCollectionProperties();
		}

		public string Name
		{
			get
			{
				return channelGroupElement.GetElementsAttributeValue(dns + "ChannelGroup.Name", "Value");
			}
			set
			{
				channelGroupElement.SetElementsAttributeValue(dns + "ChannelGroup.Name", "Value", value);
			}
		}

		public IParameterCollection Parameters
		{
			get
			{
				return parameters;
			}
		}

		public ISettingsCollection<ILinkSetting> Settings
		{
			get
			{
				return settings;
			}
		}

		public ISpecificationsCollection Specifications
		{
			get
			{
				return specifications;
			}
		}

		public IDescriptionCollection Descriptions
		{
			get
			{
				return descriptions;
			}
		}

		public IChannelCollection Channels
		{
			get
			{
				return channels;
			}
		}

		public IProcessCollection Processes
		{
			get
			{
				return processes;
			}
		}

		/// <summary>
		/// Each builder receives the group element, so items added through these collections land
		/// inside this group's XML.
		/// </summary>
		private void SetupCollectionProperties()
		{
			parameters = XdefMLPartBuilder.BuildParameterCollection(channelGroupElement);
			descriptions = XdefMLPartBuilder.BuildDescriptionCollection(channelGroupElement);
			specifications = XdefMLPartBuilder.BuildSpecificationsCollection(channelGroupElement);
			settings = XdefMLPartBuilder.BuildLinkSettingsCollection(channelGroupElement);
			channels = XdefMLPartBuilder.BuildChannelCollection(channelGroupElement);
			processes = XdefMLPartBuilder.BuildProcessesCollection(channelGroupElement);
		}
	}
}
