/*
 * Manages a set of parameters together with name-based references to parameters. A reference can
 * carry an optional vendor name. Parameters can be added, created from a name, removed and checked
 * for existence. References can be added from a parameter object or from a name, then removed,
 * renamed and checked.
 */
namespace IXVIVEL.XidML.Parameters
{
    public interface IParameters
    {
        IParameterCollection Parameters { get; }
        IParameterReferenceCollection ParameterReferences { get; }

        void AddParameterReference(IParameter parameter);
        void AddParameterReference(IParameter parameter, string vendorName);
        void AddParameterReference(string parameterName);
        void AddParameterReference(string parameterName, string vendorName);

        /// <summary>
        /// Finds a reference by its vendor name and returns it as a string. Call
        /// ParameterReferenceWithVendorNameExists first to check that one exists.
        /// </summary>
        string GetParameterReferenceUsingVendorName(string vendorName);
        bool ParameterReferenceWithVendorNameExists(string vendorName);

        /// <summary>
        /// AddParameter returns an IParameter, so callers should use the returned object.
        /// </summary>
        IParameter AddParameter(IParameter parameter);
        IParameter CreateAndAddParameter(string parameterName);

        void RemoveParameter(IParameter parameter);
        void RemoveParameter(string parameterName);

        void RemoveParameterReference(string parameterName);

        void RenameParameterReference(string oldName, string newName);

        bool ParameterExists(string parameterName);
        bool ParameterReferenceExists(string parameterName);
        bool ParameterInstanceExists(string parameterName);

        IParameterCollection ParameterInstances { get; }
    }
}
