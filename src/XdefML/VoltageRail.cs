/*
 * Typed views of a VoltageRail element: the base class reads and writes Voltage and Polarity,
 * VoltageRail adds consumed power limits and an optional available power, and SupplyVoltageRail
 * adds a required available power. All values live in attributes, so each instance is a window
 * onto its element, and the same element name is used for both kinds of rail.
 */
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    class VoltageRailBase : IVoltageRailBase
    {
        protected readonly XElement VoltageRailElement;
        protected XNamespace dns = NamespaceManager.defaultNamespace;

        internal VoltageRailBase(XElement voltageRailElement)
        {
            VoltageRailElement = voltageRailElement;
        }

        /// <summary>
        /// Creates a detached element; VoltageRailCollection copies its values into a new element
        /// on insert.
        /// </summary>
        internal VoltageRailBase()
        {
            VoltageRailElement = new XElement(dns + "VoltageRail");
        }

        public float Voltage
        {
            get
            {
                return float.Parse(VoltageRailElement.GetAttributeValue("Voltage"), System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                VoltageRailElement.SetAttributeValue("Voltage",value);
            }
        }

        public VoltagePolarity Polarity
        {
            get
            {
                // Value on the nullable result throws InvalidOperationException when ToEnum yields
                // no value, so an unreadable Polarity fails here instead of returning a default.
                return VoltageRailElement.GetAttributeValue("Polarity").ToEnum<VoltagePolarity>().Value;
            }
            set
            {
                VoltageRailElement.SetAttributeValue<VoltagePolarity>("Polarity", value);
            }
        }
    }

    class VoltageRail : VoltageRailBase, IVoltageRail
    {
        internal VoltageRail(XElement voltageRailElement)
            : base(voltageRailElement)
        {
        }

        internal VoltageRail() :base()
        {
        }

        public float MinimumPowerConsumedInWatts
        {
            get
            {
                // Both power limits are parsed with the invariant culture, matching the text
                // VoltageRailCollection compares when removing.
                return float.Parse(VoltageRailElement.GetAttributeValue("MinimumPowerConsumedInWatts"), System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                VoltageRailElement.SetAttributeValue("MinimumPowerConsumedInWatts",value);
            }
        }

        public float MaximumPowerConsumedInWatts
        {
            get
            {
                return float.Parse(VoltageRailElement.GetAttributeValue("MaximumPowerConsumedInWatts"), System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                VoltageRailElement.SetAttributeValue("MaximumPowerConsumedInWatts",value);
            }
        }

        public float? PowerAvailableInWatts
        {
            get
            {
                // Unlike SupplyVoltageRail, the value here is nullable; the text is passed through
                // ToNullableVersion with an invariant-culture float.Parse.
                return VoltageRailElement.GetAttributeValue("PowerAvailableInWatts").ToNullableVersion(s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture));
            }
            set
            {
                VoltageRailElement.SetAttributeValue("PowerAvailableInWatts", value);
            }
        }
    }

    class SupplyVoltageRail : VoltageRailBase, ISupplyVoltageRail
    {
        internal SupplyVoltageRail(XElement voltageRailElement)
            : base(voltageRailElement)
        {
        }

        internal SupplyVoltageRail() : base()
        {
        }

        public float PowerAvailableInWatts
        {
            get
            {
                // Required here: a missing or non-numeric attribute makes float.Parse throw.
                return float.Parse(VoltageRailElement.GetAttributeValue("PowerAvailableInWatts"), System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                VoltageRailElement.SetAttributeValue("PowerAvailableInWatts",value);
            }
        }
    }
}
