using System;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Common;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// XidMLObject.
    /// </summary>
    internal class FACSyncWordComplementStrategy : XidMLObject
      , IFACSyncWordComplementStrategy
    {
        /// <summary>
        /// This is set only through StoreParentSyncWordComplement; while it is null, Update does
        /// nothing.
        /// </summary>
        private ISyncWordComplement ParentSyncWordComplement = null;

        #region Constructors and Destructor
        /// <summary>
        /// Internal constructor used when we want to create a new XidMLObject object.
        /// </summary>
        internal FACSyncWordComplementStrategy()
        {
            string xml = "<FAC/>";
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Internal constructor used by the derived XidMLObject classes.
        /// </summary>
        /// <param name="XML"></param>
        internal FACSyncWordComplementStrategy(string XML)
        {
            InitialiseWithXML(XML);
        }

        /// <summary>
        /// Internal constructor used when we want to create a new XidMLObject object.
        /// </summary>
        internal FACSyncWordComplementStrategy(
          System.Xml.XPath.XPathNavigator navigator)
        {
            InitialiseWithNavigator(navigator, "FAC");
        }

        /// <summary>
        /// Internal constructor used when we want to create a new XidMLObject object.
        /// </summary>
        internal FACSyncWordComplementStrategy(
          IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }
            System.Xml.XPath.XPathNavigator rootNav = (rootXidMLNode as XidMLNode).RootNavigator;
            InitialiseWithNavigator(rootNav, "FAC");
        }

        #endregion

        internal void StoreParentSyncWordComplement(ISyncWordComplement syncWordComplement)
        {
            ParentSyncWordComplement = syncWordComplement;
        }

        /// <summary>
        /// Updates the generic component
        /// </summary>
        internal void Update()
        {
            if (ParentSyncWordComplement != null)
            {
                UpdateNavigator(ParentSyncWordComplement);
            }
        }

        /// <summary>
        /// Replaces the first child element of the parent's SyncWordComplement element with this
        /// object's root node, then updates the parent so the change continues upward. When no such
        /// child exists, it throws.
        /// </summary>
        protected void UpdateNavigator(ISyncWordComplement syncWordComplement)
        {
            if (syncWordComplement == null)
            {
                throw new ArgumentNullException("syncWordComplement");
            }

            IXidMLNode rootNode = this.GetRootXidMLNode();
            IXidMLNode newNode = (syncWordComplement as SyncWordComplement).GetRootXidMLNode();
            string path = "./SyncWordComplement/*";
            // The path is evaluated against the parent's root node and matches only the first
            // child element.
            IXidMLNode oldNode = newNode.SelectSingleNode(path);
            if (oldNode != null)
            {
                oldNode.ReplaceSelf(rootNode);
                (syncWordComplement as SyncWordComplement).Update();
            }
            else
            {
                throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, path));
            }
        }

    }
}
