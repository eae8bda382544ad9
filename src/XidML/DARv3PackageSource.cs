using System.Xml.XPath;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
}
