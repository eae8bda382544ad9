/*
 * Wraps an FCC sync-word complement strategy element whose single MinorFrameNumber child is read
 * and written as the integer MinorFrameWord. Each setter first edits this object's own XML. Update
 * then copies the whole element into the parent SyncWordComplement, replacing the parent root's
 * first child element, and asks that parent to update in turn. StoreParentSyncWordComplement must
 * be called beforehand; with no parent stored, edits stay in this object's XML.
 */
using System;
using System.Xml.XPath;
using System.Globalization;

using IXVIVEL.XidML.Descriptors;




using IXVIVEL.XML; 

namespace IXVIVEL.XidML
{
    #region FCCSyncWordComplementStrategy
    class FCCSyncWordComplementStrategy : XidMLObject, IFCCSyncWordComplementStrategy
    {
        #region Fields

        /// <summary>
        /// Set only through StoreParentSyncWordComplement; while it is null, Update does nothing.
        /// </summary>
        private ISyncWordComplement ParentSyncWordComplement = null;

        #endregion

        #region Construction/Initialisation

        /// <summary>
        /// Constructor
        /// </summary>
        internal FCCSyncWordComplementStrategy()
        {
            //Initialise with default XML
            string xml = "<FCC>";
            // The default MinorFrameNumber has no text, so set MinorFrameWord before reading it,
            // because the getter parses that text with Int32.Parse.
            xml += "<MinorFrameNumber/>";
            xml += "</FCC>";

            InitialiseWithXML(xml);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        internal FCCSyncWordComplementStrategy(string XML)
        {
            InitialiseWithXML(XML);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        internal FCCSyncWordComplementStrategy(XPathNavigator navigator)
        {
            InitialiseWithNavigator(navigator,"FCC");
        }

        /// <summary>
        /// Constructor
        /// </summary>
        internal FCCSyncWordComplementStrategy(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
                throw new ArgumentNullException("rootXidMLNode");

            // Only a XidMLNode works here: for any other IXidMLNode the as-cast yields null and
            // reading RootNavigator throws.
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;

            //Initialise
            InitialiseWithNavigator(navigator,"FCC");
        }

        #endregion

        #region Properties


        #region MinorFrameWord

        public int MinorFrameWord
        {
            get
            {
                return this.GetMinorFrameWord() ;
            }
            set
            {
                this.SetMinorFrameWord(value);
            }
        }
        protected int GetMinorFrameWord()
        {
            // Int32.Parse throws when the element text is not a whole number.
            return Int32.Parse ( GetMinorFrameWordAsString());
        }
        protected string GetMinorFrameWordAsString()
        {
            return GetValueAtXPath("./MinorFrameNumber");
        }
       protected void SetMinorFrameWord(int value)
        {
            SetMinorFrameWordAsString(value.ToString());
        }
        protected void SetMinorFrameWordAsString(string value)
        {
            // Null or empty text is refused, so this setter never clears the number.
            if (String.IsNullOrEmpty(value))
                throw new ArgumentNullException("value");

            IXidMLNode root = GetRootXidMLNode();
            IXidMLNode shiftNode = root.SelectSingleNode("./MinorFrameNumber");

            if (shiftNode != null)
            {
                // Only the text of an existing element is changed; a missing element is not
                // recreated but reported as an error.
                shiftNode.Value = value;
            }
            else
            {
                throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "'MinorFrameWord' element expected", new object[0]));
            }

            // Runs after the write so the parent receives the new value.
            Update();
        }

        #endregion

        #endregion

        #region Methods

        internal void StoreParentSyncWordComplement(ISyncWordComplement syncWordComplement)
        {
            ParentSyncWordComplement = syncWordComplement;
        }
        internal void Update()
        {
            if (this.ParentSyncWordComplement != null)
                this.UpdateNavigator(this.ParentSyncWordComplement);
        }
        protected void UpdateNavigator(ISyncWordComplement syncWordComplement)
        {
            if (syncWordComplement == null)
                throw new ArgumentNullException("syncWordComplement");

            IXidMLNode root = GetRootXidMLNode();
            IXidMLNode stNode = (syncWordComplement as SyncWordComplement).GetRootXidMLNode();
            IXidMLNode componentNode;

            string xpath = "./*";
            // The strategy element is taken to be the parent root's first child element, whatever
            // its name, and it is swapped whole for this object's root.
            componentNode = stNode.SelectSingleNode(xpath);

            if (componentNode != null)
            {
                componentNode.ReplaceSelf(root);

                //Trigger an update in the parent document
                (syncWordComplement as SyncWordComplement).Update();
            }
            else
            {
                throw new XidMLProcessingException(String.Format(
                    CultureInfo.InstalledUICulture, xpath, new object[0]));
            }
        }

        #endregion
    }
    #endregion
}
