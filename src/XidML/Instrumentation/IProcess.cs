/*
 * Declares a process that holds parameters and refers by name to packages and algorithms,
 * optionally qualified by a mode. Package and algorithm references each have add, remove, exists
 * and listing members, in forms with and without a mode, plus bulk forms that take lists of string
 * pairs. Algorithm input and output arguments bind an argument name to a parameter reference,
 * again with and without a mode. Mode lists report which modes the packages and algorithms use.
 */
using System.Collections.Generic;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XidML.Parameters;

namespace IXVIVEL.XidML.Instrumentation
{
    public interface IProcess : ISettings, IParameters
    {
        /// <summary>
        /// Tells whether VendorName has a value.
        /// </summary>
        bool HasValueVendorName { get; }
        string VendorName { get; set; }
        IPackagesCollection Packages { get; }
        IList<string> ModesUsedByPackages { get; }
        bool SupportsModes { get; }

        /// <summary>
        /// The mode parameter is optional and may be omitted.
        /// </summary>
        IPackageDetailsCollection GetPackageDetalis(string mode = "");

        #region PackageRefernce
        /// <summary>
        /// Package reference overloads accept either the package object or its name, each with or
        /// without a mode.
        /// </summary>
        void AddPackageReference(IPackage package);
        void AddPackageReference(IPackage package, string mode);
        void AddPackageReference(string packageName);
        void AddPackageReference(string packageName, string mode);

        void removeAllPackageReferences();
        void RemovePackageReference(string packageName);
        void RemovePackageReference(string packageName, string mode);
        /// <summary>
        /// Takes a list of string pairs, the same shape that AddAlgorithmReferences takes.
        /// </summary>
        void RemovePackageReferences(IList<System.Tuple<string, string>> packageModeList);

        bool PackageReferenceExists(string packageName);
        bool PackageReferenceExists(string packageName, string mode);

        #region MODES
        /// <summary>
        /// Will Get a list of all Packages, including modes
        /// </summary>
        IList<string> PackageReferences { get; }
        /// <summary>
        /// Mode-specific counterpart of PackageReferences.
        /// </summary>
        IList<string> GetPackageReferences(string mode);
        #endregion

        #endregion

        #region XidMLPackage
        /// <summary>
        /// Algorithm details, reference names and the modes those algorithms use are exposed
        /// separately; GetAlgorithmDetails narrows the details to one mode.
        /// </summary>
        IAlgorithmDetailsCollection Algorithms { get; }
        IList<string> AlgorithmReferences { get; }
        IList<string> ModesUsedByAlgorithms { get; }

        IAlgorithmDetailsCollection GetAlgorithmDetails(string mode);

        #region MODES
        void AddAlgorithmReference(string algorithmName);
        void AddAlgorithmReference(string algorithmName, string mode);
        /// <summary>
        /// Bulk add from a list of string pairs; RemoveAlgorithmReferences takes the same shape.
        /// </summary>
        void AddAlgorithmReferences(IList<System.Tuple<string, string>> algorithmModeList);
        void removeAllAlgorithms();
        void RemoveAlgorithmReference(string algorithmName);
        void RemoveAlgorithmReference(string algorithmName, string mode);
        void RemoveAlgorithmReferences(IList<System.Tuple<string, string>> packageModeList);
        bool AlgorithmReferenceExists(string algorithmName);
        bool AlgorithmReferenceExists(string algorithmName, string mode);
        /// <summary>
        /// Mode-filtered list of algorithm reference names.
        /// </summary>
        IList<string> GetAlgorithmReferencesWithMode(string mode);
        #endregion
        #endregion


        #region Mode

        /// <summary>
        /// Binds an algorithm input argument to a parameter reference without a mode; such a
        /// binding is removed with RemoveAlgorithmInputArgumentWithNoMode.
        /// </summary>
        void AddAlgorithmInputArgument(string algorithmName, string argumentName, string parameterReference);
        void RemoveAlgorithmInputArgumentWithNoMode(string algorithmName, string argumentName);

        /// <summary>
        /// Mode-qualified form. The mode comes before the argument name, and all four parameters
        /// are strings, so swapped arguments still compile.
        /// </summary>
        void AddAlgorithmInputArgument(string algorithmName, string mode, string argumentName, string parameterReference);
        void RemoveAlgorithmInputArgumentWithMode(string algorithmName, string mode, string argumentName);

        /// <summary>
        /// Output argument members mirror the input argument members, including the mode position.
        /// </summary>
        void AddAlgorithmOutputArgument(string algorithmName, string argumentName, string parameterReference);
        void RemoveAlgorithmOutputArgumentWithNoMode(string algorithmName, string argumentName);

        void AddAlgorithmOutputArgument(string algorithmName, string mode, string argumentName, string parameterReference);
        void RemoveAlgorithmOutputArgumentWithMode(string algorithmName, string mode, string argumentName);
        #endregion
    }
}
