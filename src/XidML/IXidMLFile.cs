/*
 * Declares the in-memory model of an XidML document and the delegates its methods take. A file
 * holds lists of parameters, units, packages, instruments, links and algorithms, each with a
 * matching group list, plus documentation. A file is either the main file or an auxiliary one tied
 * to a parent. Auxiliary files are added, looked up and removed by URL, with or without a prefix.
 * Components are reached either generically, by name and a component type string, or through
 * per-kind regions that repeat the same create, add, exists, get, filter and remove shape.
 */
using System;
using System.Collections.Generic;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    #region delegates

    /// <summary>
    /// Type of the handler passed to the AddAuxiliaryFile overloads that take one; it receives the
    /// duplicate component list.
    /// </summary>
    public delegate void OnDuplicateComponentNamesInAuxiliaryFileEvent(DuplicateAuxComponentInfoList duplicateComponents);
    /// <summary>
    /// Receives a dictionary of component names. The group methods that take this handler also take
    /// a unique-names flag.
    /// </summary>
    public delegate void OnRenamedComponentsEvent(Dictionary<string, string> RenamedComponents);

    #endregion

    /// <summary>
    /// Schema versions the model can represent. Version returns the enum form, while XidMLVersion
    /// returns a string.
    /// </summary>
    public enum SupportedXidMLVersions
    {
        V3_0_0,
        V3_0_1,
        V3_1_0
    }
   
    public interface IXidMLFile
    {
        string XidMLVersion { get; }
        /// <summary>
        /// Paired with StoreParentXidMLFile, which takes the parent file to record. IsMainXidMLFile
        /// separates the main file from auxiliaries.
        /// </summary>
        IXidMLFile ParentXidMLFile { get; }
        SupportedXidMLVersions Version { get; }
        IXidMLFile MainXidMLFile { get; }
        /// <summary>
        /// Names of auxiliary files, alongside AuxiliaryFiles, which holds file objects keyed by
        /// file name.
        /// </summary>
        IList<string> AuxiliaryFileNames { get; }
        IXidMLFileList AuxiliaryFiles { get; }

        IDocumentation Documentation { get; }

        /// <summary>
        /// Each component kind has a list plus a group list of IXidMLGroup objects, which refer to
        /// components through reference names.
        /// </summary>
        IList<IParameter> Parameters { get; }
        IList<IXidMLGroup> ParameterGroups { get; }
        IList<IParameterUnit> ParameterUnits { get; }

        IList<IPackage> Packages { get; }
        IList<IXidMLGroup> PackageGroups { get; }

        IList<XidML.Instrumentation.IInstrument> Instruments { get; }
        IList<IXidMLGroup> InstrumentGroups { get;  }

        IList<ILink> Links { get;  }
        IList<IXidMLGroup> LinkGroups { get; }

        IList<IAlgorithm> Algorithms { get; }
        IList<IXidMLGroup> AlgorithmGroups { get; }

        bool IsMainXidMLFile();
        void StoreParentXidMLFile(IXidMLFile parentXidMLFile);

        /// <summary>
        /// Auxiliary file members come in two sets, with and without a prefix. Within each set, the
        /// overloads differ only in whether a file object or a duplicate-name handler is supplied.
        /// </summary>
        void RemoveAuxiliaryFile(string fileName, string prefix);
        void AddAuxiliaryFile(string fileURL, string prefix);
        void AddAuxiliaryFile(string fileURL, string prefix, OnDuplicateComponentNamesInAuxiliaryFileEvent handler);
        void AddAuxiliaryFile(string fileURL, string prefix, IXidMLFile xmlFile);
        void AddAuxiliaryFile(string fileURL, string prefix, IXidMLFile xmlFile, OnDuplicateComponentNamesInAuxiliaryFileEvent handler);
        /// <summary>
        /// Returns the auxiliary file entry and also hands back the file object through the ref
        /// parameter.
        /// </summary>
        IAuxiliaryFile GetAuxiliaryFile(string fileURL, string prefix, ref IXidMLFile auxiliaryFile);
        bool IsAuxiliaryFileReferenced(string fileURL, string prefix);

        void RemoveAuxiliaryFile(string fileName);
        void AddAuxiliaryFile(string fileURL);
        void AddAuxiliaryFile(string fileURL, OnDuplicateComponentNamesInAuxiliaryFileEvent handler);
        void AddAuxiliaryFile(string fileURL, IXidMLFile xmlFile);
        void AddAuxiliaryFile(string url, IXidMLFile xmlFile, OnDuplicateComponentNamesInAuxiliaryFileEvent handler);
        /// <summary>
        /// Unprefixed form: it returns nothing and passes the file out only through the ref
        /// parameter.
        /// </summary>
        void GetAuxiliaryFile(string fileURL, ref IXidMLFile auxiliaryFile);
        bool IsAuxiliaryFileReferenced(string fileURL);

        IDocumentation AddDocumentation();

        /// <summary>
        /// Returns a list of component type strings, the kind of value that the componentType
        /// parameters below take.
        /// </summary>
        IList<string> GetComponentTypeList();
        IFtiComponentList GetComponentList(string componentType);
        /// <summary>
        /// Same list, narrowed by an IFilter.
        /// </summary>
        IFtiComponentList GetComponentList(string componentType, IFilter filter);
        bool ComponentExists(string componentName, string componentType);
        /// <summary>
        /// Overload that takes a component object instead of a type string alongside the name.
        /// </summary>
        bool ComponentExists(string componentName, IFtiComponent component);
        /// <summary>
        /// Resolves a subgroup from an XPath through the ref parameter; the Try form also returns a
        /// bool, the other returns nothing.
        /// </summary>
        bool TryGetSubGroupFromPath(string xPath, ref ISubGroup subGroup);
        void GetSubGroupFromPath(string xPath, ref ISubGroup subGroup);
        IFtiComponent GetNamedComponent(string componentName, string componentType);
        /// <summary>
        /// Adds a component of any kind; RemoveComponent needs both the name and the type string.
        /// </summary>
        void AddComponent(IFtiComponent component);
        void RemoveComponent(string componentName, string componentType);

        #region XidMLInstrument
        IXVIVEL.XidML.Instrumentation.IInstrument CreateAndAddInstrument(string instrumentName);
        void AddInstrument(IXVIVEL.XidML.Instrumentation.IInstrument instrument);
        bool InstrumentExists(string instrumentName);
        IXVIVEL.XidML.Instrumentation.IInstrument GetFirsMatchingInstrument(IFilter filter);
        IXVIVEL.XidML.Instrumentation.IInstrument GetNamedInstrument(string instrumentName);
        void RemoveInstrument(string instrumentName);
        /// <summary>
        /// Returns an XidML file object created for the named instrument. The cloned form also
        /// takes channels, and the plural form takes several instrument names.
        /// </summary>
        IXidMLFile CreateXidMLFileForInstrument(string instrumentName);
        IXidMLFile CreateXidMLFileForClonedInstrument(string instrumentName, IEnumerable<IXVIVEL.XidML.Instrumentation.IChannel> xidmlInsts);
        IXidMLFile CreateXidMLFileForInstruments(IEnumerable<string> instrumentNames);
        /// <summary>
        /// Returns the instruments that match the filter as a component list, whereas
        /// GetFirsMatchingInstrument returns a single instrument.
        /// </summary>
        IFtiComponentList GetFilteredInstrumentList(IFilter filter);
        #endregion

        #region XidMLParameter
        /// <summary>
        /// Parameter members repeat the instrument shape, without the file-creation methods.
        /// </summary>
        IParameter CreateAndAddParameter(string parameterName);
        void AddParameter(IParameter parameter);
        bool ParameterExists(string parameterName);
        IParameter GetNamedParameter(string parameterName);
        IParameter GetFirsMatchingParameter(IFilter filter);
        IFtiComponentList GetFilteredParameterList(IFilter filter);
        void RemoveParameter(string parameterName);
        #endregion

        #region XidMLParameterUnit
        /// <summary>
        /// Parameter unit members follow the same create, add, get, exists, filter and remove
        /// shape.
        /// </summary>
        IParameterUnit CreateAndAddParameterUnit(string parameterUnitName);
        void AddParameterUnit(IParameterUnit parameterUnit);
        IParameterUnit GetFirsMatchingParameterUnit(IFilter filter);
        IParameterUnit GetNamedParameterUnit(string parameterUnitName);
        bool ParameterUnitExists(string componentName);
        IFtiComponentList GetFilteredParameterUnitList(IFilter filter);
        void RemoveParameterUnit(string parameterUnitName);
        #endregion

        #region XidMLPackage
        /// <summary>
        /// Creating a package also needs a package type, the same value that
        /// IPackageFactory.CreatePackage takes.
        /// </summary>
        IPackage CreateAndAddPackage(string packageName, IXVIVEL.Common.DataTypes.PackageTypes packageType);
        void AddPackage(IPackage package);
        bool PackageExists(string componentName);
        IPackage GetNamedPackage(string packageName);
        IPackage GetFirsMatchingPackage(IFilter filter);
        IFtiComponentList GetFilteredPackageList(IFilter filter);
        void RemovePackage(string packageName);
        #endregion

        #region XidMLLink
        /// <summary>
        /// Link members follow the same shape as the other component kinds.
        /// </summary>
        ILink CreateAndAddLink(string linkName);
        void AddLink(ILink link);
        ILink GetNamedLink(string linkName);
        bool LinkExists(string componentName);
        ILink GetFirsMatchingLink(IFilter filter);
        IFtiComponentList GetFilteredLinkList(IFilter filter);
        void RemoveLink(string linkName);
        #endregion

        #region XidMLAlgorithm
        /// <summary>
        /// Creating an algorithm also needs an algorithm type, the same value that
        /// IAlgorithmFactory.Create takes.
        /// </summary>
        IAlgorithm CreateAndAddAlgorithm(string algorithmName, XidMLAlgorithmTypes algorithmType);
        void AddAlgorithm(IAlgorithm algorithm);
        bool AlgorithmExists(string componentName);
        IAlgorithm GetNamedAlgorithm(string algorithmName);
        IAlgorithm GetFirsMatchingAlgorithm(IFilter filter);
        IFtiComponentList GetFilteredAlgorithmList(IFilter filter);
        void RemoveAlgorithm(string algorithmName);
        #endregion
    }
}
