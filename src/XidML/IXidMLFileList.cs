/*
 * Holds XidML file objects keyed by file name, with enumeration, an indexer and arrays of names
 * and files. Add and get come in pairs, where the Try form returns a bool.
 */
using System.Collections.Generic;

namespace IXVIVEL.XidML
{
    public interface IXidMLFileList
    {
        IEnumerator<IXidMLFile> GetEnumerator();
        IXidMLFile this[string fileName] { get; set; }
        bool HasNamedFile(string fileName);
        bool ContainsFile(IXidMLFile file);
        void AddFile(string fileName, IXidMLFile file);
        bool TryAddFile(string fileName, IXidMLFile file);
        /// <summary>
        /// Adds a file without an explicit name.
        /// </summary>
        void AddFile(IXidMLFile file);
        bool RemoveFile(string fileName);
        /// <summary>
        /// Returns the file only through the out parameter; TryGetFile also reports whether it was
        /// found.
        /// </summary>
        void GetFile(string fileName, out IXidMLFile file);
        bool TryGetFile(string fileName, out IXidMLFile file);

        int Count { get; }
        string[] FileNames { get; }
        IXidMLFile[] Files { get; }
    }
}
