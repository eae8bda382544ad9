/*
 * Adds an Orientation attribute to the shared parameter behaviour of ParameterBase.
 */
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    class Parameter : ParameterBase, IParameter,IParameterBase, IOccurrences
    {
        internal Parameter(XElement parameterElement) : base(parameterElement) { }
        internal Parameter() { }

        public IXVIVEL.Common.DataTypes.ParameterDirection? Orientation
        {
            get
            {
                // ToEnum yields a nullable value, so Orientation can be null; parameterElement
                // comes from ParameterBase.
                return parameterElement.GetAttributeValue("Orientation").ToEnum<IXVIVEL.Common.DataTypes.ParameterDirection>();
            }
            set
            {
                parameterElement.SetAttributeValue<IXVIVEL.Common.DataTypes.ParameterDirection>("Orientation", value);
            }
        }
    }
}
