/*
 * Wraps a Range element and keeps Maximum and Minimum as raw attribute strings and StepSize as a
 * float. These sit on top of the shared value constraints, which the base class reads from the
 * same element. The parameterless constructor creates a detached Range element in the default
 * namespace.
 */
using System;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    class Range : ValueCoreConstraintsBase, IRange
    {
        readonly XElement constraintElement;
        internal Range() : this(new XElement(NamespaceManager.defaultNamespace+"Range")){}
        internal Range(XElement constraintElement) : base(constraintElement) { this.constraintElement = constraintElement; }

        public string Maximum
        {
            get
            {
                return constraintElement.GetAttributeValue("Maximum");
            }
            set
            {
                constraintElement.SetAttributeValue("Maximum", value);
            }
        }

        public string Minimum
        {
            get
            {
                return constraintElement.GetAttributeValue("Minimum");
            }
            set
            {
                constraintElement.SetAttributeValue("Minimum", value);
            }
        }

        public float? StepSize
        {
            get
            {
                // Both directions use the invariant culture, so 0.5 is stored as 0.5 even where
                // the local decimal separator is a comma. Setting null removes the attribute.
                return constraintElement.GetAttributeValue("StepSize").ToNullableVersion(s => Single.Parse(s, System.Globalization.CultureInfo.InvariantCulture));
            }
            set
            {
                constraintElement.SetAttributeValue("StepSize", value.HasValue ? value.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : null);
            }
        }
    }
}
