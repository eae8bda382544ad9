/*
 * Holds the two XML namespaces used to qualify element names: the default XdefML namespace and the
 * xidML namespace used for parameter elements.
 */
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    class NamespaceManager
    {
        public NamespaceManager()
        {
        }
        /// <summary>
        /// Default namespace for XDEFML
        /// <para/>http://www.xidml.org/xdefml
        /// </summary>
        internal static XNamespace defaultNamespace = (XNamespace)"http://www.xidml.org/xdefml";
        internal static XNamespace xidMLNamespace = (XNamespace)"http://www.xidml.org/xidml";

    }
}
