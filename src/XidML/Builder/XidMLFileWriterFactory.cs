/*
 * Creates a new XidML file writer on each call, with no version involved.
 */
namespace IXVIVEL.XidML.Builder
{
	public class XidMLFileWriterFactory : IXidMLFileWriterFactory
    {
        public IXidMLFileWriter Create()
        {
            return new XidMLFileWriter();
        }
    }
}
