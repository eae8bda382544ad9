/*
 * Manages the Process elements under a Processes element in the xidML namespace and treats a
 * process's vendor naming strategy as its identity. Adding, removing by index and removing by
 * value all pair each Process element with its Process.VendorName children. They then compare the
 * NamingStrategy inside against the given vendor name using HelperFunctions.IsEqualTo. Each
 * Process wrapper builds its parameter, description and settings collections from its own element
 * and caches its vendor name, which must be present when loading from XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    class ProcessCollection : SimpleCollectionBaseXML<IProcess>, IProcessCollection
    {
        XNamespace dns = NamespaceManager.defaultNamespace;

        internal ProcessCollection(XElement parentElement)
            : base(parentElement, NamespaceManager.xidMLNamespace + "Processes", NamespaceManager.xidMLNamespace + "Process", p => new Process(p))
        {

        }

        /// <summary>
        /// Checks run in order: null item, missing vendor name, then any existing process whose
        /// vendor name compares equal. Only after all checks pass is the XML added, and the
        /// returned Process wraps the added element rather than the caller's object.
        /// </summary>
        protected override IProcess InsertItem(IProcess item)
        {
            if (item == null) throw new ArgumentNullException("item");
            if (item.VendorName == null) throw new ArgumentException("A vendor name must be specified for a process definition");
            if (collectionRoot.Elements(itemName)
                .SelectMany(p => p.Elements(dns + "Process.VendorName"), (p, n) => new { p, n })
                .Where(a => HelperFunctions.IsEqualTo(item.VendorName, XdefMLPartBuilder.BuildNamingStrategy(a.n.Element(dns + "NamingStrategy"))))
                .Select(a => a.p).Any())
                throw new ArgumentException(string.Format("A matching process definition already exists."));

            XElement processElement = HelperFunctions.CreateXElement(item);
            collectionRoot.Add(processElement);
            return itemBuilder(processElement);
        }

        /// <summary>
        /// Removes every Process element whose vendor name matches the vendor name of the item at
        /// the index, so several elements with equal vendor names would all be removed.
        /// </summary>
        protected override void RemoveItemAt(int index)
        {
            collectionRoot.Elements(itemName)
                .SelectMany(p => p.Elements(dns + "Process.VendorName"), (p, n) => new { p, n })
                .Where(a => HelperFunctions.IsEqualTo(base[index].VendorName, XdefMLPartBuilder.BuildNamingStrategy(a.n.Element(dns + "NamingStrategy")))).Select(a => a.p).Remove();
        }

        /// <summary>
        /// Matches on vendor name only, not on other content, and returns false when no Process
        /// element matches.
        /// </summary>
        protected override bool RemoveAnItem(IProcess item)
        {
            List<XElement> selectedProcessDefinitions = collectionRoot.Elements(itemName)
                .SelectMany(p => p.Elements(dns + "Process.VendorName"), (p, n) => new { p, n })
                .Where(a => HelperFunctions.IsEqualTo(item.VendorName, XdefMLPartBuilder.BuildNamingStrategy(a.n.Element(dns + "NamingStrategy"))))
                .Select(a => a.p).ToList();
            if (selectedProcessDefinitions.Any())
            {
                selectedProcessDefinitions.Remove();
                return true;
            }
            else
                return false;
        }
    }

    /// <summary>
    /// Defines an XdefML Process definition
    /// </summary>
    public class Process : IProcess, IHasParameterDefinitions, IOccurrences
    {
        readonly XElement processElement;
        XNamespace xidns = NamespaceManager.xidMLNamespace;
        XNamespace dns =NamespaceManager.defaultNamespace;

        INamingStrategy vendorName;
        IParameterCollection parameters;
        IDescriptionCollection descriptions;
        ISettingsCollection<ISetting> settings;

        /// <summary>
        /// The collections are built before the vendor-name check. A Process.VendorName section
        /// with no NamingStrategy child counts as missing and throws
        /// MandatoryElementNotSpecifiedException.
        /// </summary>
        internal Process(XElement processElement)
        {
            this.processElement = processElement;
            CreateAllCollectionProperties();



            if (this.processElement.Elements(dns + "Process.VendorName").Any(v => v.Elements(dns + "NamingStrategy").Any()))
            {
                CreateProcessVendorName();
            }
            else
            {
                throw new MandatoryElementNotSpecifiedException("A process definition must specify some constraint on the process's vendor name");
            }
        }

        /// <summary>
        /// Creates a detached xidML Process element with empty collections and no vendor name;
        /// inserting it into a ProcessCollection then requires VendorName to be set.
        /// </summary>
        internal Process()
        {
            processElement = new XElement(xidns + "Process");
            CreateAllCollectionProperties();
        }


        public int? Number
        {
            get
            {
                return processElement.GetAttributeValue(dns + "Number").ToNullableVersion(s => Int32.Parse(s));
            }
            set
            {
                processElement.SetAttributeValue(dns + "Number", value);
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

        public ISettingsCollection<ISetting> Settings
        {
            get { return settings; }
        }

        public IParameterCollection Parameters
        {
            get { return parameters; }
        }

        public IDescriptionCollection Descriptions
        {
            get { return descriptions; }
        }

        private void CreateProcessVendorName()
        {
            // Element returns the first match, so only the first vendor-name section is read.
            vendorName = XdefMLPartBuilder.BuildNamingStrategy(processElement
                .Element(dns + "Process.VendorName")
                .Element(dns + "NamingStrategy"));
        }

        private void SetVendorName(INamingStrategy value)
        {
            // Existing sections are removed only when a vendor name was cached. AddFirst keeps the
            // new section as the first child of the process.
            if (vendorName != null) processElement.Elements(dns + "Process.VendorName").Remove();

            if (value == null)
                vendorName = null;
            else
            {
                processElement.AddFirst(
                    HelperFunctions.CreateXElement(value, "Process.VendorName"));

                CreateProcessVendorName();
            }
        }

        /// <summary>
        /// Create every collection property (i.e. Parameters, Descriptions and Settings)
        /// </summary>
        private void CreateAllCollectionProperties()
        {
            parameters = XdefMLPartBuilder.BuildParameterCollection(processElement);
            descriptions = XdefMLPartBuilder.BuildDescriptionCollection(processElement);
            settings = XdefMLPartBuilder.BuildSettingsCollection(processElement);
        }

    }
    
}
