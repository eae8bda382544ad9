/*
 * Wraps two XML-backed parts of a package: a "Properties" element and a "Source" element.
 * DARv3PackageProperties reads and writes DataSourceID through DARv3PackagePropertiesHelper on its
 * own root node. Each write calls Update, which, once a parent component has been stored, swaps
 * the parent's "./Properties" child for this object's root node and then calls the parent's
 * Update. DARv3PackageSource is a PacketLocation built from the descriptor's default XML, from a
 * markup string, or from a navigator on a "Source" element. Its Update does nothing itself and
 * only forwards to whatever UpdateDelegate the owning package assigned.
 */
namespace IXVIVEL.XidML
{
    using IXVIVEL.Common.DataTypes;
    using IXVIVEL.XidML.Common;
    using IXVIVEL.XidML.Packages;
    using System;
    using System.Xml.XPath;

    internal class DARv3PackageProperties : XidMLObject, IDARv3PackageProperties, IPackageProperties
	{
		internal DARv3PackageProperties()
		{
		}

		internal DARv3PackageProperties(string xml)
		{
			this.InitialiseWithXML(xml);
		}

        /// <summary>
        /// A null navigator throws ArgumentNullException; otherwise the object is initialised from
        /// the navigator with "Properties" as the element name.
        /// </summary>
        internal DARv3PackageProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            this.InitialiseWithNavigator(navigator, "Properties");
        }

        internal DARv3PackageProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            // The as-cast needs a concrete XidMLNode; any other IXidMLNode gives null here and the
            // RootNavigator read throws NullReferenceException.
            XPathNavigator xn = (rootXidMLNode as XidMLNode).RootNavigator;
            this.InitialiseWithNavigator(xn, "Properties");
        }

		public string DataSourceID
		{
			get
			{
				return this.GetDataSourceID();
			}
			set
			{
				this.SetDataSourceID(value);
			}
		}

		#region Internals
        /// <summary>
        /// Without a stored parent component this is a no-op, so DataSourceID edits on a detached
        /// object stay in its own XML.
        /// </summary>
        internal void Update()
        {
            if (this.GetParentComponent() != null)
            {
                this.UpdateComponentNavigator(this.GetParentComponent());
            }
        }

        /// <summary>
        /// Copies this object's current root node over the parent's "./Properties" child, then
        /// calls the parent's Update so the change keeps moving upward. A parent without a
        /// Properties child gives XidMLProcessingException carrying the XPath.
        /// </summary>
        protected virtual void UpdateComponentNavigator(IFtiComponent component)
        {
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }
            else
            {
                IXidMLNode mine = this.GetRootXidMLNode();
                IXidMLNode theirs = component.GetRootXidMLNode();

                string xpath = "./" + "Properties";
                IXidMLNode theirProperties = theirs.SelectSingleNode(xpath);
                if (theirProperties != null)
                {
                    theirProperties.ReplaceSelf(mine);
                    (component as FtiComponent).Update();
                }
                else
                {
                    throw new XidMLProcessingException(xpath);
                }
            }
        }
		#endregion

        #region Privates

        #region Accessors
        /// <summary>
        /// The helper writes into this object's own node first, and Update then carries that
        /// already-changed node to the parent, so the two steps must stay in this order.
        /// </summary>
        private void SetDataSourceID(string value)
        {
            DARv3PackagePropertiesHelper.SetDataSourceID(this.GetRootXidMLNode(), value);
            this.Update();
        }

        private string GetDataSourceID()
        {
            return DARv3PackagePropertiesHelper.GetDataSourceID(this.GetRootXidMLNode());
        }
        #endregion
        #endregion
	}

    internal class DARv3PackageSource : PacketLocation, IDARv3PackageSource, IPacketLocation, IPackageSource
    {
        #region Data Members
        /// <summary>
        /// Assigned by the owning package's housekeeping; while it is null, Update does nothing.
        /// </summary>
        internal Package.SourceUpdateDelegate mSourceUpdateDelegate = null;
        #endregion

        #region Constructors
        internal DARv3PackageSource()
            : base()
        {
            // A new source's default XML always comes from the IENAEthernetUDPBasic source descriptor.
            PackageTypes mPackageType = PackageTypes.IENAEthernetUDPBasic;

            // New packages will start off with no connections  
            string defaultXML = XidMLObject.mXidMLDescriptor.GetPackagePartDescriptor().GetPackageSourceDescriptor(mPackageType).GetDefaultXML();
            InitialiseWithXML(defaultXML);
        }

        internal DARv3PackageSource(string xml)
        {
            InitialiseWithXML(xml);
        }

        internal DARv3PackageSource(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            // The navigator's state is saved here and restored by ResetState only after its
            // OuterXml has been read; the name check in between throws before that restore.
            IXVIVEL.XML.XMLNavigatorHelper xNavigator = new IXVIVEL.XML.XMLNavigatorHelper();
            xNavigator.SaveState(navigator);

            // The comparison is ordinal and case-sensitive, so the navigator must sit on an
            // element named exactly "Source", not on its parent or on the document root.
            if (navigator.Name != "Source")
            {
                throw new XidMLProcessingException(
                    String.Format(System.Globalization.CultureInfo.InstalledUICulture, "Not a 'Source' element"));
            }

            // Only the element's markup string is handed on, so the object initialises from that
            // text and not from the caller's navigator.
            InitialiseWithXML(navigator.OuterXml);

            xNavigator.ResetState(navigator);
        }

        internal DARv3PackageSource(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            XPathNavigator rootNavigator = (rootXidMLNode as XidMLNode).RootNavigator;

            IXVIVEL.XML.XMLNavigatorHelper xNavigator = new IXVIVEL.XML.XMLNavigatorHelper();
            xNavigator.SaveState(rootNavigator);

            if (rootNavigator.Name != "Source")
            {
                throw new XidMLProcessingException(
                    String.Format(System.Globalization.CultureInfo.InstalledUICulture, "Not a 'source' element"));
            }

            InitialiseWithXML(rootNavigator.OuterXml);

            xNavigator.ResetState(rootNavigator);
        }
        #endregion

        #region Internals
        internal Package.SourceUpdateDelegate UpdateDelegate
        {
            get
            {
                return mSourceUpdateDelegate;
            }
            set
            {
                mSourceUpdateDelegate = value;
            }
        }

        /// <summary>
        /// Edits are reported to the owning package through the delegate, passing this source as
        /// the argument.
        /// </summary>
        internal override void Update()
        {
            if (UpdateDelegate != null)
            {
                UpdateDelegate(this);
            }
        }
        #endregion
    }
}
