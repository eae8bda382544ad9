/*
 * Public entry point that hands out a new CmdMLFileManager on each call.
 */
namespace IXVIVEL.CmdMLApi
{
    public sealed class CmdMLFileManagerFactory
    {
        private CmdMLFileManagerFactory()
        {
        }

        public static ICmdMLFileManager Create()
        {
            return new CmdMLFileManager();
        }
    }
}
