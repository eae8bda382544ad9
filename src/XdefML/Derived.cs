/*
 * Represents a derived value as a function name plus a collection of function arguments, both kept
 * on one Derived element. The conditional-setting properties forward to a ValueCoreConstraintsBase
 * built over that same element, so both objects edit a single XML node.
 */
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    class Derived : IDerived , IValueCoreConstraints , IConditionalSetting
	{
        private readonly XElement derivedElement;

        private ISimpleCollection<IFunctionArgument> arguments;

        private readonly IValueCoreConstraints valueCoreConstraints;

        #region Namespaces
        /// <summary>
        /// This field holds the xidML namespace, so a newly created Derived element is placed in
        /// it.
        /// </summary>
        XNamespace dns = NamespaceManager.xidMLNamespace;
        #endregion Namespaces

        internal Derived()
        {
            derivedElement = new XElement(dns + "Derived");
            valueCoreConstraints = new ValueCoreConstraintsBase(derivedElement);
            arguments = XdefMLPartBuilder.BuildFunctionArgsCollection(derivedElement);
        }

        internal Derived(XElement derivedElement)
        {
            this.derivedElement = derivedElement;
            // The helper wraps derivedElement itself, so values set through the forwarded
            // properties appear on this node.
            this.valueCoreConstraints = new ValueCoreConstraintsBase(derivedElement);
            arguments = XdefMLPartBuilder.BuildFunctionArgsCollection(derivedElement);
        }

        public string FunctionName
        {
            // FunctionName is an attribute with no namespace.
            get { return derivedElement.GetAttributeValue("FunctionName"); }
            set { derivedElement.SetAttributeValue("FunctionName", value); }
        }

        public ISimpleCollection<IFunctionArgument> Arguments
        {
            get { return arguments; }
        }

        #region IConditionalSetting implementation

        public string ConditionalSettingName
        {
            get { return valueCoreConstraints.ConditionalSettingName; }
            set { valueCoreConstraints.ConditionalSettingName = value; }
        }

        public string ConditionalSettingValue
        {
            get { return valueCoreConstraints.ConditionalSettingValue; }
            set { valueCoreConstraints.ConditionalSettingValue = value; }
        }
        #endregion IConditionalSetting implementation
    }
}
