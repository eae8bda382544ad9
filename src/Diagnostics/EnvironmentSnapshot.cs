/*
 * Captures the machine, time, app domain, thread and principal at the moment an instance is
 * created. It carries those values through custom ISerializable serialization, so a deserialized
 * copy reports the original environment rather than the reader's.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;

namespace IXVIVEL.Diagnostics
{
    [Serializable]
    public class EnvironmentSnapshot : ISerializable, IEnvironmentSnapshot
    {
        /// <summary>
        /// Field initializers run on every construction, including the serialization constructor,
        /// which then overwrites them with the stored values.
        /// </summary>
        private string machineName = Environment.MachineName;
        /// <summary>
        /// Local time, not UTC.
        /// </summary>
        private DateTime date = DateTime.Now;
        /// <summary>
        /// Nothing here fills the call stack, so it stays empty unless restored from serialized
        /// data.
        /// </summary>
        private string callStack = String.Empty;
        private string applicationDomainName = AppDomain.CurrentDomain.FriendlyName;
        private string threadId = Thread.CurrentThread.ManagedThreadId.ToString();
        private string threadUser = Thread.CurrentPrincipal.Identity.Name;
        private string assemblyVersion = Assembly.GetCallingAssembly().FullName;

        public EnvironmentSnapshot()
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Key names here must match those read in the serialization constructor; renaming one
            // makes older payloads fail to load.
            info.AddValue("MachineName", machineName);
            info.AddValue("Date", date);
            info.AddValue("CallStack", callStack);
            info.AddValue("ApplicationDomainName", applicationDomainName);
            info.AddValue("ThreadId", threadId);
            info.AddValue("ThreadUser", threadUser);
        }

        /// <summary>
        /// Called by the formatter during deserialization; a missing key throws
        /// SerializationException.
        /// </summary>
        public EnvironmentSnapshot(SerializationInfo info, StreamingContext context)
        {
            machineName = info.GetString("MachineName");
            date = info.GetDateTime("Date");
            callStack = info.GetString("CallStack");
            applicationDomainName = info.GetString("ApplicationDomainName");
            threadId = info.GetString("ThreadId");
            threadUser = info.GetString("ThreadUser");
        }


        public string MachineName
        {
            get { return machineName; }
        }

        public DateTime Date
        {
            get { return date; }
        }

        public string CallStack
        {
            get { return callStack; }
        }

        public string ApplicationDomainName
        {
            get { return applicationDomainName; }
        }

        public string ThreadId
        {
            get { return threadId; }
        }

        public string ThreadUser
        {
            get { return threadUser; }
        }
    }
}
