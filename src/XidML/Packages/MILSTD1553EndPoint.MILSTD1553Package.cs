using System;
using System.Globalization;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Base for the bus endpoints a package can be sent to. Every accessor reads or writes child
	/// elements of this object's root XML node, so the XML is the only state.
	/// </summary>
	internal abstract class MILSTD1553EndPoint : XidMLObject, IPackageDestination
	{
		#region IPackageDestination Members

        /// <summary>
        /// Called at the end of each setter so that derived types can react to the change; it runs
        /// after the XML has been edited.
        /// </summary>
        internal abstract void Update();

		/// <summary>
        /// Gets or sets a MIL-STD-1553 Remote Terminal.

        ///	XPath: RemoteTerminal
		/// </summary>
        public MILSTD1553RemoteTerminalValues RemoteTerminal
		{
            get { return GetRemoteTerminal(); }
            set { SetRemoteTerminal(value); }
		}

		/// <summary>
		/// Indicates whether a 'RemoteTerminal' has a value.
		/// This property will return false if the implementing class cannot have a value for 'RemoteTerminal'.
		/// </summary>
        public bool HasValueRemoteTerminal
		{
			get
			{
				return GetHasValueRemoteTerminal();
			}
		}

        /// <summary>
		/// Specifies whether the 'RemoteTerminal' property can change its value.
		/// </summary>
		public virtual bool CanChangeRemoteTerminalValue
		{
			// Derived endpoints may override this to lock the remote terminal. The setter itself
			// does not check it, so callers must.
			get { return true; }
		}

        /// <summary>
        /// Gets or sets a MIL-STD-1553 SubAddress.

        ///	XPath: SubAddress
        /// </summary>
		public MILSTD1553SubAddressValues SubAddress
		{
			get { return GetSubAddress(); }
			set { SetSubAddress(value); }
		}
        
		/// <summary>
		///	Indicates whether a 'SubAddress' has a value.
		///This property will return false if the implementing class cannot have a value for 'SubAddress'.
		/// </summary>
		public bool HasValueSubAddress
		{
			get
			{
				return GetHasValueSubAddress();
			}
		}

		/// <summary>
		/// Specifies whether the 'SubAddress' property can change its value.
		/// </summary>
		public virtual bool CanChangeSubAddressValue
		{
			// As with the remote terminal, the setter does not read this flag; derived types
			// override it to report a fixed sub-address.
			get { return true; }
		}

		/// <summary>
		/// Indicates whether a 'SubAddressMap' has a value.
		/// This property will return false if the implementing class cannot have a value for 'SubAddressMap'.
		/// </summary>
		public bool HasValueSubAddressMap
		{
			get
			{
				return GetHasValueSubAddressMap();
			}
		}

		/// <summary>
		/// Gets the 'SubAddressMap', or null when there is none.

		///	XPath: SubAddressMap
		/// </summary>
		public ISubAddressMap SubAddressMap
		{
			get { return GetSubAddressMap(); }
		}

		/// <summary>
		/// Appends a 'SubAddressMap' holding Any when there is none, and returns the map.
		/// </summary>
		public ISubAddressMap AddSubAddressMap()
		{
			if (!GetHasValueSubAddressMap())
			{
				GetRootXidMLNode().AppendChild(new IXVIVEL.XidML.SubAddressMap().GetRootXidMLNode());
				Update();
			}
			return GetSubAddressMap();
		}

		/// <summary>
		/// Gets the 'CycleNumber', or null when there is none.

		///	XPath: CycleNumber
		/// </summary>
		public ICycleNumber CycleNumber
		{
			get { return GetCycleNumber(); }
		}

		/// <summary>
		/// Appends a 'CycleNumber' holding Any when there is none, and returns it.
		/// </summary>
		public ICycleNumber AddCycleNumber()
		{
			if (!GetHasValueCycleNumber())
			{
				GetRootXidMLNode().AppendChild(new Streams.CycleNumber().GetRootXidMLNode());
				Update();
			}
			return GetCycleNumber();
		}

		/// <summary>
		/// Indicates whether a 'CycleNumber' has a value.
		/// This property will return false if the implementing class cannot have a value for 'CycleNumber'.
		/// </summary>
		public bool HasValueCycleNumber
		{
			get
			{
				return GetHasValueCycleNumber();
			}
		}

		#endregion

		#region Private Functions for IPackageDestination
		/// <summary>
		/// An absent RemoteTerminal element reads as RT1 rather than as "no value".
		/// HasValueRemoteTerminal is the way to tell the two apart.
		/// </summary>
		protected virtual MILSTD1553RemoteTerminalValues GetRemoteTerminal()
		{
            IXidMLNode remoteTerminalNode = GetNodeAtXPath("./RemoteTerminal");
            if (remoteTerminalNode == null)
            {
                // This default is never written back, so reading a fresh endpoint leaves the XML
                // unchanged.
                return MILSTD1553RemoteTerminalValues.RT_1;
            }
            else if (string.IsNullOrEmpty(remoteTerminalNode.Value))
            {
				// An element that is present but empty is treated as malformed input, not as the
				// default.
				throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Value expected for 'RemoteTerminal'"));
			}
			return MILSTD1553RemoteTerminalValueHelper.ConvertRemoteTerminalStringValueToEnumeratedValue(remoteTerminalNode.Value);
		}

		/// <summary>
		/// Setting NA removes the element and does not store a value. If there is no element, NA
		/// writes nothing at all.
		/// </summary>
		protected virtual void SetRemoteTerminal(MILSTD1553RemoteTerminalValues value)
		{
			string xvalue = MILSTD1553RemoteTerminalValueHelper.ConvertRemoteTerminalValueToAString(value);
            IXidMLNode RemoteTerminalNode = GetRemoteTerminalNode();

            if (RemoteTerminalNode == null)
			{
                if (value != MILSTD1553RemoteTerminalValues.NotApplicable)
                {
                    GetRootXidMLNode().AppendChild("RemoteTerminal", xvalue);
                }
            }
            else
            {
                if (value != MILSTD1553RemoteTerminalValues.NotApplicable)
				{
					RemoteTerminalNode.Value = xvalue;
				}
				else
				{
					RemoteTerminalNode.DeleteSelf();
				}
            }

            // Update runs even when nothing changed, for example when NA is set and no element
            // exists.
            Update();
		}

        private IXidMLNode GetRemoteTerminalNode()
		{
			return GetNodeAtXPath("./RemoteTerminal");
		}

        /// <summary>
        /// SubAddress holds exactly one child, either Address with a value or Any. This keeps the
        /// first child and swaps its kind when the new value needs the other element.
        /// </summary>
        protected void SetSubAddress(MILSTD1553SubAddressValues value)
		{
			string xvalue = MILSTD1553SubAddressValueHelper.ConvertNumberOfDataWordsEnumeratedValueToAString(value);
            IXidMLNode subAddressNode = GetSubAddressNode();

            if (subAddressNode == null)
            {
                // The SubAddress parent is created first so that both branches below can append
                // into it.
                subAddressNode = GetRootXidMLNode().AppendChild("SubAddress");
            }

			// Only the first child is looked at. Any further children are left in place.
			IXidMLNode subAddressChildNode = subAddressNode.SelectSingleNode("./*[1]");
			if (subAddressChildNode != null)
            {
                if (subAddressChildNode.NodeName.Equals("Address"))
                {
                    if (value != MILSTD1553SubAddressValues.SubAddress_Any)
                    {
                        subAddressChildNode.Value = xvalue;
                    }
                    else
                    {
                        subAddressChildNode.DeleteSelf();
                        // Any is written as an empty element. GetSubAddress does not need a value
                        // on it.
                        subAddressNode.AppendChild("Any");
                    }
                }
                else
                {
                    if (value == MILSTD1553SubAddressValues.SubAddress_Any)
                    {
                        // If the first child is not Address, it is taken to be Any and is given
                        // the converted string as its text.
                        subAddressChildNode.Value = xvalue;
                    }
                    else
                    {
                        subAddressChildNode.DeleteSelf();
                        subAddressNode.AppendChild("Address", xvalue);
                    }
                }
            }
            else
            {
                if (value != MILSTD1553SubAddressValues.SubAddress_Any)
                {
                    subAddressNode.AppendChild("Address", xvalue);
                }
                else
                {
                    subAddressNode.AppendChild("Any");
                }
            }

            Update();
		}

		/// <summary>
		/// A missing SubAddress, or an empty one, reads as Any. An Address element that is present
		/// must hold text.
		/// </summary>
		protected MILSTD1553SubAddressValues GetSubAddress()
		{
            IXidMLNode AddressNode = GetNodeAtXPath("./SubAddress/Address");
            if (AddressNode == null)
            {
                IXidMLNode AnyNode = GetNodeAtXPath("./SubAddress/Any");
                if (AnyNode != null)
                {
                    // If Any carries text, that text is converted. An empty Any goes through the
                    // same converter.
                    return MILSTD1553SubAddressValueHelper.ConvertNumberOfDataWordsStringValueToEnumeratedValue(AnyNode.Value);
                }

                return MILSTD1553SubAddressValues.SubAddress_Any;
            }
            if (string.IsNullOrEmpty(AddressNode.Value))
            {
                // The message names ModeCode even though the element being checked is
                // SubAddress/Address.
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Value expected for 'ModeCode'"));
            }
            return MILSTD1553SubAddressValueHelper.ConvertNumberOfDataWordsStringValueToEnumeratedValue(AddressNode.Value);
		}

		private IXidMLNode GetSubAddressNode()
		{
			return GetNodeAtXPath("./SubAddress");
		}

		private bool GetHasValueSubAddress()
		{
			return NodeExists("./SubAddress");
		}

		protected bool GetHasValueRemoteTerminal()
		{
			return NodeExists("./RemoteTerminal");
		}

		protected bool GetHasValueCycleNumber()
		{
			return NodeExists("./CycleNumber");
		}

		private bool GetHasValueSubAddressMap()
		{
			return NodeExists("./SubAddressMap");
		}

		private ISubAddressMap GetSubAddressMap()
		{
			IXidMLNode subAddressMapNode = GetNodeAtXPath("./SubAddressMap");
			if (subAddressMapNode == null)
			{
				return null;
			}
			return new IXVIVEL.XidML.SubAddressMap(subAddressMapNode);
		}

		private ICycleNumber GetCycleNumber()
		{
			IXidMLNode cycleNumberNode = GetNodeAtXPath("./CycleNumber");
			if (cycleNumberNode == null)
			{
				return null;
			}
			return new Streams.CycleNumber(cycleNumberNode);
		}
		#endregion
	}
}
