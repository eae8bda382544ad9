/*
 * Public factory that returns a new CmdMLFileReader on each call.
 */
namespace IXVIVEL.CmdMLApi
{
    public sealed class CmdMLFileReaderFactory
    {
        private CmdMLFileReaderFactory()
        {
        }

        public static ICmdMLFileReader Create()
        {
            return new CmdMLFileReader();
        }
    }
}
