/*
 * Collects the parameters a component's XML holds under its Parameters element, covering both
 * owned Parameter children and ParameterReference entries, and resolves them against the parent
 * file when one is given. Each navigator-based reader saves the root navigator's position before
 * selecting and restores it before returning, so the caller's node is left where it was.
 * GetParameters merges GetInstanceParameters and GetReferencedParameters into one collection keyed
 * by name, and the _OLD pair does the same from copied XML. XPath lookups by name back
 * RenameParameterReference, which checks both kinds of entry before it changes a reference's text.
 */
using IXVIVEL.XidML.Parameters;
using IXVIVEL.XML;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Xml.XPath;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Gathers the parameters a component owns or references, and edits ParameterReference entries.
    /// </summary>
    internal class ParametersHelper
    {
        /// <summary>
        /// Differs from GetParameters only in building owned parameters from copies of their XML
        /// through GetInstanceParameters_OLD, so they are not the file's shared objects; referenced
        /// parameters still come from the parent file.
        /// </summary>
        internal static IParameterCollection GetParameters_OLD(IXidMLFile parentFile, IXidMLNode rootNode)
        {
            ParameterCollection parameters = new ParameterCollection();

            IParameterCollection instanceParameters = GetInstanceParameters_OLD(rootNode);

            foreach (IParameter parameter in instanceParameters)
            {
                parameters.Add(parameter.Name, parameter);
            }

            // get all the referenced parameters
            IParameterCollection referencedParameters = GetReferencedParameters(parentFile, rootNode);
            foreach (IParameter parameter1 in referencedParameters)
            {
                parameters.Add(parameter1.Name, parameter1);
            }

            return parameters;
        }

        /// <summary>
        /// Owned parameters are added first, then referenced ones; a name found in both makes Add
        /// meet a duplicate.
        /// </summary>
        internal static IParameterCollection GetParameters(IXidMLFile parentFile, IXidMLNode rootNode)
        {
            ParameterCollection parameters = new ParameterCollection();

            IParameterCollection instanceParameters = GetInstanceParameters(parentFile, rootNode);

            foreach (IParameter parameter in instanceParameters)
            {
                parameters.Add(parameter.Name, parameter);
            }

            // get all the referenced parameters
            IParameterCollection referencedParameters = GetReferencedParameters(parentFile, rootNode);
            foreach (IParameter parameter1 in referencedParameters)
            {
                parameters.Add(parameter1.Name, parameter1);
            }

            return parameters;
        }

        internal static IParameterCollection GetInstanceParameters_OLD(IXidMLNode rootNode)
        {
            if(rootNode == null)
                throw new ArgumentNullException();

            ParameterCollection parameters = new ParameterCollection();

            XPathNavigator navigator = (rootNode as XidMLNode).RootNavigator;

            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            // The path is relative to the root, so only Parameter elements that are direct
            // children of a Parameters child of the root are read.
            string xpath = "./Parameters/Parameter";

            XPathNodeIterator iterator = navigator.Select(xpath);
            
            while(iterator.MoveNext())
            {
                // Each parameter is built from a copy of its XML, not from a live node of the
                // file.
                IParameter parameter = new Parameter(iterator.Current.OuterXml);
                parameters.Add(parameter.Name, parameter);
            }
            
            navigatorHelper.ResetState(navigator);

            return parameters;
        }

        internal static IParameterCollection GetInstanceParameters(IXidMLFile parentXidMLFile, IXidMLNode rootNode)
        {
            if(rootNode == null)
                throw new ArgumentNullException();

            // select all instrument sources that exist in this file
            XPathNavigator navigator = (rootNode as XidMLNode).RootNavigator;

            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            const string xpath = "./Parameters/Parameter";

            XPathNodeIterator iterator = navigator.Select(xpath);

            // Count walks a clone of the iterator, so the MoveNext loops below still start before
            // the first match; the capacity counts every Parameter element, including ones later
            // skipped.
            ParameterCollection parameters = new ParameterCollection(iterator.Count);

            // With a parent file, each instance is swapped for the file's shared parameter of the
            // same name; names the file does not know are skipped.
            if (parentXidMLFile != null)
            {
                while (iterator.MoveNext())
                {
                    // GetAttribute returns an empty string when there is no Name attribute, so
                    // such a Parameter is skipped by the check below.
                    string name = iterator.Current.GetAttribute("Name", iterator.Current.NamespaceURI);

                    // Example: two <Parameter Name="A"/> children that the file knows give one
                    // entry for the first and an exception on the second.
                    if (!string.IsNullOrEmpty(name) && parentXidMLFile.ParameterExists(name))
                    {
                        if (!parameters.HasItem(name))
                        {
                            IFtiComponent parameter = parentXidMLFile.GetNamedParameter(name);
                            parameters.Add(parameter.Name, parameter as IParameter);
                        }
                        else
                        {
                            // The same name appearing twice under Parameters is an error.
                            throw new ParameterReferenceAlreadyExistsException("A parameter called '" + name + "' already exists or is already referenced in the package");
                        }
                    }
                }
            }
            else
            {
                // Without a parent file, each Parameter child is built as it stands.
                while (iterator.MoveNext())
                {
                    // Clone gives a separate navigator on the same node, so the Parameter is built
                    // over the document rather than a copied string, and the iterator's own
                    // position is unaffected.
                    Parameter standaloneParameter = new Parameter(iterator.Current.Clone());
                    parameters.Add(standaloneParameter.Name, standaloneParameter);
                }
            }

            navigatorHelper.ResetState(navigator);

            return parameters;
        }

        /// <exception cref="ArgumentNullException"/>
        internal static IParameterCollection GetReferencedParameters(IXidMLFile parentFile, IXidMLNode rootNode)
        {
            if(rootNode == null)
                throw new ArgumentNullException();
            
            ParameterCollection parameters = new ParameterCollection();

            // Without a parent file no reference can be resolved, so the result is an empty
            // collection rather than an error.
            if(parentFile != null)
            {
                XPathNavigator navigator = (rootNode as XidMLNode).RootNavigator;

                XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
                navigatorHelper.SaveState(navigator);

                const string xpath = "./Parameters/ParameterReference";
                XPathNodeIterator iterator = navigator.Select(xpath);

                while (iterator.MoveNext())
                {
                    // The reference names its parameter through its element text, not through an
                    // attribute.
                    string parameterName = iterator.Current.Value;

                    // References with empty text or naming a parameter unknown to the file are
                    // skipped.
                    if (!string.IsNullOrEmpty(parameterName))
                    {
                        if (parentFile.ParameterExists(parameterName))
                        {
                            IFtiComponent parameter = parentFile.GetNamedParameter(parameterName);
                            parameters.Add(parameter.Name, parameter as IParameter);
                        }
                    }
                }
                navigatorHelper.ResetState(navigator);
            }

            return parameters;
        }

        /// <summary>
        /// Renames a reference only when the new name is free as both a reference and an owned
        /// parameter, so names stay unique across both.
        /// </summary>
        internal static void RenameParameterReference(IXidMLNode rootNode, string oldName, string newName)
        {
            // Empty strings are rejected the same way as null, for both names.
            if (string.IsNullOrEmpty(oldName))
            {
                throw new ArgumentNullException("oldName");
            }
            if (string.IsNullOrEmpty(newName))
            {
                throw new ArgumentNullException("newName");
            }

            // Checks run in a fixed order: the old reference must exist, then the new name must be
            // free as a reference, then free as an owned parameter.
            IXidMLNode oldParameterReferenceNode = GetParameterReferenceNodeUsingName(rootNode, oldName);

            if (oldParameterReferenceNode == null)
            {
                throw new NonExistentParameterReferenceException(string.Format(CultureInfo.InvariantCulture, "Paramater reference'{0}' does not exist", oldName));
            }

            // Renaming a reference to its own name throws here, because this lookup finds the
            // reference being renamed. Example: with references A and B, renaming A to B throws;
            // renaming A to C while <Parameter Name="C"> exists throws at the next check.
            IXidMLNode newParameterReferenceNode = GetParameterReferenceNodeUsingName(rootNode, newName);

            if (newParameterReferenceNode != null)
            {
                throw new ParameterReferenceAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "Paramater reference'{0}' already exists", newName));
            }

            IXidMLNode newParameterNode = GetParameterNodeUsingName(rootNode, newName);
            if (newParameterNode != null)
            {
                throw new ParameterAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "Paramater reference'{0}' already exists", newName));
            }

            // all is well
            oldParameterReferenceNode.Value = newName;
        }

        /// <summary>
        /// Unlike GetReferencedParameters, this reads references without consulting any file, so a
        /// reference to an unknown name still appears in the result.
        /// </summary>
        internal static IParameterReferenceCollection GetParameterReferences(IXidMLNode rootNode)
        {
            ParameterReferenceCollection references = new ParameterReferenceCollection();

            XPathNavigator navigator = (rootNode as XidMLNode).RootNavigator;

            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            const string xpath = "./Parameters/ParameterReference";
            XPathNodeIterator iterator = navigator.Select(xpath);

            
            while (iterator.MoveNext())
            {
                // Each reference is built from a copy of its element's XML, as the _OLD parameter
                // reader does.
                IParameterReference reference = new ParameterReference(iterator.Current.OuterXml);
                references.Add(reference.Name, reference);
            }
            navigatorHelper.ResetState(navigator);

            return references;
        }


        internal static IXidMLNode GetParameterNodeUsingName(IXidMLNode rootNode, string parameterName)
        {
            // The name goes into a double-quoted XPath literal, so a name containing a double
            // quote breaks the query.
            return rootNode.SelectSingleNode(string.Format("./Parameters/Parameter[@Name=\"{0}\"]", parameterName));
        }

        /// <summary>
        /// Matches on the element's text value and returns the first match or null; for example,
        /// "Speed" finds &lt;ParameterReference&gt;Speed&lt;/ParameterReference&gt;.
        /// </summary>
        internal static IXidMLNode GetParameterReferenceNodeUsingName(IXidMLNode rootNode, string parameterName)
        {
            return rootNode.SelectSingleNode(string.Format("./Parameters/ParameterReference[.=\"{0}\"]", parameterName));
        }
    }
}
