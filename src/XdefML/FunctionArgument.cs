/*
 * Wraps one Argument element and reads or writes its Index and PropagateReference attributes and
 * its text content directly, so the element is the only state. One constructor creates a detached
 * element with the given index; the other wraps an existing element and requires it to carry an
 * Index attribute.
 */
using System;
using System.Xml.Linq;
using IXVIVEL.XdefML;

namespace IXVIVEL.XdefML
{
    internal class FunctionArgument : IFunctionArgument
    {

        private readonly XElement argumentElement;     
        private XNamespace dns = NamespaceManager.defaultNamespace;

        internal FunctionArgument(int argumentIndex)
        {
            argumentElement = new XElement(dns + "Argument");
            Index = argumentIndex;
        }

        internal FunctionArgument(XElement argumentElement)
        {
            this.argumentElement = argumentElement;

            // Index is required here because the Index getter parses the attribute and has no
            // fallback for its absence.
            if (argumentElement.GetAttributeValue("Index") == null)
            {
                throw new MandatoryElementNotSpecifiedException("Index");
            }
        }

        public int Index
        {
            get
            {
                return int.Parse(argumentElement.GetAttributeValue("Index"));
            }
            set
            {
                argumentElement.SetAttributeValue("Index", value);
            }
        }

        public string PropagateReference
        {
            get
            {
                return argumentElement.GetAttributeValue("PropagateReference");
            }
            set
            {
                // Assigning null removes the PropagateReference attribute rather than writing
                // empty text.
                argumentElement.SetAttributeValue("PropagateReference", value);
            }
        }

        public string? Value
        {
            get
            {
                return argumentElement.Value;
            }
            set
            {
                // Assigning replaces all child nodes of the element with a single text node.
                argumentElement.Value = value;
            }
        }
    }
}
