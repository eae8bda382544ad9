/*
 * Exposes the manufacturer and model identity of an instrument as string properties backed by
 * child elements of one InstrumentIdentification element. Each get and set goes straight to the
 * XML, so there is no cached copy to keep in step.
 */
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    class InstrumentIdentification : IInstrumentIdentification
    {
        private readonly XElement identificationElements;
        XNamespace dns = NamespaceManager.defaultNamespace;

        internal InstrumentIdentification(XElement identificationElements)
        {
            this.identificationElements = identificationElements;
        }

        /// <summary>
        /// Creates a detached InstrumentIdentification element in the default namespace for
        /// building a new definition.
        /// </summary>
        internal InstrumentIdentification()
        {
            identificationElements = new XElement(dns + "InstrumentIdentification");
        }

        public string ManufacturerName
        {
            get
            {
                // Child names are qualified with the default namespace, so an element in another
                // or no namespace is not found.
                return identificationElements.GetElementValue(dns + "ManufacturerName");
            }
            set
            {
                identificationElements.SetElementValue(dns + "ManufacturerName", value);
            }
        }

        public string PartReference
        {
            get
            {
                return identificationElements.GetElementValue(dns + "PartReference");
            }
            set
            {
                identificationElements.SetElementValue(dns + "PartReference", value);
            }
        }

        /// <summary>
        /// Unlike the other properties, the serial number is kept in the ExampleValue attribute of
        /// a SerialNumber child element, not in the element's text.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return identificationElements.GetElementsAttributeValue(dns + "SerialNumber", "ExampleValue");
            }
            set
            {
                identificationElements.SetElementsAttributeValue(dns + "SerialNumber", "ExampleValue", value);
            }
        }

        public string ManufacturerID
        {
            get
            {
                return identificationElements.GetElementValue(dns + "ManufacturerID");
            }
            set
            {
                identificationElements.SetElementValue(dns + "ManufacturerID", value);
            }
        }

        public string ModelReference
        {
            get
            {
                return identificationElements.GetElementValue(dns + "ModelReference");
            }
            set
            {
                identificationElements.SetElementValue(dns + "ModelReference", value);
            }
        }
    }
}
