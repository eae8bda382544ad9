/*
 * Mode/value pair whose mode is kept as the ID attribute of the value node's parent, with the
 * value converted to and from the node text by the supplied functions.
 */
using System;

namespace IXVIVEL.XidML
{
    internal class XidmlParameterModeValuePair<T> : XidmlModeValuePair<T>
    {
        private readonly string _parameterPropertyName;

        internal XidmlParameterModeValuePair(IXidMLNode node, Func<string, T> toType, Func<T, string> toString, string parameterPropertyName)
            : base(node, toType, toString)
        {
            _parameterPropertyName = parameterPropertyName;
        }

        public override string Mode
        {
            get { return Node.ParentNode.GetAttributeValue("ID"); }
            set
            {
                // Null or empty modes are ignored; otherwise the ID attribute is updated when
                // present and added when not, so the parent never gets a second ID.
                if (!string.IsNullOrEmpty(value))
                {
                    if (Node.ParentNode.AttributeExists("ID"))
                    {
                        Node.ParentNode.SetAttributeValue("ID", value);
                    }
                    else
                    {
                        Node.ParentNode.AddAttribute("ID", value);
                    }
                }
            }
        }

        /// <summary>
        /// Each read parses the current node text again with _toType, so no converted value is
        /// cached.
        /// </summary>
        public T Value
        {
            get { return _toType(Node.Value); }
            set { Node.Value = (_toString(value)); }
        }

    }
}
