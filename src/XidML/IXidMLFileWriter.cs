/*
 * Saves a file model to a URI, to a URL string, or into a stream.
 */
using System;
using System.IO;

namespace IXVIVEL.XidML
{
    public interface IXidMLFileWriter
    {
        void WriteFile(IXidMLFile xidMLFile, Uri fileURL);
        void WriteFile(IXidMLFile xidMLFile, string fileURL);
        void WriteStream(IXidMLFile xidMLFile, Stream stream);
    }
}
