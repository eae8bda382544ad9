/*
 * Public factory that returns a new CmdMLFileWriter on each call.
 */
namespace IXVIVEL.CmdMLApi
{
    public sealed class CmdMLFileWriterFactory
    {
        private CmdMLFileWriterFactory()
        {
        }

        public static ICmdMLFileWriter Create()
        {
            return new CmdMLFileWriter();
        }
    }
}
