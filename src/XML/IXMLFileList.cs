/*
 * Declares an enumerable collection of IXMLFile objects keyed by file name, searchable by name or
 * by file instance.
 */
using System.Collections.Generic;

namespace IXVIVEL.XML
{
    public interface IXMLFileList
    {
        IEnumerator<IXMLFile> GetEnumerator();

        IXMLFile this[string fileName] { get; set; }

        bool HasNamedFile(string fileName);

        bool ContainsFile(IXMLFile file);

        void AddFile(string fileName, IXMLFile file);

        bool TryAddFile(string fileName, IXMLFile file);

        void AddFile(IXMLFile file);

        bool RemoveFile(string fileName);

        /// <summary>
        /// GetFile has no return value and hands the file back only through its out argument;
        /// TryGetFile also returns a bool.
        /// </summary>
        void GetFile(string fileName, out IXMLFile file);

        bool TryGetFile(string fileName, out IXMLFile file);

        int Count { get; }

        string[] FileNames { get; }

        IXMLFile[] Files { get; }
    }
}
