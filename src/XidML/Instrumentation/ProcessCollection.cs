 /*
  * Holds an in-memory list of process objects and answers lookups over it. The default process is
  * the first one with no package references, and a package lookup returns the first process whose
  * references contain the name. ProcessExists builds on GetProcess and turns a null result into an
  * exception. Only internal code can add items, and nothing here writes back to the XML.
  */
 using System;
 using System.Collections.Generic;

namespace IXVIVEL.XidML.Instrumentation
{
    /// <summary>
    /// Collection of processes
    /// </summary>
    internal class ProcessCollection : IProcessCollection
    {
        /// <summary>
        /// Kept in insertion order, which decides which process the first-match lookups return.
        /// </summary>
        private readonly List<IProcess> mProcesses;
	
        internal ProcessCollection()
        {
            mProcesses = new List<IProcess>();
        }
        
        /// <summary>
        /// Lets a builder that already knows the match count, as ProcessesHelper.GetProcesses does,
        /// size the list up front.
        /// </summary>
        internal ProcessCollection(int capacity)
        {
            mProcesses = new List<IProcess>(capacity);
        }
		
        /// <summary>
        /// Enumerates the live list, so adding a process while enumerating makes List&lt;T&gt;
        /// throw InvalidOperationException.
        /// </summary>
        public IEnumerator<IProcess> GetEnumerator()
        {
            return mProcesses.GetEnumerator();
        }
        
        #region IProcessCollection Members

        public int Count
        {
            get
            {
                return mProcesses.Count;
            }
        }

        /// <summary>
        /// Throws NonExistentProcessException when no process references the package.
        /// </summary>
        public void ProcessExists(string packageName)
        {
            if (GetProcess(packageName) == null)
            {
                throw new NonExistentProcessException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "No process references the package '{0}'", packageName));
            }
        }

        /// <summary>
        /// The first process with no package reference. A collection cannot add a process to the
        /// XML, so with none it throws NonExistentProcessException, as
        /// ProcessesHelper.GetDefaultProcess does.
        /// </summary>
        public IProcess GetDefaultProcess()
        {
            foreach (IProcess process in mProcesses)
            {
                if (process.PackageReferences.Count == 0)
                {
                    return process;
                }
            }
            throw new NonExistentProcessException("No process with zero package references exists");
        }

        /// <summary>
        /// The first process that references the package, with or without a mode, or null.
        /// </summary>
        public IProcess GetProcess(string packageName)
        {
            // An empty name is rejected the same way as null, with ArgumentNullException.
            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName");
            }

            foreach (IProcess process in mProcesses)
            {
                if (process.PackageReferences.Contains(packageName))
                {
                    return process;
                }
            }
            return null;
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion



        #region internal Methods

        /// <summary>
        /// Null is rejected before it reaches the list, so the lookups never meet a null element.
        /// </summary>
        internal void Add(IProcess parser)
        {
            if (parser == null)
            {
                throw new ArgumentNullException("instrument");
            }
            mProcesses.Add(parser);
        }

        #endregion

        #region protected Methods
        /// <summary>
        /// Copies into a new list and wraps it as read-only, so later Add calls do not show up in
        /// the returned snapshot.
        /// </summary>
        protected IList<IProcess> GetProcesses()
        {
            List<IProcess> list = new List<IProcess>();
            foreach (IProcess intf in this.mProcesses)
            {
                list.Add(intf);
            }
            return list.AsReadOnly();
        }



        #endregion
    }
}
