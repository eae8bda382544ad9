/*
 * Reads and edits the Processes element under a component's root XidML node through XPath queries,
 * and turns matching Process elements into Process objects for a given XidML version. Lookups find
 * the first Process by package reference (with or without a mode), parameter reference, parameter
 * name or vendor name. The Get* wrappers throw NonExistentProcessException where the node lookups
 * return null. Adding goes through GetOrCreateNode, so the Processes container is created on first
 * use. Removing deletes one Process or the whole container, and UpdateProcess builds an XPath from
 * a ProcessLocationContext and replaces the first match in place.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.XML;

namespace IXVIVEL.XidML.Instrumentation
{
    internal class ProcessesHelper
    {
        #region internal static Methods
        /// <summary>
        /// Wraps each matching Process element in its own XidMLNode and returns a snapshot
        /// collection, so later XML edits do not add items to it or remove items from it.
        /// </summary>
        internal static IProcessCollection GetProcesses(IXidMLNode rootNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            XPathNavigator navigator = (rootNode as XidMLNode).RootNavigator;
            XMLNavigatorHelper Helper = new XMLNavigatorHelper();
            // The navigator's state is saved before the query and reset after the loop, so the
            // caller gets its navigator back as it was.
            Helper.SaveState(navigator);

            // The path is relative to rootNode, so only Process elements under its own direct
            // Processes child are read.
            string processesXPath = "./Processes/Process";
            XPathNodeIterator iterator = navigator.Select(processesXPath);
            // iterator.Count counts the matches without consuming the iterator, so it can size the
            // collection before the loop walks them.
            ProcessCollection Processes = new ProcessCollection(iterator.Count);

            while (iterator.MoveNext())
            {
                Process Process = new Process(new XidMLNode(iterator.Current), version);
                Processes.Add(Process);
            }

            Helper.ResetState(navigator);

            return Processes;
        }

        internal static bool DefaultProcessExists(IXidMLNode rootNode)
        {
            // A default process is one with no PackageReference child. A Process that has only
            // parameter references still counts as a default process.
            return rootNode.NodeExists(string.Format("./Processes/Process[count(PackageReference)=0]"));
        }


        internal static IProcess GetDefaultProcess(IXidMLNode rootNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            IProcess Process = null;
            // With several default processes, SelectSingleNode returns the first one in document
            // order.
            string defaultProcessXPath = string.Format("./Processes/Process[count(PackageReference)=0]");

            IXidMLNode packageNode = rootNode.SelectSingleNode(defaultProcessXPath);
            if (packageNode != null)
            {
                Process = new Process(packageNode, version);
            }
            else
            {
                string exceptionMessage = string.Format(CultureInfo.InvariantCulture, "No process with zero package references exists");
                throw new NonExistentProcessException(exceptionMessage);
            }
            return Process;
        }

        /// <summary>
        /// Creates an empty Processes element when it is missing, so callers can append to it
        /// without checking first.
        /// </summary>
        internal static IXidMLNode GetProcessesNode(IXidMLNode rootNode)
        {
            return GetOrCreateNode(rootNode, "Processes");

        }

        internal static IXidMLNode GetProcessNodeUsingPackageReference(IXidMLNode rootNode, string packageName)
        {
            // Matches only references without a Mode attribute. For example, <PackageReference
            // Mode='M'>P</PackageReference> is not found for P here; only the overload that takes
            // the mode finds it.
            string strProcessXPath = string.Format("./Processes/Process[PackageReference[not(@Mode) and .='{0}']]", packageName);

            IXidMLNode node = rootNode.SelectSingleNode(strProcessXPath);
            return node;
        }

        /// <summary>
        /// The caller's mode goes straight into the XPath, and a mode that no reference carries
        /// finds nothing, giving null.
        /// </summary>
        internal static IXidMLNode GetProcessNodeUsingPackageReferenceAndMode(IXidMLNode rootNode, string packageName, string mode)
        {
            string strProcessXPath = string.Format("./Processes/Process[PackageReference[@Mode='{0}'  and .='{1}']]", mode, packageName);

            IXidMLNode node = rootNode.SelectSingleNode(strProcessXPath);
            return node;
        }


        internal static IXidMLNode GetProcessNodeUsingParameterReference(IXidMLNode rootNode, string parameterName)
        {
            // Searches parameter references, not parameter definitions.
            // GetProcessNodeUsingParameterName below looks at Parameter/@Name instead.
            string strProcessXPath = string.Format("./Processes/Process[Parameters/ParameterReference[.='{0}']]", parameterName);

            IXidMLNode node = rootNode.SelectSingleNode(strProcessXPath);
            return node;

        }
        internal static IXidMLNode GetProcessNodeUsingParameterName(IXidMLNode rootNode, string parameterName)
        {
            string strProcessXPath = string.Format("./Processes/Process[Parameters/Parameter[@Name='{0}']]", parameterName);

            IXidMLNode node = rootNode.SelectSingleNode(strProcessXPath);
            return node;

        }

        /// <summary>
        /// Compares the argument with the Process's VendorName attribute.
        /// </summary>
        internal static IXidMLNode GetProcessNodeUsingVendorName(IXidMLNode rootNode, string parameterName)
        {
            string strProcessXPath = string.Format("./Processes/Process[@VendorName='{0}']", parameterName);

            IXidMLNode node = rootNode.SelectSingleNode(strProcessXPath);
            return node;

        }


        /// <summary>
        /// Resolves through the lookup that ignores moded references, so if a process's only
        /// reference to the package carries a Mode, this raises NonExistentProcessException.
        /// </summary>
        internal static IProcess GetProcessUsingPackageName(IXidMLNode rootNode, string packageName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName");
            }

            IProcess Process = null;
            IXidMLNode packageNode = GetProcessNodeUsingPackageReference(rootNode, packageName);
            if (packageNode != null)
            {
                Process = new Process(packageNode, version);
            }
            else
            {
                string exceptionMessage = string.Format(CultureInfo.InvariantCulture, "No process references package '{0}'", packageName);
                throw new NonExistentProcessException(exceptionMessage);
            }
            return Process;
        }

        /// <summary>
        /// Both the Mode attribute and the reference text must match. Only packageName is checked
        /// for emptiness.
        /// </summary>
        internal static IProcess GetProcessUsingPackageName(IXidMLNode rootNode, string packageName, string mode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName");
            }

            IProcess Process = null;
            IXidMLNode packageNode = GetProcessNodeUsingPackageReferenceAndMode(rootNode, packageName, mode);
            if (packageNode != null)
            {
                Process = new Process(packageNode, version);
            }
            else
            {
                string exceptionMessage = string.Format(CultureInfo.InvariantCulture, "No process references package '{0}' with mode '{1}' exists", packageName, mode);
                throw new NonExistentProcessException(exceptionMessage);
            }
            return Process;
        }

        /// <summary>
        /// Returns the first Process whose VendorName equals vendorName. Other processes with the
        /// same vendor cannot be reached through this call.
        /// </summary>
        internal static IProcess GetProcessUsingVendorName(IXidMLNode rootNode, string vendorName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            if (string.IsNullOrEmpty(vendorName))
            {
                throw new ArgumentNullException("vendorName");
            }

            IProcess Process = null;
            IXidMLNode ProcessNode = GetProcessNodeUsingVendorName(rootNode, vendorName);
            if (ProcessNode != null)
            {
                Process = new Process(ProcessNode, version);
            }
            else
            {
                string exceptionMessage = string.Format(CultureInfo.InvariantCulture, "No process with the vendor name '{0}' exists", vendorName);
                throw new NonExistentProcessException(exceptionMessage);
            }
            return Process;
        }

        internal static IProcess GetProcessUsingParameterName(IXidMLNode rootNode, string parameterName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }

            IProcess Process = null;
            IXidMLNode algorithmNode = GetProcessNodeUsingParameterReference(rootNode, parameterName);
            if (algorithmNode != null)
            {
                Process = new Process(algorithmNode, version);
            }
            else
            {
                string exceptionMessage = string.Format(CultureInfo.InvariantCulture, "No process has a parameter called'{0}'", parameterName);
                throw new NonExistentProcessException(exceptionMessage);
            }
            return Process;
        }


        /// <summary>
        /// Builds an XPath that locates this process from its first package reference, or else its
        /// first parameter reference, or else the name of its first parameter definition. Only that
        /// first item is used: for references {A, B} the result is
        /// ./Processes/Process[PackageReference[.='A']], which matches with or without a Mode. A
        /// process with none of the three gives an empty string.
        /// </summary>
        internal static string GetProcessUpdateXPath(IProcess process)
        {
            string ProcessUpdateXPath = "";
            if (process.PackageReferences.Count > 0)
            {
                string packageName = "";
                foreach (string package in process.PackageReferences)
                {
                    packageName = package;
                    break;
                }
                ProcessUpdateXPath = string.Format("./Processes/Process[PackageReference[.='{0}']]", packageName);
            }
            else
            {
                if (process.ParameterReferences.Count > 0)
                {
                    string parameterName = "";
                    foreach (IParameterReference parameterReference in process.ParameterReferences)
                    {
                        parameterName = parameterReference.Name;
                        break;
                    }
                    ProcessUpdateXPath = string.Format("./Processes/Process[Parameters/ParameterReference[.='{0}']]", parameterName);

                }
                else
                {
                    if (process.ParameterInstances.Count > 0)
                    {
                        string parameterName = "";
                        foreach (IParameter parameter in process.ParameterInstances)
                        {
                            parameterName = parameter.Name;
                            break;
                        }
                        ProcessUpdateXPath = string.Format("./Processes/Process[Parameters/Parameter/@Name[.='{0}']]", parameterName);
                    }
                }

            }
            return ProcessUpdateXPath;
        }

        internal static string GetProcessUpdateXPath(ProcessLocationContext locationContext)
        {
            string ProcessUpdateXPath = "";
            if (!string.IsNullOrEmpty(locationContext.PackageReferenceName))
            {
                ProcessUpdateXPath = string.Format("./Processes/Process[@VendorName='{0}'][PackageReference[.='{1}']]",
                    locationContext.VendorName,
                    locationContext.PackageReferenceName);
            }
            else
            {
                if (!string.IsNullOrEmpty(locationContext.ParameterReferenceName))
                {
                    ProcessUpdateXPath = string.Format("./Processes/Process[@VendorName='{0}'][Parameters/ParameterReference[.='{1}']]",
                        locationContext.VendorName,
                        locationContext.ParameterReferenceName);
                }
                else
                {
                    if (!string.IsNullOrEmpty(locationContext.ParameterName))
                    {
                        ProcessUpdateXPath = string.Format("./Processes/Process[@VendorName='{0}'][Parameters/Parameter/@Name[.='{1}']]",
                            locationContext.VendorName,
                            locationContext.ParameterName);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(locationContext.VendorName))
                        {
                            ProcessUpdateXPath = string.Format("./Processes/Process[@VendorName[.='{0}']]",
                                locationContext.VendorName);
                        }
                        else
                        {
                            // With every key empty, this matches the first Process in the
                            // container, whatever it contains.
                            ProcessUpdateXPath = string.Format("./Processes/Process");
                        }
                    }
                }
            }
            return ProcessUpdateXPath;
        }

        /// <summary>
        /// GetProcessesNode creates the Processes container on demand, so this also works after
        /// removeAllProcesses has deleted it.
        /// </summary>
        internal static IProcess AddProcess(IXidMLNode rootNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            IProcess Process = new Process(version);

            IXidMLNode ProcessNode = GetProcessesNode(rootNode);
            ProcessNode.AppendChild(((Process as XidMLObject).RootXidMLNode));

            return Process;
        }

        /// <summary>
        /// No package may already be referenced by an existing Process, with or without a mode,
        /// because ProcessWithPackageNameExists ignores Mode. An empty list still appends a
        /// Process, with no references added.
        /// </summary>
        internal static IProcess AddProcess(IXidMLNode rootNode, IList<IPackage> pacakges, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            if(pacakges == null)
            {
                throw new ArgumentNullException("pacakges");
            }

            // This runs before the duplicate checks, so a DuplicateProcessException can still
            // leave behind a newly created, empty Processes element.
            IXidMLNode ProcessNode = GetProcessesNode(rootNode);

            IProcess Process = new Process(version);

            // Each package adds one reference; the Process node is appended once, after the loop,
            // so a duplicate found partway through leaves no Process element behind.
            foreach (IPackage package in pacakges)
            {
                string packageName = package.Name;
                if (ProcessWithPackageNameExists(rootNode, packageName) == false)
                {
                    Process.AddPackageReference(packageName);
                }
                else
                {
                    throw new DuplicateProcessException(string.Format(CultureInfo.InvariantCulture, "A process already refrences a package with name '{0}'", packageName));
                }
            }
            ProcessNode.AppendChild(((Process as XidMLObject).RootXidMLNode));

            return Process;
        }

        /// <summary>
        /// Deletes the whole Processes container, not just its children, and a later add recreates
        /// it through GetOrCreateNode. A missing container is not an error.
        /// </summary>
        internal static void removeAllProcesses(IXidMLNode rootNode)
        {
            if (rootNode == null)
            {
                throw new ArgumentNullException("rootNode");
            }
            string xpath = string.Format("./Processes");
            IXidMLNode node = rootNode.SelectSingleNode(xpath);
            if (node != null)
            {
                node.DeleteSelf();
            }
        }

        /// <summary>
        /// Removes only the first match without a mode. A reference that carries a Mode is not
        /// found and raises NonExistentProcessException.
        /// </summary>
        internal static void RemoveProcessWithPackageName(IXidMLNode rootNode, string packageName)
        {
            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName");
            }

            IXidMLNode node = GetProcessNodeUsingPackageReference(rootNode, packageName);
            if (node == null)
            {
                throw new NonExistentProcessException(string.Format(CultureInfo.InvariantCulture, "A process that references package '{0}' does not exist", packageName));
            }
            node.DeleteSelf();
        }

        internal static void RemoveProcessWithParameterName(IXidMLNode rootNode, string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }

            // Looks up by Parameter/@Name, so a process that holds only a ParameterReference with
            // this name is not removed.
            IXidMLNode node = GetProcessNodeUsingParameterName(rootNode, parameterName);
            if (node == null)
            {
                throw new NonExistentProcessException(string.Format(CultureInfo.InvariantCulture, "A process that references package '{0}' does not exist", parameterName));
            }
            node.DeleteSelf();
        }
        /// <summary>
        /// Removes only the first Process with this VendorName, even when several share it.
        /// </summary>
        internal static void RemoveProcessWithVendorName(IXidMLNode rootNode, string vendorName)
        {
            if (string.IsNullOrEmpty(vendorName))
            {
                throw new ArgumentNullException("vendorName");
            }

            IXidMLNode node = GetProcessNodeUsingVendorName(rootNode, vendorName);
            if (node == null)
            {
                throw new NonExistentProcessException(string.Format(CultureInfo.InvariantCulture, "A process with vendor name '{0}' does not exist", vendorName));
            }
            node.DeleteSelf();
        }

        /// <summary>
        /// Matches any PackageReference with this text, with or without a Mode attribute.
        /// </summary>
        internal static bool ProcessWithPackageNameExists(IXidMLNode rootNode, string packageName)
        {
            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException();
            }

            string processElementXPath = string.Format("./Processes/Process[PackageReference[.='{0}']]", packageName);
            return rootNode.NodeExists(processElementXPath);
        }

        internal static bool ProcessWithParameterNameExists(IXidMLNode rootNode, string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException();
            }

            // Selects the Name attribute itself, so NodeExists is true when at least one Process
            // defines a Parameter with this name.
            string parameterXPath = string.Format("./Processes/Process/Parameters/Parameter/@Name[.='{0}']", parameterName);
            return rootNode.NodeExists(parameterXPath);
        }


        /// <summary>
        /// Unlike ProcessWithParameterNameExists, this checks ParameterReference text, not
        /// Parameter definitions.
        /// </summary>
        internal static bool ProcessWithParameterReferenceExists(IXidMLNode rootNode, string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException();
            }

            string parameterReferenceXPath = string.Format("./Processes/Process/Parameters/ParameterReference[.='{0}']", parameterName);
            return rootNode.NodeExists(parameterReferenceXPath);

        }

        /// <summary>
        /// Looks only at direct children of rootNode. nodeName is used as a relative XPath step, so
        /// it must be a plain element name.
        /// </summary>
        internal static IXidMLNode GetOrCreateNode(IXidMLNode rootNode, string nodeName)
        {
            IXidMLNode node = rootNode.SelectSingleNode(string.Format("./{0}", nodeName));
            if (node == null)
            {
                node = rootNode.AppendChild(nodeName);
                if (node == null)
                {
                    throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Error processing XidML"));
                }
            }
            return node;
        }

        /// <summary>
        /// Only the first Process that the context's XPath matches is replaced, and the new node is
        /// taken from the Process object before the search. When nothing matches, the
        /// XidMLProcessingException message is the XPath that was tried.
        /// </summary>
        internal static void UpdateProcess(IXidMLNode rootNode, IProcess process, ProcessLocationContext locationContext)
        {
            if (process == null)
            {
                throw new ArgumentNullException("process");
            }

            IXidMLNode node = rootNode;
            IXidMLNode newNode = (process as Process).GetRootXidMLNode();

            string ProcessUpdateXPath = ProcessesHelper.GetProcessUpdateXPath(locationContext);
            IXidMLNode existingNode = node.SelectSingleNode(ProcessUpdateXPath);

            if (existingNode != null)
            {
                existingNode.ReplaceSelf(newNode);
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, ProcessUpdateXPath));
            }
        }


        #endregion
    }
}
