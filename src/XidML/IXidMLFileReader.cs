/*
 * Loads an XidML file model either from a URL string or from a memory stream.
 */
using System.IO;

namespace IXVIVEL.XidML
{
    public interface IXidMLFileReader
    {
        IXidMLFile ReadFile(string fileURL);
        IXidMLFile ReadFile(MemoryStream ms);
    }
}
