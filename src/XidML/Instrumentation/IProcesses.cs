namespace IXVIVEL.XidML.Instrumentation
{
    /// <summary>
    /// Lets a component find processes by package, parameter or vendor name, where the first match
    /// wins.
    /// </summary>
    public interface IProcesses
    {
        IProcessCollection Processes { get; }

        #region Process
        bool ProcessWithPackageNameExists(string packageName);

        bool ProcessWithParameterNameExists(string parameterName);

        /// <summary>
        /// Gets the first process instance that has no package name.
        /// </summary>
        /// <returns>Returns the first process instance that has no package name.</returns>
        IProcess GetDefaultProcess();

        /// <summary>
        /// Gets the first process instance that has the specified package name.
        /// </summary>
        /// <param name="packageName">Name of the package.</param>
        /// <returns>Returns the process instance that has the specified package name.</returns>
        IProcess GetProcessUsingPackageName(string packageName);

        /// <summary>
        /// Narrows the search to references made under the given mode.
        /// </summary>
        IProcess GetProcessUsingPackageName(string packageName, string mode);
        

        /// <summary>
        /// Gets the first process instance that has the specified parameter name.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>Returns the process instance that has the specified parameter name.</returns>
        IProcess GetProcessUsingParameterName(string parameterName);

        /// <summary>
        /// Gets the first process instance that has the specified vendor name.
        /// </summary>
        /// <param name="vendorName">Name of the vendor.</param>
        /// <returns>Returns the process instance that has the specified vendor name.</returns>
        IProcess GetProcessUsingVendorName(string vendorName);

        void removeAllProcesses();
        void RemoveProcessWithPackageName(string packageName);
        void RemoveProcessWithParameterName(string parameterName);
        void RemoveProcessWithVendorName(string vendorName);
        IProcess AddProcess();
        /// <summary>
        /// Creates a process that already refers to the given packages.
        /// </summary>
        IProcess AddProcess(System.Collections.Generic.IList<IPackage> pacakges);
        #endregion
    }
}
