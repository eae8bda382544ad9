/*
 * Presents one end of a MIL-STD-1553 message node as an IMILSTD1553EndPoint, forwarding reads to a
 * concrete endpoint object when one exists and falling back to fixed answers when it does not. The
 * constructor asks the subclass, through GetEndpoint, for that endpoint, which stays null while
 * the XML holds no child for this end; subclass setters create it later. StoreParentComponent
 * records the owning package, which subclass fallbacks and DoEndPointHousekeeping read. The
 * sub-address map and cycle number objects are not reachable through the proxy; only their
 * presence flags are forwarded.
 */
using System;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML.Packages
{
	internal abstract class MILSTD1553EndpointProxyBase : IMILSTD1553EndPoint
	{
		#region Constructors
		internal MILSTD1553EndpointProxyBase(IXidMLNode messageNode)
		{
			if(messageNode == null)
			{
				throw new System.ArgumentNullException("messageNode");
			}
			
			// Must be set before GetEndpoint runs, because subclass implementations reach the
			// message node through GetMessageNode during this constructor call.
			mMessageNode = messageNode;

			// GetEndpoint is a virtual call from the base constructor, so the subclass constructor
			// body has not run yet when it executes.
			mEndpoint = GetEndpoint(messageNode);
		}
		#endregion

		#region IMILSTD1553EndPoint Implementation
		public MILSTD1553RemoteTerminalValues RemoteTerminal
		{
			get { return GetRemoteTerminal(); }
			set { SetRemoteTerminal(value); }
		}

		public bool HasValueRemoteTerminal
		{
			get { return GetHasValueRemoteTerminal(); }
		}


		public virtual bool CanChangeRemoteTerminalValue
		{
			get { return GetCanChangeRemoteTerminalValue(); }
		}


		public MILSTD1553SubAddressValues SubAddress
		{
			get { return GetSubAddress(); }
			set { SetSubAddress(value);}
		}

		public bool HasValueSubAddress
		{
			get { return GetHasValueSubAddress(); }
		}

		public ISubAddressMap SubAddressMap
		{
			get { throw new NotSupportedException(); }
		}

		public ISubAddressMap AddSubAddressMap()
		{
			throw new NotSupportedException();
		}

		public bool HasValueSubAddressMap
		{
			get { return GetHasValueSubAddressMap(); }
		}

		public virtual bool CanChangeSubAddressValue
		{
			get { return GetCanChangeSubAddressValue(); }
		}

		public ICycleNumber CycleNumber
		{
			get { throw new NotSupportedException(); }
		}

		public ICycleNumber AddCycleNumber()
		{
			throw new NotSupportedException();
		}

		public bool HasValueCycleNumber
		{
			get { return GetHasValueCycleNumber(); }
		}
        #endregion

		#region Internal Methods

		/// <summary>
		/// The as-cast leaves mParentComponent null for a component that is not an
		/// IMILSTD1553Package. When an endpoint already exists it also receives the component, and
		/// it is expected to be a MILSTD1553EndPoint for that cast.
		/// </summary>
		internal void StoreParentComponent(IFtiComponent component)
		{
			if (component == null)
			{
				throw new ArgumentNullException("component");
			}
			mParentComponent = component as IMILSTD1553Package;
			if(mEndpoint != null)
			{
				((MILSTD1553EndPoint)mEndpoint).StoreParentComponent(component);
			}
		}

		/// <summary>
		/// Subclasses copy the proxy's stored state (parent, delegates) onto a freshly built
		/// endpoint; MILSTD1553SourceProxy calls it right after creating one and before calling
		/// Update on it.
		/// </summary>
		internal abstract void DoEndPointHousekeeping(IMILSTD1553EndPoint destination);
		#endregion

		#region Child Class Implementations

		/// <summary>
		/// Returns the concrete endpoint for this end of the message, or null when the XML has no
		/// element for it.
		/// </summary>
		protected abstract IMILSTD1553EndPoint GetEndpoint(IXidMLNode messageNode);

		#region Remote Terminal

		protected abstract void SetRemoteTerminal(MILSTD1553RemoteTerminalValues value);		
		
		/// <summary>
		/// Base fallback when no endpoint exists; subclasses override it to take a default from the
		/// message kind instead.
		/// </summary>
		virtual protected MILSTD1553RemoteTerminalValues GetRemoteTerminal()
		{
			if(mEndpoint != null)
			{
				return mEndpoint.RemoteTerminal;
			}
			return MILSTD1553RemoteTerminalValues.BusController;
		}

		/// <summary>
		/// Each HasValue check in this class reports false without an endpoint, since no XML
		/// element exists to hold a value.
		/// </summary>
		protected bool GetHasValueRemoteTerminal()
		{
			if(mEndpoint != null)
			{
				return mEndpoint.HasValueRemoteTerminal;
			}
			return false;
		}

		protected abstract bool GetCanChangeRemoteTerminalValue();

		#endregion

		#region SubAddress
		protected abstract void SetSubAddress(MILSTD1553SubAddressValues value);
		
		/// <summary>
		/// Base fallback of SubAddress_Any when no endpoint exists; overridable like
		/// GetRemoteTerminal.
		/// </summary>
		virtual protected MILSTD1553SubAddressValues GetSubAddress()
		{
			if (mEndpoint != null)
			{
				return mEndpoint.SubAddress;
			}
			return MILSTD1553SubAddressValues.SubAddress_Any;
		}

		protected bool GetHasValueSubAddress()
		{
			if(mEndpoint != null)
			{
				return mEndpoint.HasValueSubAddress;
			}
			return false;
		}

		protected abstract bool GetCanChangeSubAddressValue();
		#endregion
		#region Cycle Number

		protected bool GetHasValueCycleNumber()
		{
			if(mEndpoint != null)
			{
				return mEndpoint.HasValueCycleNumber;
			}
			return false;
		}
		#endregion

		#region Sub Address Map

		private bool GetHasValueSubAddressMap()
		{
			if(mEndpoint != null)
			{
				return mEndpoint.HasValueSubAddressMap;
			}
			return false;
		}

		#endregion

		#endregion
		#region Variables
		protected IMILSTD1553Package mParentComponent;
		protected IXidMLNode mMessageNode;
		#endregion

		#region Package Level Informaion
		protected IXidMLNode GetMessageNode()
		{
			return mMessageNode;
		}

		/// <summary>
		/// Static, so one lookup table is built when the type is first used and shared by every
		/// proxy instance.
		/// </summary>
		protected static MILSTD1553MessageInformationProvider mInformationProvider = new MILSTD1553MessageInformationProvider();
		/// <summary>
		/// Null until the message node holds an element for this end; subclass setters assign it
		/// once they create that element.
		/// </summary>
		protected IMILSTD1553EndPoint mEndpoint;

		#endregion

	}
	
}
