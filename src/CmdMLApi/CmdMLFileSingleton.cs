/*
 * Holds one process-wide XmlDocument slot, set by the reader's ReadSingleton and the writer's
 * WriteSingleton.
 */
using System.Xml;

namespace IXVIVEL.CmdMLApi
{
    public sealed class CmdMlFileSingleton
    {
        private static CmdMlFileSingleton _instance = null;
        private static readonly object _lockObject = new object();

        private CmdMlFileSingleton()
        {
        }

        public static CmdMlFileSingleton Instance
        {
            get
            {
                // Double-checked locking: the lock is taken only while no instance exists, and the
                // second check stops two threads from both creating one.
                if (_instance == null)
                {
                    lock (_lockObject)
                    {
                        if (_instance == null)
                        {
                            _instance = new CmdMlFileSingleton();
                        }
                    }
                }
                return _instance;
            }
        }

        public XmlDocument XMLDoc { get; set; }
    }
}
