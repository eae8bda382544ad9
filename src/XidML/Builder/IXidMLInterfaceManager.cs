/*
 * Entry point that bundles the file, reader and writer factories with the component builder, so
 * one object gives access to every creation path.
 */
namespace IXVIVEL.XidML.Builder
{
    public interface IXidMLInterfaceManager
    {
        IXidMLFileFactory XidMLFileFactory { get; }
        IXidMLFileWriterFactory XidMLFileWriterFactory { get; }
        IXidMLFileReaderFactory XidMLFileReaderFactory { get; }
        IFtiComponentBuilder ComponentBuilder { get; }
    }
}
