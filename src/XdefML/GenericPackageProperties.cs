/*
 * Wraps a package Properties element where only the settings collection is backed by XML; that
 * collection is built once in the constructor over the element and returned by Settings. Every
 * constraint property, from TotalPackageSize to DefaultComplement, returns null from its getter
 * and discards any value given to its setter, leaving the XML untouched.
 */
using System.Xml.Linq;
using IXVIVEL.XdefML;

namespace IXVIVEL.XdefML
{
    public class GenericPackageProperties : IGenericPackageProperties
    {
        private ISettingsCollection<ISetting> _settings;
        private readonly XElement _propertiesElement;

        internal GenericPackageProperties(XElement propertiesElement)
        {
            _propertiesElement = propertiesElement;
            CreateAllProperties();
        }

        /// <summary>
        /// Getter returns null and setter ignores its value; the same holds for each Default
        /// constraint property below.
        /// </summary>
        public ITotalPackageSizeContraint TotalPackageSize
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public IElementConstraint DefaultWordSize
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public IElementConstraint DefaultParity
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public IElementConstraint DefaultJustification
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public IElementConstraint DefaultNumberOfDataBits
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public IElementConstraint DefaultMostSignificantBit
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public IElementConstraint DefaultMask
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public IElementConstraint DefaultComplement
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public ISettingsCollection<ISetting> Settings => _settings;

        /// <summary>
        /// Called only from the constructor, so the settings collection is created once per
        /// instance and shares the stored Properties element.
        /// </summary>
        private void CreateAllProperties()
        {
            this._settings = XdefMLPartBuilder.BuildSettingsCollection(_propertiesElement);
        }
    }
}
