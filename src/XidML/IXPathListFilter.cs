/*
 * Filter contract that holds an XPath, exposed as a property and through StoreXPath and GetXPath.
 */
namespace IXVIVEL.XidML
{
    public interface IXPathListFilter : IFilter
    {
        string XPath { get; set; }

        void StoreXPath(string xPath);
        string GetXPath();
    }
}
