/*
 * Treats the Source child of a 1553 message node as the source end, wrapping it in a
 * MILSTD1553Source, and creates that child from the setters when it is missing. Until a Source
 * element exists, getters answer from the information provider's entry for the parent package's
 * message kind, so StoreParentComponent must have run first. A BusController remote terminal is
 * expressed by having no Source element at all. After creating a Source, the proxy hands it the
 * parent and update delegate through DoEndPointHousekeeping and then calls Update on it.
 */
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;

namespace IXVIVEL.XidML.Packages
{
	internal class MILSTD1553SourceProxy : MILSTD1553EndpointProxyBase, IMILSTD1553Source
	{
		#region Constructors
		internal MILSTD1553SourceProxy(IXidMLNode messageNode)
			:base(messageNode)
		{
			
		}
		#endregion

		#region Internal 
		/// <summary>
		/// The setter keeps its own copy so that a Source created later still receives the delegate
		/// in DoEndPointHousekeeping; the getter reads it back from the existing endpoint.
		/// </summary>
		internal virtual Package.SourceUpdateDelegate UpdateDelegate
		{
			get { return ((MILSTD1553Source)mEndpoint).UpdateDelegate; }
			set 
			{
				mUpdateDelegate = value;
				if(mEndpoint != null)
				{
					((MILSTD1553Source)mEndpoint).UpdateDelegate = value;
				}
			}
		}
		#endregion
		#region Private Variables
		internal Package.SourceUpdateDelegate mUpdateDelegate = null;
        #endregion

		#region MILSTD1553EndpointProxyBase Implementation

		/// <summary>
		/// Called on a newly built endpoint, which must be a MILSTD1553Source for the second cast.
		/// </summary>
		internal override void DoEndPointHousekeeping(IMILSTD1553EndPoint destination)
		{
			((MILSTD1553EndPoint)destination).StoreParentComponent(mParentComponent);
			((MILSTD1553Source)destination).UpdateDelegate = mUpdateDelegate;
		}

		#region Remote Terminal
		/// <summary>
		/// With a Source present, a terminal other than BusController is written through and
		/// BusController deletes the Source element. Without one, for example setting RT_1 appends
		/// a Source element holding RemoteTerminal with the helper's string for RT_1 and then
		/// rebuilds the endpoint; BusController appends nothing, so GetEndpoint still finds no
		/// Source.
		/// </summary>
		protected override void SetRemoteTerminal(MILSTD1553RemoteTerminalValues value)
		{
			var checkValue = MILSTD1553RemoteTerminalValueHelper.ConvertRemoteTerminalValueToAString(value);

			if(mEndpoint != null)
			{
				if(value != MILSTD1553RemoteTerminalValues.BusController)
				{
					mEndpoint.RemoteTerminal = value;
				}
				else
				{
					// BusController is represented by having no Source element, so the element is
					// removed instead of being given a value.
					var node = GetMessageNode().SelectSingleNode("./Source");
					if(node != null)
					{
						node.DeleteSelf();
					}
				}
			}
			else
			{
				if(value != MILSTD1553RemoteTerminalValues.BusController)
				{
					var xidMLSource = string.Format(
						"<Source><RemoteTerminal>{0}</RemoteTerminal></Source>",
						MILSTD1553RemoteTerminalValueHelper.ConvertRemoteTerminalValueToAString(value));

					GetMessageNode().AppendXMLTree(xidMLSource);	
				}
				// Re-reads the message node so the Source just appended becomes the endpoint;
				// housekeeping runs before Update so the new object already has its parent and
				// delegate.
				mEndpoint = GetEndpoint(mMessageNode);
				if(mEndpoint != null)
				{
					DoEndPointHousekeeping(mEndpoint);
					((MILSTD1553EndPoint)mEndpoint).Update();
				}
			}		
		}

		protected override MILSTD1553RemoteTerminalValues GetRemoteTerminal()
		{	
			if(mEndpoint != null)
			{
				return mEndpoint.RemoteTerminal;
			}

			// Without a Source, the default comes from the table entry for the parent package's
			// message element.
			return mInformationProvider.GetInformation(mParentComponent).DefaultSourceRemoteTerminalValue;
		}

		protected override bool GetCanChangeRemoteTerminalValue()
		{
			if(mEndpoint != null)
			{
				return mEndpoint.CanChangeRemoteTerminalValue;
			}
			return mInformationProvider.GetInformation(mParentComponent).CanSetSourceRemoteTerminalValue;
		}

		#endregion

		#region SubAddress
		/// <summary>
		/// Without a Source, SubAddress_Any builds a Source holding SubAddress with an Any child,
		/// and any other value builds a SubAddress with an Address child from the helper's string;
		/// the element is appended and the endpoint rebuilt with housekeeping and Update.
		/// </summary>
		protected override void SetSubAddress(MILSTD1553SubAddressValues value)
		{
			if(mEndpoint == null)
			{
				//Create a source with the passed in sub-address
				var xmlSourceValue = "<Source><SubAddress>";

				if(value == MILSTD1553SubAddressValues.SubAddress_Any)
				{
					xmlSourceValue += "<Any/>";
				}
				else
				{
					xmlSourceValue += string.Format("<Address>{0}</Address>",MILSTD1553SubAddressValueHelper.ConvertNumberOfDataWordsEnumeratedValueToAString(value));
				}
				xmlSourceValue += "</SubAddress></Source>";
				GetMessageNode().AppendXMLTree(xmlSourceValue);				
				mEndpoint = GetEndpoint(mMessageNode);
				DoEndPointHousekeeping(mEndpoint);
				((MILSTD1553EndPoint)mEndpoint).Update();
			}
			else
			{
				mEndpoint.SubAddress = value;
			}
		}


		protected override MILSTD1553SubAddressValues GetSubAddress()
		{
			if(mEndpoint != null)
			{
				return mEndpoint.SubAddress;
			}
			return mInformationProvider.GetInformation(mParentComponent).DefaultSourceSubaddressValue;
		}

		protected override bool GetCanChangeSubAddressValue()
		{
			if(mEndpoint != null)
			{
				return mEndpoint.CanChangeSubAddressValue;
			}
			return mInformationProvider.GetInformation(mParentComponent).CanSetSourceSubaddressValue;
		}

		#endregion

		/// <summary>
		/// The messageNode argument is not read; the Source child is found through GetSourceNode
		/// from the stored message node.
		/// </summary>
		protected override IMILSTD1553EndPoint GetEndpoint(IXidMLNode messageNode)
		{
			IMILSTD1553EndPoint endpoint = null;
			var sourceNode = GetSourceNode();
			if(sourceNode != null)
			{
				endpoint = new MILSTD1553Source(sourceNode);
			}

			return endpoint;
		}

		#endregion


		#region Xml Node Navigation
		/// <summary>
		/// Returns null when there is no message node or it has no Source child.
		/// </summary>
		protected IXidMLNode GetSourceNode()
		{
			var messageNode = GetMessageNode();
			if(messageNode != null)
			{
				return messageNode.SelectSingleNode("./Source");
			}

			return null;
		}
		#endregion
	}
}
