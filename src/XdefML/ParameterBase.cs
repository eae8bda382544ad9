/*
 * Wraps a Parameter element and keeps wrapper objects for its optional parts: the user-set name,
 * the vendor naming strategy, the description and sub-parameter collections, and eight constraint
 * children such as DataFormat, Unit and RangeMaximum. The wrappers are built from the XML at
 * construction. Each part setter edits the XML first and then rebuilds its wrapper from the
 * element now in the tree, so the cached fields point at live elements. Name and vendor-name
 * sections are in the default namespace, while constraint children are in the xidML namespace.
 * Only changes to Number raise PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    class ParameterBase : IParameterBase, IOccurrences, INotifyPropertyChanged
    {
        protected readonly XElement parameterElement;
        protected XNamespace dns = NamespaceManager.defaultNamespace;
        protected XNamespace xidns = NamespaceManager.xidMLNamespace;
        /// <summary>
        /// Null when the element has no Parameter.Name child; ExampleName reads and writes through
        /// it.
        /// </summary>
        UserDefined userSetName;
        /// <summary>
        /// Built from the NamingStrategy inside Parameter.VendorName, and null while that section
        /// is absent.
        /// </summary>
        INamingStrategy vendorName;

        IElementConstraint sizeInBits, dataFormat;
        IElementConstraint rangeMaximum, rangeMinimum;
        IElementConstraint baseUnit, unit, scale, offset;

        IDescriptionCollection descriptions;
        ISubParameterCollection subparameters;

        /// <summary>
        /// Builds the vendor-name and user-name wrappers only when their sections exist, then loads
        /// the collections and constraints. Each section may occur at most once, because the
        /// helpers call Single, which throws on duplicates.
        /// </summary>
        internal ParameterBase(XElement parameterElement)
        {
            this.parameterElement = parameterElement;
            if (this.parameterElement.Elements(dns + "Parameter.VendorName").Any())
            {
                CreateParameterVendorName();
            }

            if (parameterElement.Elements(dns + "Parameter.Name").Any()) CreateUserDefinedSection();

            BuildUpParameter();
        }



        /// <summary>
        /// Starts from a detached Parameter element in the xidML namespace with no name, vendor
        /// name or constraints, for subclasses that build a new parameter in memory.
        /// </summary>
        protected ParameterBase()
        {
            parameterElement = new XElement(xidns + "Parameter");
            BuildUpParameter();
        }

        public string ExampleName
        {
            get
            {
                if (userSetName == null) return null;
                else return userSetName.ExampleValue;
            }
            set
            {
                SetExampleName(value);
            }
        }

        public int? Number
        {
            get
            {
                return parameterElement.GetAttributeValue(dns + "Number").ToNullableVersion(s => Int32.Parse(s));
            }
            set
            {
                // A null value removes the attribute through SetAttributeValue, and the change
                // notice is raised either way.
                parameterElement.SetAttributeValue(dns + "Number", value);
                PropertyHasChanged("Number");
            }
        }

        public bool? Debug
        {
            get
            {
                // Boolean.Parse accepts only true or false, in any letter case, so text such as 1
                // throws FormatException.
                return parameterElement.GetAttributeValue(dns + "Debug").ToNullableVersion(s => Boolean.Parse(s));
            }
            set
            {
                parameterElement.SetAttributeValue(dns + "Debug", value);
            }
        }

        public bool? Publishable
        {
            get
            {
                return parameterElement.GetAttributeValue(dns + "Publishable").ToNullableVersion(s => Boolean.Parse(s));
            }
            set
            {
                parameterElement.SetAttributeValue(dns + "Publishable", value);
            }
        }

        public INamingStrategy VendorName
        {
            get
            {
                return vendorName;
            }
            set
            {
                SetVendorName(value);
            }
        }

        public IElementConstraint DataFormat
        {
            get
            {
                return dataFormat;
            }
            set
            {
                // The setter replaces the whole DataFormat child. The stored wrapper comes from
                // the newly added element, not from the object passed in, so later edits to that
                // object do not reach the XML.
                dataFormat = SetElementConstraint(xidns + "DataFormat", value);
            }
        }

        public IElementConstraint SizeInBits
        {
            get
            {
                return sizeInBits;
            }
            set
            {
                sizeInBits = SetElementConstraint(xidns + "SizeInBits", value);
            }
        }

        public IElementConstraint RangeMaximum
        {
            get
            {
                return rangeMaximum;
            }
            set
            {
                rangeMaximum = SetElementConstraint(xidns + "RangeMaximum", value);
            }
        }

        public IElementConstraint RangeMinimum
        {
            get
            {
                return rangeMinimum;
            }
            set
            {
                rangeMinimum = SetElementConstraint(xidns + "RangeMinimum", value);
            }
        }


        public IElementConstraint BaseUnit
        {
            get
            {
                return baseUnit;
            }
            set
            {
                baseUnit = SetElementConstraint(xidns + "BaseUnit", value);
            }
        }

        public IElementConstraint Unit
        {
            get
            {
                return unit;
            }
            set
            {
                unit = SetElementConstraint(xidns + "Unit", value);
            }
        }

        public IElementConstraint Scale
        {
            get
            {
                return scale;
            }
            set
            {
                scale = SetElementConstraint(xidns + "Scale", value);
            }
        }

        public IElementConstraint Offset
        {
            get
            {
                return offset;
            }
            set
            {
                offset = SetElementConstraint(xidns + "Offset", value);
            }
        }


        public IDescriptionCollection Descriptions
        {
            get { return descriptions; }
        }

        public ISubParameterCollection SubParameters
        {
            get { return subparameters; }
        }

        /// <summary>
        /// Both constructors run this after the element is set. Each constraint field stays null
        /// unless its child exists, and Single throws if a child appears twice.
        /// </summary>
        private void BuildUpParameter()
        {
            descriptions = XdefMLPartBuilder.BuildDescriptionCollection(parameterElement);
            subparameters = XdefMLPartBuilder.BuildSubParameterCollection(parameterElement);

            if (parameterElement.Elements(xidns + "DataFormat").Any())
            {
                dataFormat = XdefMLPartBuilder.BuildElementConstraint(parameterElement.Elements(xidns + "DataFormat").Single());
            }
            if (parameterElement.Elements(xidns + "SizeInBits").Any())
            {
                sizeInBits = XdefMLPartBuilder.BuildElementConstraint(parameterElement.Elements(xidns + "SizeInBits").Single());
            }

            if (parameterElement.Elements(xidns + "BaseUnit").Any())
            {
                baseUnit = XdefMLPartBuilder.BuildElementConstraint(parameterElement.Elements(xidns + "BaseUnit").Single());
            }

            if (parameterElement.Elements(xidns + "Unit").Any())
            {
                unit = XdefMLPartBuilder.BuildElementConstraint(parameterElement.Elements(xidns + "Unit").Single());
            }

            if (parameterElement.Elements(xidns + "Scale").Any())
            {
                scale = XdefMLPartBuilder.BuildElementConstraint(parameterElement.Elements(xidns + "Scale").Single());
            }

            if (parameterElement.Elements(xidns + "RangeMaximum").Any())
            {
                rangeMaximum = XdefMLPartBuilder.BuildElementConstraint(parameterElement.Elements(xidns + "RangeMaximum").Single());
            }

            if (parameterElement.Elements(xidns + "RangeMinimum").Any())
            {
                rangeMinimum = XdefMLPartBuilder.BuildElementConstraint(parameterElement.Elements(xidns + "RangeMinimum").Single());
            }

            if (parameterElement.Elements(xidns + "Offset").Any())
            {
                offset = XdefMLPartBuilder.BuildElementConstraint(parameterElement.Elements(xidns + "Offset").Single());
            }
        }

        private void SetExampleName(string value)
        {
            // There are three cases. With no section and a non-empty value, a section is created.
            // A null or empty value removes any section and clears the wrapper. Otherwise the
            // existing section's example value is updated. For example, setting Temp and then an
            // empty string first adds Parameter.Name and then deletes it.
            if (userSetName == null && !string.IsNullOrEmpty(value))
            {
                // The new Parameter.Name section is placed first among the children and then
                // wrapped.
                parameterElement.AddFirst(UserDefined.Create("Parameter.Name", value).userDefineElement);
                CreateUserDefinedSection();
            }
            else if (string.IsNullOrEmpty(value))
            {
                parameterElement.Elements(dns + "Parameter.Name").Select(a => a).Remove();
                userSetName = null;
            }
            else
            {
                userSetName.ExampleValue = value;
            }
        }

        /// <summary>
        /// Removes any existing child of that name, appends one built from the given constraint at
        /// the end of the element, and returns a wrapper over the appended child. Passing null only
        /// removes the child and returns null. Callers store the result in the matching field.
        /// </summary>
        private IElementConstraint SetElementConstraint(XName elementName, IElementConstraint element)
        {
            if (parameterElement.Elements(elementName).Any()) parameterElement.Elements(elementName).Single().Remove();
            if (element != null)
            {
                parameterElement.Add(HelperFunctions.CreateXElement(element, elementName));

                return XdefMLPartBuilder.BuildElementConstraint(parameterElement.Elements(elementName).Single());
            }
            else
                return null;
        }

        private void CreateUserDefinedSection()
        {
            userSetName = new UserDefined(parameterElement.Elements(dns + "Parameter.Name").Single());
        }

        private void SetVendorName(INamingStrategy value)
        {
            // Old sections are removed first in every case, so a set never leaves two
            // Parameter.VendorName children for Single to reject.
            parameterElement.Elements(dns + "Parameter.VendorName").Remove();

            // A null value clears the wrapper; when both are null there is nothing to clear.
            if (value == null && vendorName != null)
            {
                vendorName = null;
            }
            else if (value != null)
            {
                // The new section goes at the end of the element, unlike Parameter.Name, which is
                // placed first.
                parameterElement.Add(HelperFunctions.CreateXElement(value, "Parameter.VendorName"));
                CreateParameterVendorName();
            }
        }

        private void CreateParameterVendorName()
        {
            // Reads the NamingStrategy child of the vendor-name section and throws unless there is
            // exactly one such section.
            vendorName = XdefMLPartBuilder.BuildNamingStrategy(parameterElement.Elements(dns + "Parameter.VendorName").Single().Element(dns + "NamingStrategy"));
        }

        private void PropertyHasChanged(string propName)
        {
            // The event is not raised when nobody has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

    }
}
