/*
 * Holds a SynchronizationStrategy element as its own XML copy. Each setter edits that copy, then,
 * once a parent package properties object has been stored, replaces the package's first
 * SynchronizationStrategy element with it and calls the package's Update. The SFID and URC getters
 * wrap the current subframe nodes and give the wrapper a link back to this object, so their edits
 * return here and move up; the complement wrapper gets no such link. The three subframe setters
 * share one shape: replace the existing child, else append it into an existing
 * SubframeSynchronizationStrategy container, else create that container under the root first.
 */
using System;
using System.Globalization;
using System.Xml.XPath;


namespace IXVIVEL.XidML
{
    /// <summary>
    /// Owns the SynchronizationStrategy element. Child SFID and URC objects write back into it, and
    /// it writes itself into the package properties.
    /// </summary>
    internal class SynchronizationStrategy : XidMLObject, ISynchronizationStrategy
    {
        /// <summary>
        /// Stays null until StoreParentProperties is called; while it is null, Update does nothing
        /// and every edit stays in this object's own XML.
        /// </summary>
        private IPackageProperties ParentProperties;

        /// <summary>
        /// Creates packet stream format synchronization strategy
        /// </summary>
        internal SynchronizationStrategy()
        {
            // The default skeleton has no SubframeSynchronizationStrategy, so UsesSFID, UsesURC
            // and UsesSyncWordComplement are false until one of those children is set.
            String XML = "<SynchronizationStrategy>";
            XML += "<SyncWord/>";
            XML += "</SynchronizationStrategy>";

            InitialiseWithXML(XML);
        }

        internal SynchronizationStrategy(String XML)
        {
            InitialiseWithXML(XML);
        }

        internal SynchronizationStrategy(XPathNavigator navigator)
        {
            // The name passed here is the same element name that UpdateNavigator later searches
            // for in the package.
            InitialiseWithNavigator(navigator, "SynchronizationStrategy");
        }

        internal SynchronizationStrategy(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
                throw new ArgumentNullException("rootXidMLNode");

            // The as-cast runs before any check, so a node that is not an XidMLNode fails with a
            // NullReferenceException rather than a processing exception.
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;
            InitialiseWithNavigator(navigator, "SynchronizationStrategy");
        }

        public String SyncWord
        {
            get { return GetSyncWord(); }
            set { SetSyncWord(value); }
        }

        /// <summary>
        /// Each read builds a new SFID wrapper from the current XML, and changes made through it
        /// flow back via Update.
        /// </summary>
        public ISFID SFID
        {
            get { return GetSFID(); }
            set { SetSFID(value); }
        }

        /// <summary>
        /// This check builds a full SFID wrapper each time, so it costs as much as reading the
        /// SFID.
        /// </summary>
        public bool UsesSFID
        {
            get
            {
                if (this.SFID != null)
                    return true;
                else
                    return false;
            }
        }

        public IURC URC
        {
            get { return GetURC(); }
            set { SetURC(value); }
        }

        public bool UsesURC
        {
            get
            {
                // Like UsesSFID, this builds a full URC wrapper and stores its parent link just to
                // test for null.
                if (this.URC != null)
                    return true;
                else
                    return false;
            }
        }

        public ISyncWordComplement SyncWordComplement
        {
            get { return GetSyncWordComplement(); }
            set { SetSyncWordComplement(value); }
        }

        public bool UsesSyncWordComplement
        {
            get
            {
                // This goes straight to GetSyncWordComplement rather than through the property,
                // but the result is the same.
                if (GetSyncWordComplement() != null)
                    return true;
                else
                    return false;
            }
        }

        protected String GetSyncWord()
        {
            String syncWord = GetValueAtXPath("./SyncWord");
            return syncWord;
        }

        protected void SetSyncWord(String value)
        {
            // An empty string is rejected with the same ArgumentNullException as null, so SyncWord
            // can't be cleared through this setter.
            if (String.IsNullOrEmpty(value))
                throw new ArgumentNullException("value");

            IXidMLNode node = GetRootXidMLNode();
            IXidMLNode asXidMLNode = node.SelectSingleNode("./SyncWord");

            // An existing SyncWord is overwritten in place; otherwise one is appended, and a null
            // result from AppendChild throws before Update is reached.
            if (asXidMLNode != null)
                asXidMLNode.Value = value;
            else if (node.AppendChild("SyncWord", value) == null)
                throw new XidMLProcessingException("./SyncWord");
            Update();
        }

        protected ISFID GetSFID()
        {
            // The path needs both the container and the child, so an SFID element anywhere else in
            // the strategy is not found.
            IXidMLNode node = GetNodeAtXPath("./SubframeSynchronizationStrategy/SFID");

            if (node != null)
            {
                SFID sfid = new SFID(node);
                // This back-link is what lets edits made through the returned SFID reach this
                // strategy and then the package.
                sfid.StoreParentStrategy(this);
                return sfid;
            }
            else
                return null;
        }

        /// <summary>
        /// Setting null removes the SFID. If only the container exists, it is removed only when
        /// it is empty, so any URC or complement inside it is kept.
        /// </summary>
        protected void SetSFID(ISFID sfid)
        {
            IXidMLNode strategy = GetNodeAtXPath("./SubframeSynchronizationStrategy/SFID");

            if (strategy != null)
            {
                // Only the SFID element is deleted here; the container stays, even if it is left
                // empty.
                if (sfid == null)
                    strategy.DeleteSelf();
                else
                {
                    // The SFID's element is grafted into this strategy, but the passed object
                    // keeps no parent link, so its later edits do not come back here.
                    IXidMLNode completed = (sfid as SFID).GetRootXidMLNode();
                    // The as-cast assumes the concrete SFID class, so any other ISFID
                    // implementation gives a NullReferenceException.
                    strategy.ReplaceSelf(completed);
                }
            }
            else
            {
                IXidMLNode root = GetNodeAtXPath("./SubframeSynchronizationStrategy");

                if (root != null)
                {
                    if (sfid == null)
                    {
                        // The wildcard matches any child element, so the container is removed only
                        // when nothing at all is inside it.
                        if (GetNodeAtXPath("./SubframeSynchronizationStrategy/*") == null)
                            root.DeleteSelf();
                    }
                    else
                    {
                        IXidMLNode completed = (sfid as SFID).GetRootXidMLNode();
                        root.AppendChild(completed);
                    }
                }
                else if (sfid != null)
                {
                    // When no container exists, one is created under this strategy's root before
                    // the SFID is attached.
                    IXidMLNode syncStrat = GetNodeAtXPath(".");

                    // If the root can't be selected, the SFID is silently not attached, but Update
                    // still runs below.
                    if (syncStrat != null)
                    {
                        IXidMLNode completed = (sfid as SFID).GetRootXidMLNode();
                        root = syncStrat.AppendChild("SubframeSynchronizationStrategy");
                        if (root != null)
                            root.AppendChild(completed);
                        else
                            throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "Couldn't add a 'SubframeSynchronizationStrategy' element"));
                    }
                }
            }
            // Update runs on every path, including a null SFID when no container exists, so the
            // package element is rewritten even when nothing changed.
            Update();
        }

        protected IURC GetURC()
        {
            IXidMLNode node = GetNodeAtXPath("./SubframeSynchronizationStrategy/URC");

            if (node != null)
            {
                URC urc = new URC(node);
                urc.StoreParentStrategy(this);
                return urc;
            }
            else
                return null;
        }

        /// <summary>
        /// Setting null removes the URC.
        /// </summary>
        protected void SetURC(IURC urc)
        {
            IXidMLNode strategy = GetNodeAtXPath("./SubframeSynchronizationStrategy/URC");

            // Unlike SetSFID, a null URC never removes the container, even when the container is
            // left empty.
            if (urc == null)
            {
                if (strategy != null)
                    strategy.DeleteSelf();
                Update();
                return;
            }

            if (strategy != null)
            {
                // The as-cast assumes the concrete URC class; any other IURC implementation gives
                // a NullReferenceException.
                IXidMLNode completed = (urc as URC).GetRootXidMLNode();
                strategy.ReplaceSelf(completed);
            }
            else
            {
                IXidMLNode root = GetNodeAtXPath("./SubframeSynchronizationStrategy");

                if (root != null)
                {
                    IXidMLNode completed = (urc as URC).GetRootXidMLNode();
                    root.AppendChild(completed);
                }
                else
                {
                    IXidMLNode syncStrat = GetNodeAtXPath(".");

                    if (syncStrat != null)
                    {
                        IXidMLNode completed = (urc as URC).GetRootXidMLNode();
                        // A new container is created only when neither the URC nor a container
                        // exists yet; an existing container is reused, so SFID, URC and complement
                        // share it.
                        root = syncStrat.AppendChild("SubframeSynchronizationStrategy");
                        if (root != null)
                            root.AppendChild(completed);
                        else
                            throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "Couldn't add a 'SubframeSynchronizationStrategy' element"));
                    }
                }
            }
            Update();
        }

        /// <summary>
        /// The complement wrapper gets no parent link, so edits made through it are not written
        /// back.
        /// </summary>
        protected ISyncWordComplement GetSyncWordComplement()
        {
            IXidMLNode node = GetNodeAtXPath("./SubframeSynchronizationStrategy/SyncWordComplement");

            if (node != null)
                return new SyncWordComplement(node);
            else
                return null;
        }

        protected void SetSyncWordComplement(ISyncWordComplement syncWordComplement)
        {
            IXidMLNode strategy = GetNodeAtXPath("./SubframeSynchronizationStrategy/SyncWordComplement");

            // A null complement deletes only the complement element and still calls Update; any
            // container it was in stays.
            if (syncWordComplement == null)
            {
                if (strategy != null)
                    strategy.DeleteSelf();
                Update();
                return;
            }

            if (strategy != null)
            {
                // The as-cast assumes the concrete SyncWordComplement class, so any other
                // ISyncWordComplement implementation gives a NullReferenceException.
                IXidMLNode completed = (syncWordComplement as SyncWordComplement).GetRootXidMLNode();
                strategy.ReplaceSelf(completed);
            }
            else
            {
                IXidMLNode root = GetNodeAtXPath("./SubframeSynchronizationStrategy");

                if (root != null)
                {
                    IXidMLNode completed = (syncWordComplement as SyncWordComplement).GetRootXidMLNode();
                    root.AppendChild(completed);
                }
                else
                {
                    IXidMLNode syncStrat = GetNodeAtXPath(".");

                    if (syncStrat != null)
                    {
                        // The passed complement's element is grafted in, but since no parent link
                        // is set, later edits to that object do not reach this strategy.
                        IXidMLNode completed = (syncWordComplement as SyncWordComplement).GetRootXidMLNode();
                        root = syncStrat.AppendChild("SubframeSynchronizationStrategy");
                        if (root != null)
                            root.AppendChild(completed);
                        else
                            throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "Couldn't add a 'SubframeSynchronizationStrategy' element"));
                    }
                }
            }
            Update();
        }

        internal void StoreParentProperties(IPackageProperties parentProperties)
        {
            ParentProperties = parentProperties;
        }

        /// <summary>
        /// Returns the stored parent, or null when StoreParentProperties has not been called.
        /// </summary>
        internal IPackageProperties GetParentProperties()
        {
            return ParentProperties;
        }

        internal void Update()
        {
            // With no parent stored, this is a no-op, so setters still succeed but only change
            // this object's copy.
            if(ParentProperties != null)
                UpdateNavigator(ParentProperties);
        }

        protected void UpdateNavigator(IPackageProperties properties)
        {
            if(properties == null)
                throw new ArgumentNullException("properties");

            IXidMLNode node = GetRootXidMLNode();
            // The as-cast assumes the parent is an IRIG106Ch4PackageProperties; any other
            // implementation gives a NullReferenceException.
            IXidMLNode ss = (properties as IRIG106Ch4PackageProperties).GetRootXidMLNode();

            // A descendant search, so the first SynchronizationStrategy found anywhere in the
            // package is the one replaced.
            String path = ".//SynchronizationStrategy";
            IXidMLNode found = ss.SelectSingleNode(path);
            if (found != null)
            {
                // After the replace, the package's own Update carries the change further up the
                // chain; if no SynchronizationStrategy exists in the package, the throw below is
                // raised instead.
                found.ReplaceSelf(node);
                (properties as IRIG106Ch4PackageProperties).Update();
            }
            else
                throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "{0}", path));
        }
    }
}
