using System.Collections.Generic;

namespace IXVIVEL.XidML.Instrumentation
{
    /// <summary>
    /// Processes are identified by the name of the package they use.
    /// </summary>
    public interface IProcessCollection : IEnumerable<IProcess>
    {
        /// <summary>
        /// Gets the number of processes in the collection.
        /// </summary>
        int Count {get; }

        /// <summary>
        /// Checks for the specified process.
        /// </summary>
        /// <param name="packageName">The name of the package to look for</param>
        void ProcessExists(string packageName);

        /// <summary>
        /// Returns the default process 
        /// </summary>
        /// <returns>Returns the first process that has no package name. Will create a new process if non exist.</returns>
        IProcess GetDefaultProcess();

        /// <summary>
        /// Gets the process.
        /// </summary>
        /// <param name="packageName">The name of the package used by the process to look for.</param>
        /// <returns>The referenced process from the collection. If the process does not exist then a null value is returned.</returns>
        IProcess GetProcess(string packageName);
    }
}
