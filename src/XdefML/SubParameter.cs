/*
 * Manages numbered sub-parameters stored as Parameter elements under a Parameter.Range element,
 * and defines the sub-parameter type itself. The collection checks each new sub-parameter's Number
 * against the size of the range set by LowRange and HighRange and against the numbers already
 * present. When removing by value, it identifies items by number, vendor name and associated
 * vendor name. A sub-parameter reuses the parameter wrapper and adds an associated vendor naming
 * strategy kept in its own section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    class SubParameterCollection : SimpleCollectionBaseXML<ISubParameter>, ISubParameterCollection
    {
        XNamespace dns = NamespaceManager.defaultNamespace;

        internal SubParameterCollection(XElement parentElement)
            : base(parentElement, NamespaceManager.defaultNamespace + "Parameter.Range", NamespaceManager.defaultNamespace + "Parameter", p => new SubParameter(p))
        {
        }

        protected override ISubParameter InsertItem(ISubParameter item)
        {
            if (item == null) throw new ArgumentNullException("item");
            // Number must lie between 1 and the range's count. With LowRange 10 and HighRange 13
            // the count is 4, so 1 to 4 pass and 5 fails. Both bounds default to 0, which gives a
            // count of 1 until they are set.
            if (item.Number == null || item.Number < 1 || item.Number > (HighRange - LowRange + 1)) throw new ArgumentException("The number for the parameter is invalid", "Number");

            if (collectionRoot.Elements(itemName).Select(v => v.GetAttributeValue("Number").ToInt32()).Contains(item.Number))
                throw new ArgumentException("A sub-parameter with the same number already exists in the collection", "Number");
            // The vendor name is checked only after both number checks pass.
            if (item.VendorName == null) throw new ArgumentException("The vendor name needs to be specified for a sub-parameter");


            XElement subParameterElement = HelperFunctions.CreateXElement(item);
            collectionRoot.Add(subParameterElement);
            return itemBuilder(subParameterElement);
        }

        protected override void RemoveItemAt(int index)
        {
            // SingleOrDefault throws if two elements share the number; if none match, nothing is
            // removed.
            XElement sp = collectionRoot.Elements(itemName).Where(v => v.GetAttributeValue("Number").ToInt32() == base[index].Number).SingleOrDefault();
            if (sp != null)
                sp.Remove();
        }

        protected override bool RemoveAnItem(ISubParameter item)
        {
            // An item without a vendor name cannot match, so false is returned at once.
            if(item==null||item.VendorName==null)
            {
                return false;
            }
            
            // An element must match the number, the vendor name and the associated vendor name. A
            // missing associated section is compared as null.
            List<XElement> subParameters =  collectionRoot.Elements(itemName)
                .Where(v => v.GetAttributeValue("Number").ToInt32() == item.Number)
                .Where(v => HelperFunctions.IsEqualTo(item.VendorName, XdefMLPartBuilder.BuildNamingStrategy(v.Element(dns + "Parameter.VendorName").Element(dns + "NamingStrategy"))))
                .Where(v => HelperFunctions.IsEqualTo(item.AssociatedVendorName, v.Element(dns + "Parameter.AssociatedVendorName") == null ? null : XdefMLPartBuilder.BuildNamingStrategy(v.Element(dns + "Parameter.AssociatedVendorName").Element(dns + "NamingStrategy"))))
                .ToList();
            if(subParameters.Any())
            {
                subParameters.Remove();
                return true;
            }
            else
                return false;

        }

        public int LowRange
        {
            get;
            set;
        }

        public int HighRange
        {
            get;
            set;
        }
    }

    class SubParameter : ParameterBase, ISubParameter
    {
        XNamespace dns = NamespaceManager.defaultNamespace;
        XNamespace xidns = NamespaceManager.xidMLNamespace;

        INamingStrategy associatedVendorName;

        /// <summary>
        /// Creates a SubParameter Object from the XML
        /// </summary>
        /// <param name="subParameterElement"></param>
        internal SubParameter(XElement subParameterElement) : base(subParameterElement) 
        {
            if (subParameterElement.Elements(dns + "Parameter.AssociatedVendorName").Any())
            {
                CreateAssociatedVendorName();
            }
        }


        /// <summary>
        /// Used for creating a new Subparameter Object to go into a subparameter collection
        /// </summary>
        internal SubParameter()
        {
        }

        /// <summary>
        /// Another name for Number, so it writes the same attribute and raises the same change
        /// notice.
        /// </summary>
        public int? Numbering
        {
            get
            {
                return base.Number;
            }
            set
            {
                base.Number = value;
            }
        }

        public INamingStrategy AssociatedVendorName
        {
            get
            {
                return associatedVendorName;
            }
            set
            {
                SetAssociatedName(value);
            }
        }

        

        
        public override bool Equals(object obj)
        {
            return HelperFunctions.IsEqualTo(this,obj);
        }

        public override int GetHashCode()
        {
            // The hash combines a value derived from VendorName with Number through an anonymous
            // type, so both feed the result.
            return new { Item1=HelperFunctions.NullToValue(VendorName,()=>(object)new {} , v=>v.GetHashCode()),  Item2 = Number }.GetHashCode();
        }

        private void SetAssociatedName(INamingStrategy value)
        { 
            // Old associated sections are always removed first. Any new one is then appended at
            // the end and rewrapped, which keeps at most one for Single in
            // CreateAssociatedVendorName.
            parameterElement.Elements(dns + "Parameter.AssociatedVendorName").Remove();

            if (value == null && associatedVendorName != null)
            {
                associatedVendorName = null;
            }
            else if(value != null)
            {
                parameterElement.Add(HelperFunctions.CreateXElement(value, "Parameter.AssociatedVendorName"));
                CreateAssociatedVendorName();
            }
        }

        private void CreateAssociatedVendorName()
        {
            associatedVendorName = XdefMLPartBuilder.BuildNamingStrategy(parameterElement.Elements(dns + "Parameter.AssociatedVendorName").Single().Element(dns + "NamingStrategy"));
        }
    }

    
}
