/*
 * Exposes a variable-string constraint as typed properties over the attributes of one XML element;
 * the same element is passed to ValueCoreConstraintsBase, so both layers edit one shared element.
 */
using IXVIVEL.Common.DataTypes;
using System.Collections.Generic;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    internal class VariableString : ValueCoreConstraintsBase, IVariableString, IValueCoreConstraints, IConditionalSetting
    {
        private readonly XElement constraintElement;

        /// <summary>
        /// Defaults to a new, empty VariableString element in the default namespace.
        /// </summary>
        internal VariableString() : this(new XElement(NamespaceManager.defaultNamespace + "VariableString")) { }
        internal VariableString(XElement constraintElement) : base(constraintElement)
        {
            this.constraintElement = constraintElement;
        }
        public CharacterEncoding? Encoding
        {
            get => this.constraintElement.GetAttributeValue("Encoding").ToEnum<CharacterEncoding>();
            // The setter passes SetAttributeValue a map from underscore to hyphen, while the
            // getter's ToEnum call receives no such map.
            set => this.constraintElement.SetAttributeValue("Encoding", value, new Dictionary<string, string> { { "_", "-" } });
        }
        public int? MaximumSizeInBytes
        {
            // The sizes are parsed with int.Parse on read, and the setters write whatever they are
            // given without checking one size against the other.
            get => this.constraintElement.GetAttributeValue("MaximumSizeInBytes").ToNullableVersion(int.Parse);
            set => this.constraintElement.SetAttributeValue("MaximumSizeInBytes", value);
        }
        public int? MinimumSizeInBytes
        {
            get => this.constraintElement.GetAttributeValue("MinimumSizeInBytes").ToNullableVersion(int.Parse);
            set => this.constraintElement.SetAttributeValue("MinimumSizeInBytes", value);
        }
        public string RegularExpression
        {
            get => this.constraintElement.GetAttributeValue("RegularExpression");
            set => this.constraintElement.SetAttributeValue("RegularExpression", value);
        }
    }
}
