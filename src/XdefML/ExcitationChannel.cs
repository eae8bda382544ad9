/*
 * Wraps one ExcitationChannel XML element and exposes its attributes as typed properties, reading
 * and writing the element directly so that every set changes that element at once. Text is parsed
 * on each get, so a missing or malformed attribute shows up as an exception from the Parse call
 * instead of a default value.
 */
using System.Xml.Linq;
using System.Globalization;

namespace IXVIVEL.XdefML
{
    class ExcitationChannel : IExcitationChannel
    {
        XNamespace dns = NamespaceManager.defaultNamespace;
        private readonly XElement ExcitationChannelElement;

        /// <summary>
        /// Builds a detached element. Values set on such an instance stay in it, and inserting it
        /// into an ExcitationChannelCollection copies them into a new element instead of attaching
        /// this one.
        /// </summary>
        internal ExcitationChannel()
        {
            ExcitationChannelElement = new XElement(dns + "ExcitationChannel");
        }

        /// <summary>
        /// Wraps an element that already sits in a document, so later sets change that document.
        /// </summary>
        internal ExcitationChannel(XElement excitationChannelElement)
        {
            ExcitationChannelElement = excitationChannelElement;
        }

        public string ExcitationChannelType
        {
            get
            {
                return ExcitationChannelElement.GetAttributeValue("ExcitationChannelType");
            }
            set
            {
                ExcitationChannelElement.SetAttributeValue("ExcitationChannelType", value);
            }
        }

        public int ExcitationChannelCount
        {
            get
            {
                // Parsed with the invariant culture; XElement.SetAttributeValue writes an int
                // without culture formatting, so a value of 4 round-trips as "4".
                return int.Parse(ExcitationChannelElement.GetAttributeValue("ExcitationChannelCount"), CultureInfo.InvariantCulture);
            }
            set
            {
                ExcitationChannelElement.SetAttributeValue("ExcitationChannelCount", value);
            }
        }

        public bool PositiveSevenVolts
        {
            get
            {
                // bool.Parse ignores case, so both "true" as written by SetAttributeValue and
                // "True" as written by the collection are accepted; other text throws.
                return bool.Parse(ExcitationChannelElement.GetAttributeValue("PositiveSevenVolts"));
            }
            set
            {
                ExcitationChannelElement.SetAttributeValue("PositiveSevenVolts", value);
            }
        }

        public bool NegativeSevenVolts
        {
            get
            {
                return bool.Parse(ExcitationChannelElement.GetAttributeValue("NegativeSevenVolts"));
            }
            set
            {
                ExcitationChannelElement.SetAttributeValue("NegativeSevenVolts", value);
            }
        }

        public bool PositiveTwelveVolts
        {
            get
            {
                return bool.Parse(ExcitationChannelElement.GetAttributeValue("PositiveTwelveVolts"));
            }
            set
            {
                ExcitationChannelElement.SetAttributeValue("PositiveTwelveVolts", value);
            }
        }

        public bool NegativeTwelveVolts
        {
            get
            {
                return bool.Parse(ExcitationChannelElement.GetAttributeValue("NegativeTwelveVolts"));
            }
            set
            {
                ExcitationChannelElement.SetAttributeValue("NegativeTwelveVolts", value);
            }
        }

        public bool FifteenVolts
        {
            get
            {
                return bool.Parse(ExcitationChannelElement.GetAttributeValue("FifteenVolts"));
            }
            set
            {
                ExcitationChannelElement.SetAttributeValue("FifteenVolts", value);
            }
        }

        public float ExcitationEfficiency
        {
            get
            {
                // Float attributes are parsed with the invariant culture, so "0.85" reads as 0.85
                // even where the current culture uses a comma.
                return float.Parse(ExcitationChannelElement.GetAttributeValue("ExcitationEfficiency"), CultureInfo.InvariantCulture);
            }
            set
            {
                ExcitationChannelElement.SetAttributeValue("ExcitationEfficiency", value);
            }
        }

        public float ExcitationMaximumCurrent
        {
            get
            {
                return float.Parse(ExcitationChannelElement.GetAttributeValue("ExcitationMaximumCurrent"), CultureInfo.InvariantCulture);
            }
            set
            {
                ExcitationChannelElement.SetAttributeValue("ExcitationMaximumCurrent", value);
            }
        }
    }
}
