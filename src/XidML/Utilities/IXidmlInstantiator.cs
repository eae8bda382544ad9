/*
 * Declares the entry points that turn an XdefML instrument definition, given as a stream, a file
 * path or a loaded document, into an example XidML file or a single instrument with its
 * parameters, plus standalone links and generic packages.
 */
using System.IO;
using IXVIVEL.XdefML;

namespace IXVIVEL.XidML.Utilities
{
    public interface IXidmlInstantiator
    {
        /// <summary>
        /// The stream overload takes an instrument name where the other overloads take a flattening
        /// flag.
        /// </summary>
        IXidMLFile InstantiateFile(MemoryStream xdefmlStream, bool instantiateLinks = false, bool instantiateGenericPackages = false, string instrumentName = null);
        IXidMLFile InstantiateFile(string xdefmlFilePath, bool instantiateLinks = false, bool instantiateGenericPackages = false, bool flattenParameters = false);
        IXidMLFile InstantiateFile(IXdefMLDocument xdefmlDocument, bool instantiateLinks = false, bool instantiateGenericPackages = false, bool flattenParameters = false);
        IXidmlInstrumentContainer InstantiateInstrument(string xdefmlFilePath, bool flattenParameters = false);
        IXidmlInstrumentContainer InstantiateInstrument(IXdefMLDocument xdefmlDocument, bool flattenParameters = false);
        ILink InstantiateLink(IXVIVEL.XdefML.IChannel xdefmlChannel);
        IGenericPackage InstantiateGenericPackage(IGenericPackageDefinition xdefmlGenericPackage);
    }
}
