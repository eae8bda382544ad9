/*
 * Wraps a Selection element in the default namespace whose text content is the selected value, and
 * reads and writes go straight to the element. Setting Value replaces any existing content of the
 * element with the new text.
 */
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    class Selection : ISelection
    {
        readonly XElement selectionElement;
        XNamespace dns = NamespaceManager.defaultNamespace;

        internal Selection(XElement selectionElement) { this.selectionElement = selectionElement; }
        internal Selection()
        {
            selectionElement = new XElement(dns + "Selection");
        }

        internal Selection(string value)
        {
            selectionElement = new XElement(dns + "Selection");
            selectionElement.Value = value;
        }

        #region ISelection Members

        public string Value
        {
            get { return selectionElement.Value; }
            set { selectionElement.Value = value; }
        }



        #endregion

    }


}
