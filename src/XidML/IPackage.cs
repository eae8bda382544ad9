using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.XPath;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XidML.Parameters;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a package object.
    /// </summary>
    public interface IPackage : IFtiComponent
    {
        /// <summary>
        /// Gets the Type of the Package.
        /// </summary>
        string Type { get; }

        /// <summary>
        /// Gets the Subtype of the Package.
        /// </summary>
        string Subtype { get; }

        /// <summary>
        /// Gets/Sets the PackageRate for the Package.
        /// </summary>
        double PackageRate { get; set; }

        /// <summary>
        /// Gets/Sets the ReferencedToAbsoluteTime flag for the Package.
        /// </summary>
        bool ReferencedToAbsoluteTime { get; set; }

        /// <summary>
        /// Gets/Sets the PlaceParametersContigiously flag for the Package.
        /// </summary>
        bool PlaceParametersContiguously { get; set; }

        /// <summary>
        /// Determines if a PackageSource object exists for this Package.
        /// </summary>
        bool HasSource { get; }

        /// <summary>
        /// Determines if a PackageDestination object exists for this Package.
        /// </summary>
        bool HasDestination { get; }

        /// <summary>
        /// Gets the Package Sequencing object for this Package.
        /// </summary>
        ISequencing Sequencing { get; }

        /// <summary>
        /// Determines if the Package Sequencing object exists for this Package.
        /// </summary>
        bool HasSequencing { get; }

        /// <summary>
        /// Adds a Sequencing object to the Package.
        /// </summary>
        /// <returns></returns>
        ISequencing AddSequencing();

        /// <summary>
        /// Gets the Mapping Collection object for objects that define the mapping between data content and data
        /// content locations within a Package.
        /// </summary>
        IMappingCollection Mappings { get; }

        /// <summary>
        /// Removes a mapping between a data content and a specified data content location within a Package.
        /// </summary>
        void RemoveMapping(IPackageContentLocation location);

        /// <summary>
        /// Gets the Parameter collection of all parameters that make up a package that are instances (owners) of the 
        /// Package, i.e. this has the definition parameters themselves, all other parameters will be references.
        /// </summary>
        IParameterCollection Parameters { get; }

        /// <summary>
        /// Gets a collection of package parameter mapping objects for all parameters referenced by the packag.
        /// </summary>
        KeyedCollection<string, IPackageParameterMapping> ParameterMappings { get; }

        /// <summary>
        /// Gets a collection of packages that are instances (owners) of this Package.
        /// </summary>
        IPackagesCollection Packages { get; }

        /// <summary>
        /// Gets a collection of package mapping objects which refer to embedded packages within this Package.
        /// </summary>
        KeyedCollection<string, IEmbeddedPackageMapping> PackageMappings { get; }

        /// <summary>
        /// Gets a collection of modes used by this Package.
        /// </summary>
        IEnumerable<string> Modes { get; }

        /// <summary>
        /// Determines if a Mode exists for this Package.
        /// </summary>
        bool ModeExists(string mode);

        /// <summary>
        /// Adds a mode to this Package.
        /// </summary>
        void AddMode(string mode);

        /// <summary>
        /// Sets the mode to be used for this Package.
        /// </summary>
        /// <param name="mode"></param>
        void SetMode(string mode);

        /// <summary>
        /// Removes a mode from this Package.
        /// </summary>
        void RemoveMode(string mode);

        /// <summary>
        /// Takes the specified mode out of the list of mode for the package.
        /// Note that another mode must be specified first (if there are modes) using "SetMode"
        /// if there are more than one mode associated with a package
        /// </summary>
        /// <param name="mode"></param>
        /// <returns>True if successful, otherwise False</returns>
        bool TryRemoveMode(string mode);

        /// <summary>
        /// Gets a collection of fill values associated with this Package.
        /// </summary>
        IFillValueCollection FillValues { get; }

        /// <summary>
        /// Gets a collection of package fill value mapping objects associated with this Package.
        /// </summary>
        ICollection<IPackageFillValueMapping> FillValueMappings { get; }

        /// <summary> 
        /// Adds a parameter (instance / definition of parameter) to the Package at the stated locations. 
        /// </summary> 
        /// <param name="parameter">The parameter instance to add.</param> 
        /// <param name="location">The location to add the parameter at the specified locations.</param> 
        void AddParameter(IParameter parameter, IPackageContentLocation location);

        /// <summary>
        /// Adds a parameter (instance / definition of parameter) to the Package at the stated locations. 
        /// </summary>
        /// <param name="parameter">The parameter instance to add.</param>
        /// <param name="locations">The locations to add the parameter at the specified locations.</param>
        void AddParameter(IParameter parameter, IList<IPackageContentLocation> locations);

        /// <summary>
        /// Adds a parameter (reference only) to the Package at the stated locations. 
        /// </summary>
        /// <param name="parameterName">The name of the parameter instance to reference.</param>
        /// <param name="location">The location to add the parameter at in the package.</param>
        void AddParameterReference(string parameterName, IPackageContentLocation location);

        /// <summary>
        /// Adds a parameter (reference only) to the Package at the stated locations. 
        /// </summary>
        /// <param name="parameterName">The name of the parameter instance to reference.</param>
        /// <param name="locations">The locations to add the parameter at in the package.</param>
        void AddParameterReference(string parameterName, IList<IPackageContentLocation> locations);

        /// <summary>
        /// Adds a set of existing parameter references at the given locations to the package 
        /// </summary>
        /// <param name="parameterLocations"></param>
        void AddMultipleParameterReferences(IParameterLocationCollection parameterLocations);

        /// <summary>
        /// Adds a fill value to a location in the Package.
        /// </summary>
        /// <param name="value">The value of the fill.</param>
        /// <param name="location">The locations for the fill value.</param>
        void AddFillValue(string value, IPackageContentLocation location);

        /// <summary>
        /// Adds a fill value to locations in the Package.
        /// </summary>
        /// <param name="value">The value of the fill.</param>
        /// <param name="locations">The locations for the fill value.</param>
        void AddFillValue(string value, IList<IPackageContentLocation> locations);

        /// <summary>
        /// Removes the fill value at a location in the package
        /// </summary>
        /// <param name="location"></param>
        void RemoveFillValue(IPackageContentLocation location);

        /// <summary>
        /// Removes the location associated with a fill.
        /// </summary>
        /// <param name="location">The location of the fill to remove.</param>
        void RemoveFillValueLocation(IPackageContentLocation location);

        /// <summary>
        /// Creates and adds a parameter to a location in the Package.
        /// </summary>
        /// <param name="parameterName">The name of the parameter to add.</param>
        /// <param name="location">The locations to add the parameter.</param>
        /// <returns>The parameter that was created and added.</returns>
        IParameter CreateAndAddParameter(string parameterName, IPackageContentLocation location);

        /// <summary>
        /// Creates and adds a parameter to locations in the Package.
        /// </summary>
        /// <param name="parameterName">The name of the parameter to add.</param>
        /// <param name="locations">The locations to add the parameter.</param>
        /// <returns>The parameter that was created and added.</returns>
        IParameter CreateAndAddParameter(string parameterName, IList<IPackageContentLocation> locations);

        /// <summary>
        /// Removes a parameter that is an instance of the Package, throw if not exists
        /// </summary>
        /// <param name="parameterName"></param>
        void RemoveParameterInstance(string parameterName);

        /// <summary>
        /// Tries to remove a parameter that is an instance of the Package
        /// </summary>
        /// <param name="parameterName"></param>
        bool TryRemoveParameterInstance(string parameterName);

        /// <summary>
        /// Removes a parameter reference from the Package.
        /// </summary>
        /// <param name="parameterName"></param>
        void RemoveParameterReference(string parameterName);

        /// <summary>
        /// Renames a reference, throw if no reference exists.
        /// </summary>
        /// <param name="oldName"></param>
        /// <param name="newName"></param>
        void RenameParameterReference(string oldName, string newName);

        /// <summary> 
        /// Attempts to remove a parameter (reference) from the Package. 
        /// </summary> 
        /// <param name="parameterName"></param> 
        bool TryRemoveParameterReference(string parameterName);

        /// <summary>
        /// Tries to remove multiple parameter references, will stop if one is not able to be removed
        /// </summary>
        /// <param name="parameters"></param>
        bool TryRemoveMultipleParameterReferences(ICollection<string> parameters);

        /// <summary> 
        /// Gets the parameter instance (definition) from the Package. 
        /// </summary> 
        /// <param name="parameterName"></param> 
        IParameter GetParameter(string parameterName);

        /// <summary> 
        /// Gets the parameter mapping for a package parameter (instance or reference) 
        /// </summary> 
        /// <param name="parameterName"></param>
        IPackageParameterMapping GetParameterMapping(string parameterName);

        /// <summary> 
        /// Adds a Location to a parameter in the Package and returns the location 
        /// </summary> 
        /// <param name="parameterName"></param> 
        /// <param name="location"></param> 
        /// <returns>The newly added PackageContentLocation</returns> 
        IPackageContentLocation AddLocationToParameter(string parameterName, IPackageContentLocation location);

        /// <summary>
        /// Adds locations to a parameter in the Package.
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="locations"></param>
        void AddMultipleLocationsToParameter(string parameterName, IList<IPackageContentLocation> locations);

        /// <summary> 
        /// Gets a list of parameter locations in the package 
        /// </summary> 
        /// <param name="parameterName"></param>
        IList<IPackageContentLocation> GetParameterLocations(string parameterName);

        /// <summary>
        /// Determines if a Location exists for this package.
        /// </summary>
        bool LocationExists(IPackageContentLocation location);

        /// <summary> 
        /// Determines if a parameter (instance / reference) exists in the Package. 
        /// </summary> 
        /// <param name="parameterName">The name of the parameter to look for.</param> 
        /// <returns>True if the parameter exists, false if not.</returns> 
        bool ParameterExists(string parameterName);

        /// <summary> 
        /// Determines if a parameter (reference) exists in the Package. 
        /// </summary> 
        /// <param name="parameterName">The name of the parameter to look for.</param> 
        /// <returns>True if the parameter exists, false if not.</returns> 
        bool ParameterReferenceExists(string parameterName);

        /// <summary>
        /// Determines if a parameter instance (owner) exists in the Package.
        /// </summary>
        /// <param name="parameterName">The name of the parameter to look for.</param>
        /// <returns>True if the parameter exists, false if not.</returns>
        bool ParameterInstanceExists(string parameterName);

        /// <summary>
        /// Gets the PackageProperties object associated with this Package.
        /// </summary>
        IPackageProperties Properties { get; }

        /// <summary>
        /// Determines if a PackageProperties object exists within this Package.
        /// </summary>
        bool HasProperties { get; }


        /// <summary>
        /// Gets the PackageSource object associated with this Package.
        /// </summary>
        IPackageSource Source { get; }


        /// <summary>
        /// Gets the PackageDestination object associated with this Package.
        /// </summary>
        IPackageDestination Destination { get; }
    }
}
