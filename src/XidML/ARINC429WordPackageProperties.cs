/*
 * Reads and edits the Label, SSM and SDI values of an ARINC 429 word package, kept as child
 * elements of its Properties XML element. Each public property reads through GetValueAtXPath or
 * NodeExists. Each setter writes straight into the XML and then calls Update, so the owning
 * package can refresh its copy through the delegate it installs. Setting a null or empty string
 * removes the element instead of writing it. New elements are inserted so the children stay in the
 * order Label, SSM, SDI, whatever order they are set in.
 */
using System;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    internal class ARINC429WordPackageProperties : XidMLObject, IARINC429WordPackageProperties
    {
        /// <summary>
        /// Stays null until the owning package sets it. ARINC429WordPackage assigns its
        /// UpdatePropertiesDelegate through UpdateDelegate when it builds these properties from its
        /// XML.
        /// </summary>
        internal Package.PropertiesUpdateDelegate mPropertiesUpdateDelegate = null; // Called when properties change to ensure Parent component is up to date. 

        /// <summary>
        /// Starts from the descriptor's default Properties XML for the ARINC429Word package type.
        /// </summary>
        internal ARINC429WordPackageProperties()
        {
            string XMLToUse = mXidMLDescriptor.GetPackagePartDescriptor().GetPackagePropertiesDescriptor(PackageTypes.ARINC429Word).GetDefaultXML();
            InitialiseWithXML(XMLToUse);
        }

        internal ARINC429WordPackageProperties(string XML)
        {
            InitialiseWithXML(XML);
        }

        /// <summary>
        /// Rejects any navigator that is not on an element named Properties. The navigator's
        /// position is saved before its OuterXml is read and reset afterwards, so the caller's
        /// navigator is left where it was.
        /// </summary>
        internal ARINC429WordPackageProperties(System.Xml.XPath.XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new System.ArgumentNullException("navigator");
            }

            XMLNavigatorHelper navHelper = new XMLNavigatorHelper();
            navHelper.SaveState(navigator);
            // The name comparison is exact and case-sensitive against the literal Properties.
            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "Not a 'Properties' element"));
            }
            InitialiseWithXML(navigator.OuterXml);
            navHelper.ResetState(navigator);
        }

        internal ARINC429WordPackageProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new System.ArgumentNullException("rootXidMLNode");
            }
            // Only an XidMLNode exposes RootNavigator, so the node must be of that concrete type.
            // The same Properties name check and save/reset as the navigator constructor follow.
            System.Xml.XPath.XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;

            // Remember where we are
            XMLNavigatorHelper navHelper = new XMLNavigatorHelper();
            navHelper.SaveState(navigator);
            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "Not a 'Properties' element"));
            }
            InitialiseWithXML(navigator.OuterXml);
            navHelper.ResetState(navigator);
        }


        #region Additional Methods

        internal Package.PropertiesUpdateDelegate UpdateDelegate
        {
            get { return mPropertiesUpdateDelegate; }
            set { mPropertiesUpdateDelegate = value; }
        }

        /// <summary>
        /// Tells parent component that the properties have been updated
        /// </summary>
        internal void Update()
        {
            // With no delegate set, nothing outside is told, but the XML change itself still
            // stands.
            if (UpdateDelegate != null)
            {
                UpdateDelegate(this);
            }
        }
        #endregion

        #region IARINC429WordPackageProperties interface methods


        /// <summary>
        /// Reports if label value exists
        /// </summary>
        public bool HasLabel
        {
            get
            {
                return GetHasLabel();
            }
        }

        /// <summary>
        /// The getter throws when the stored label text is not an integer. The setter passes
        /// through SetLabel, so assigning null removes the Label element.
        /// </summary>
        public int? Label
        {
            get { return GetLabel(); }
            set { SetLabel(value); }
        }

        /// <summary>
        /// Gets and sets the label as a string
        /// </summary>
        public string LabelAsString
        {
            // Returns the raw text of the Label element, with no range check.
            get { return GetLabelAsSting(); }
            set{ SetLabelAsString(value); }
        }

        /// <summary>
        /// Reports if SSM value exists
        /// </summary>
        public bool HasSSM
        {
            get
            {
                return GetHasSSM();
            }
        }
      
        public ARINC429SSMValues? SSM
        {
            get { return GetSSM(); }
            set { SetSSM(value); }
        }

        public string SSMAsString
        {
            get { return GetSSMAsString(); }
            set { SetSSMAsString(value); }
        }


        /// <summary>
        /// Reports if SDI value exists
        /// </summary>
        public bool HasSDI
        {
            get
            {
                return GetHasSDI();
            }
        }

        public ARINC429SDIValues? SDI
        {
            get { return GetSDI(); }
            set { SetSDI(value); }
        }

        public string SDIAsString
        {
            get { return GetSDIAsString(); }
            set { SetSDIAsString(value); }
        }
 
        #endregion


        private bool GetHasLabel()
        {
            return NodeExists(XidMLFixedStrings.WordPackagePropertiesLabelXPath);
        }

        /// <summary>
        /// A null int? gives an empty string from ToString, which SetLabelAsString treats as a
        /// request to remove the label; 42 becomes "42".
        /// </summary>
        private void SetLabel(int? value)
        {
            SetLabelAsString(value.ToString());
        }

        private int GetLabel()
        {
            int aValue;
            // Any label text that int.TryParse rejects ends here, for example "A7". The range is
            // not checked when reading.
            if (! int.TryParse(GetLabelAsSting(), out aValue))
            {
                throw new ArgumentException(string.Format("'Label' value must be between 0 and 255 but found {0}", GetLabelAsSting()));
            }
            return aValue;
        }

        private void SetLabelAsString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                RemoveLabel();
            }
            else
            {
                // Non-numeric text throws from int.Parse here, before any XML changes. For
                // example, "300" fails the range check and "12" is accepted.
                if (int.Parse(value) < 0 || int.Parse(value) > 255)
                {
                    throw new ArgumentOutOfRangeException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "'Label' values must be between 0 and 255"));
                }

                // Find the label 
                IXidMLNode labelNode = GetRootXidMLNode().SelectSingleNode(XidMLFixedStrings.WordPackagePropertiesLabelXPath);
                if (labelNode != null)
                {
                    // Already has a Label element
                    labelNode.Value = value;
                }
                else
                {
                    // A new Label goes first among the children, keeping it ahead of any SSM or
                    // SDI already present.
                    GetRootXidMLNode().PrependChild(XidMLFixedStrings.WordPackagePropertiesLabelElementName, value);
                }
                // Update runs on every successful write, even when the value is unchanged.
                Update();
            }
        }

        private void RemoveLabel()
        {
            IXidMLNode propertyNode = GetRootXidMLNode().SelectSingleNode(XidMLFixedStrings.WordPackagePropertiesLabelXPath);
            // Update is signalled only when an element was actually deleted; removing an absent
            // label does nothing.
            if (propertyNode != null)
            {
                propertyNode.DeleteSelf();
                Update();
            }
        }

        private string GetLabelAsSting()
        {
            return GetValueAtXPath(XidMLFixedStrings.WordPackagePropertiesLabelXPath);
        }
        private bool GetHasSSM()
        {
            return NodeExists(XidMLFixedStrings.WordPackagePropertiesSSMXPath);
        }

        private void SetSSM(ARINC429SSMValues? value)
        {
            // The helper's string result goes through SetSSMAsString, so a null or empty result
            // removes the SSM element.
            string valueAsAString = ARINC429SSMValuesHelper.ConvertSSMEnumeratedValueToAString(value);
            SetSSMAsString(valueAsAString);
        }

        private void SetSSMAsString(string value)
        {
            // Unlike the label, SSM text is written with no validation.
            if (string.IsNullOrEmpty(value))
            {
                RemoveSSM();
            }
            else
            {
                // Find the SSM 
                IXidMLNode propertyNode = GetRootXidMLNode().SelectSingleNode(XidMLFixedStrings.WordPackagePropertiesSSMXPath);
                if (propertyNode != null)
                {
                    // Already has a SSM element
                    propertyNode.Value = value;
                }
                else
                {
                    //Does SDI exist
                    propertyNode = GetRootXidMLNode().SelectSingleNode(XidMLFixedStrings.WordPackagePropertiesSDIXPath);
                    // A missing SSM goes directly before SDI if there is one, otherwise after
                    // Label, otherwise first, so the order Label, SSM, SDI holds.
                    if (propertyNode != null)
                    {
                        propertyNode.InsertBefore(XidMLFixedStrings.WordPackagePropertiesSSMElementName, value);
                    }
                    else
                    { 
                        //try label
                        propertyNode = GetRootXidMLNode().SelectSingleNode(XidMLFixedStrings.WordPackagePropertiesLabelXPath);
                        if (propertyNode != null)
                        {
                            propertyNode.InsertAfter(XidMLFixedStrings.WordPackagePropertiesSSMElementName, value);
                        }
                        else
                        {
                            GetRootXidMLNode().PrependChild(XidMLFixedStrings.WordPackagePropertiesSSMElementName, value);
                        }
                    }
                }
                Update();
            }
        }

        private string GetSSMAsString()
        {
            return GetValueAtXPath(XidMLFixedStrings.WordPackagePropertiesSSMXPath);
        }
 
        private ARINC429SSMValues GetSSM()
        {
            // Converts the stored text to the enum through the helper. What happens for missing or
            // unrecognised text depends on that helper.
            return ARINC429SSMValuesHelper.ConvertSSMStringValueToEnumeratedValue(GetSSMAsString());
        }
        private bool GetHasSDI()
        {
            return NodeExists(XidMLFixedStrings.WordPackagePropertiesSDIXPath);
         }

        private void RemoveSSM()
        {
            IXidMLNode propertyNode = GetRootXidMLNode().SelectSingleNode(XidMLFixedStrings.WordPackagePropertiesSSMXPath);
            if (propertyNode != null)
            {
                propertyNode.DeleteSelf();
                Update();
            }
        }
        private void SetSDI(ARINC429SDIValues? value)
        {
            string valueAsAString = ARINC429SDIValuesHelper.ConvertSDIEnumeratedValueToAString(value);
            SetSDIAsString(valueAsAString);
        }

        private void SetSDIAsString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                RemoveSDI();
            }
            else
            {
                // Find the SDI 
                IXidMLNode propertyNode = GetRootXidMLNode().SelectSingleNode(XidMLFixedStrings.WordPackagePropertiesSDIXPath);
                if (propertyNode != null)
                {
                    // Already has a SDI element
                    propertyNode.Value = value;
                }
                else
                {
                    //Does SSM exist
                    propertyNode = GetRootXidMLNode().SelectSingleNode(XidMLFixedStrings.WordPackagePropertiesSSMXPath);
                    // A missing SDI goes after SSM if present, else after Label, else first. For
                    // example, with only Label present, setting SDI and then SSM gives Label, SSM,
                    // SDI, because the later SSM is inserted before SDI.
                    if (propertyNode != null)
                    {
                        propertyNode.InsertAfter(XidMLFixedStrings.WordPackagePropertiesSDIElementName, value);
                    }
                    else
                    {
                        //try label
                        propertyNode = GetRootXidMLNode().SelectSingleNode(XidMLFixedStrings.WordPackagePropertiesLabelXPath);
                        if (propertyNode != null)
                        {
                            propertyNode.InsertAfter(XidMLFixedStrings.WordPackagePropertiesSDIElementName, value);
                        }
                        else
                        {
                            GetRootXidMLNode().PrependChild(XidMLFixedStrings.WordPackagePropertiesSDIElementName, value);
                        }
                    }
                }
                Update();
            }
        }
 
        /// <summary>
        /// Works like RemoveLabel and RemoveSSM: it deletes the SDI element if present and only
        /// then signals Update.
        /// </summary>
        private void RemoveSDI()
        {
            IXidMLNode propertyNode = GetRootXidMLNode().SelectSingleNode(XidMLFixedStrings.WordPackagePropertiesSDIXPath);
            if (propertyNode != null)
            {
                propertyNode.DeleteSelf();
                Update();
            }
        }

        private string GetSDIAsString()
        {
            return GetValueAtXPath(XidMLFixedStrings.WordPackagePropertiesSDIXPath);
        }
        private ARINC429SDIValues GetSDI()
        {
            return ARINC429SDIValuesHelper.ConvertSDIStringValueToEnumeratedValue(GetSDIAsString());
        }
    }
}
