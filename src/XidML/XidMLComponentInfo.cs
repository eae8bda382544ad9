#region Using Directives

using System;
using System.Globalization;
using System.Collections.Generic;


using IXVIVEL.XidML;
using IXVIVEL.XidML.Instrumentation;

#endregion

namespace IXVIVEL.XidML
{
    /// <summary>
    /// This class is used to public exposure of XidMLComponent information such as:
    ///		1. The available component types.
    ///		2. Things that can be done based on a component type.  For example find where a component
    ///			is in the hierarchy, or get its associated Class or Sub-Class data.
    /// Also some other functionality concerning getting XPaths appropriate based on XidMLComponent content,
    /// i.e. type and name, are contained here as well.
    /// </summary>
    public class XidMLComponentInfo
    {
        #region Public Data Members

        ///<summary>
        /// This is available for use outside this class.  It maps the available
        ///	XidMLComponent types onto the XPath(s) required to find the XidMLComponent.
        ///</summary>
        public readonly Dictionary<string, string[]> ComponentListXPath;

        #endregion

        #region Private Data Members

        ///<summary>
        /// For each XidMLComponent type there is an associated Base XPath that is static & indicates 
        ///	where in an XidMLComponent all XidMLComponents can be found. For example the Base XPath for a 
        ///	Parameter is '/xidml/Parameters/ParameterSet'.  This links the XidMLComponent type to that Base XPath.
        ///</summary>
        private readonly Dictionary<string, string> BaseComponentXPaths;

        ///<summary>
        /// For each XidMLComponent type there is an associated XML string that is static & indicates 
        ///	The basic structure in an XidMLComponent that all xidml:XidMLComponents of a given type must fit into. 
        ///	For example the XML Base String for a Parameter is '<Parameters><ParameterSet/></Parameters>'.  
        ///	This links the XidMLComponent type to that XML String.  Another quick example is the Base XML 
        ///	String for an Algorithm '<Algorithms><AlgorithmSet/></Algorithms>'.
        ///</summary>
        private readonly Dictionary<string, string> BaseComponentXMLStrings;

        ///<summary>
        /// For each XidMLComponent type there is an associated XML String that indicates the portion used to
        ///	organize an XidMLComponent's different 'classifications'.
        ///<para><b>Example: </b>The Class XML String for a Parameter is '<Parameters/>'.</para>
        ///</summary>
        private readonly Dictionary<string, string> ComponentClassXMLStrings;

        ///<summary>
        /// For each XidMLComponent type there is an associated XML String that is static & indicates 
        ///	the portion used to list the different 'Sub-Classes' of an XidMLComponent's classifications.
        ///	For example the Sub-Class String for a Parameter is '<ParameterSet/>', which is how you
        ///	indicate a Parameter XidMLComponent.  This links the XidMLComponent type to that Sub-Class XML 
        ///	String.
        ///</summary>
        private readonly Dictionary<string, string> ComponentSubclassXMLStrings;

        #endregion

        /// <summary>
        /// Constructor that initializes the XidMLComponent listing dictionary against available
        ///	XidMLComponents.
        /// </summary>
        public XidMLComponentInfo()
        {
            // get the base path for each XidMLComponent list.          
            ComponentListXPath = new Dictionary<string, string[]>();
            // All five tables are created before any populator runs, because each populator only
            // adds to an existing dictionary.
            BaseComponentXPaths = new Dictionary<string, string>();
            BaseComponentXMLStrings = new Dictionary<string, string>();
            ComponentClassXMLStrings = new Dictionary<string, string>();
            ComponentSubclassXMLStrings = new Dictionary<string, string>();

            // The five tables are keyed by the same twelve type names, from "ParameterSet" to
            // "Addenda". A type added to one populator but not the others makes the matching
            // getter throw for that type. Each populator runs once, so a duplicate key within one
            // table throws ArgumentException from Dictionary.Add.
            PopulateBaseComponentListXPaths();
            PopulateBaseComponentListXMLStrings();
            PopulateXidMLComponentXPathDictionary();
            PopulateComponentClassListXMLStrings();
            PopulateComponentSubclassListXMLStrings();
        }

        /// <summary>
        /// Returns how many different XidMLComponent types there are in this implementation.
        /// </summary>
        public int GetComponentTypeCount()
        {
            // The count comes from ComponentListXPath alone. With the populators as they stand it
            // is twelve, and the other tables hold the same keys.
            return ComponentListXPath.Count;
        }

        /// <summary>
        /// Gets all the XidMLComponent types available from the XidMLComponentApi.
        /// </summary>
        /// <returns></returns>
        public string[] GetComponentTypesList()
        {
            // The array is sized from the same dictionary the loop walks, so the index never runs
            // past the end. The order follows the Dictionary key order, which no code here
            // guarantees.
            var componentTypesList = new string[ComponentListXPath.Count];
            Dictionary<string, string[]>.KeyCollection componentTypes = ComponentListXPath.Keys;
            int index = 0;

            foreach (string componentType in componentTypes)
            {
                componentTypesList[index] = componentType;
                index++;
            }

            return componentTypesList;
        }

        /// <summary>
        /// Identifies if the component type provided is a type defined in this API.
        /// </summary>
        /// <param name="componentType">Type of the component.</param>
        /// <returns></returns>
        public bool IsValidComponentType(string componentType)
        {
            string[] xpath;

            // A null componentType makes TryGetValue throw ArgumentNullException rather than
            // return false.
            if (ComponentListXPath.TryGetValue(componentType, out xpath))
                return true;
            return false;
        }

        /// <summary>
        /// Returns the XPath based upon the XidMLComponent type for the top Dictionary hierarchy 
        ///	level of the XidMLComponent.
        ///<param name="xidMLComponentType">Component type.</param>
        /// </summary>
        public string GetBaseComponentListXPath(string xidMLComponentType)
        {
            var XPath = "";

            // A null type throws NullReferenceException at the Length check, before the lookup. An
            // empty or unknown type throws NonExistingXidMLTypeException.
            if ((xidMLComponentType.Length <= 0) || (!BaseComponentXPaths.TryGetValue(xidMLComponentType, out XPath)))
            {
                // The type string is passed as the format string, so the message is the type name
                // itself. A name that contains braces would make String.Format throw
                // FormatException instead.
                throw new NonExistingXidMLTypeException(String.Format(CultureInfo.InstalledUICulture,
                                                                      xidMLComponentType));
            }

            return XPath;
        }

        /// <summary>
        /// Gets the base component list X path.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns></returns>
        public string GetBaseComponentListXPath(IFtiComponent component)
        {
            // given an explicit type
            if (component is IParameter)
                return GetBaseComponentListXPath("ParameterSet");
            // Order matters here. A component that implements more than one of these interfaces
            // gets the first matching entry. The group classes are tested last.
            if (component is IParameterUnit)
                return GetBaseComponentListXPath("ParameterUnitSet");
            if (component is IInstrument )
                return GetBaseComponentListXPath("InstrumentSet");
            if (component is IPackage)
                return GetBaseComponentListXPath("PackageSet");
            if (component is IAlgorithm)
                return GetBaseComponentListXPath("AlgorithmSet");
            if (component is ILink)
                return GetBaseComponentListXPath("DataLinkSet");
            // only suppose to be used to get the XPath for component groups
            if (component is XidMLInstrumentGroup)
                return GetBaseComponentListXPath("InstrumentGroupSet");
            if (component is XidMLParameterGroup)
                return GetBaseComponentListXPath("ParameterGroupSet");
            if (component is XidMLLinkGroup)
                return GetBaseComponentListXPath("DataLinkGroupSet");
            if (component is XidMLAlgorithmGroup)
                return GetBaseComponentListXPath("AlgorithmGroupSet");

            // An unrecognised component gives an empty string, not an exception, unlike the string
            // overload.
            return "";
        }

        /// <summary>
        /// Returns the XML String based upon the XidMLComponent type for the top Dictionary hierarchy 
        ///	level of the XidMLComponent.
        ///<param name="xidMLComponentType">Component type.</param>
        /// </summary>
        public string GetBaseComponentXMLString(string xidMLComponentType)
        {
            var XMLString = "";

            // This lookup has the same null, empty and unknown-type rules as
            // GetBaseComponentListXPath.
            if ((xidMLComponentType.Length <= 0) || (!BaseComponentXMLStrings.TryGetValue(xidMLComponentType,
                                                                                          out XMLString)))
            {
                throw new NonExistingXidMLTypeException(String.Format(CultureInfo.InstalledUICulture,
                                                                      xidMLComponentType));
            }

            return XMLString;
        }

        /// <summary>
        /// Returns the XML String based upon the XidMLComponent type for the Class specification 
        ///	level of the XidMLComponent.
        ///<para>For example an XidMLComponent ParameterSet would have Class XML String content of 
        ///	'<Parameters/>'.</para>
        ///<param name="xidMLComponentType">Component type.</param>
        /// </summary>
        public string GetComponentClassXMLString(string xidMLComponentType)
        {
            var XMLString = "";

            // This lookup has the same null, empty and unknown-type rules as
            // GetBaseComponentListXPath.
            if ((xidMLComponentType.Length <= 0) || (!ComponentClassXMLStrings.TryGetValue(xidMLComponentType,
                                                                                           out XMLString)))
            {
                throw new NonExistingXidMLTypeException(String.Format(CultureInfo.InstalledUICulture,
                                                                      xidMLComponentType));
            }

            return XMLString;
        }

        /// <summary>
        /// Returns the XML String based upon the XidMLComponent type for the Sub-Class identifier 
        ///	level of the XidMLComponent, which identifies an individual XidMLComponent of a given type,
        ///	or a group.
        /// <para>For example an XidMLComponent ParameterSet would have Sub-Class XML String content
        ///	of '<ParameterSet/>'.</para>
        ///<param name="xidMLComponentType">Component type.</param>
        /// </summary>
        public string GetComponentSubclassXMLString(string xidMLComponentType)
        {
            var XMLString = "";

            // This lookup has the same null, empty and unknown-type rules as
            // GetBaseComponentListXPath.
            if ((xidMLComponentType.Length <= 0) || (!ComponentSubclassXMLStrings.TryGetValue(xidMLComponentType,
                                                                                              out XMLString)))
            {
                throw new NonExistingXidMLTypeException(String.Format(CultureInfo.InstalledUICulture,
                                                                      xidMLComponentType));
            }

            return XMLString;
        }

        /// <summary>
        /// Returns the XPath based upon the XidMLComponent type for all XidMLComponents of the 
        ///	type provided. If the XidMLComponent type is invalid an InvalidComponentTypeException is thrown.
        ///<param name="xidMLComponentType">Component type.</param>
        /// </summary>
        public string[] GetComponentTypeXPath(string xidMLComponentType)
        {
            string[] XPath = null;

            // There is no length check here. An empty type simply misses the lookup and throws
            // InvalidComponentTypeException, and a null type throws ArgumentNullException from
            // TryGetValue. The caller gets the stored array itself, so writing into it changes
            // what later callers see.
            if (!ComponentListXPath.TryGetValue(xidMLComponentType, out XPath))
            {
                throw new InvalidComponentTypeException(String.Format(CultureInfo.InstalledUICulture,
                                                                      xidMLComponentType));
            }

            return XPath;
        }

        /// <summary>
        /// Returns the XPath string based upon finding all auxiliary files in an XidML file.
        /// </summary> 
        public static string GetAuxiliaryFileXPath()
        {
            return "//AuxiliaryFiles/AuxiliaryFile";
        }

        /// <summary>
        /// Rerturns the XPath string based on finding all documentation entries in an XidML file.
        /// </summary>
        /// <returns></returns>
        public static string GetDocumentationElementXPath()
        {
            return "//Documentation";
        }

        #region Populators

        /// <summary>
        /// Sets up base XPath strings based upon XidMLComponent Type.
        /// </summary>
        private void PopulateXidMLComponentXPathDictionary()
        {
            // First do Parameters
            string[] componentPath =
                {
                    "/xidml/*//Parameter"
                };
            ComponentListXPath.Add("ParameterSet", componentPath);

            componentPath = new[]
                            {
                                "/xidml/*//ParameterUnit"
                            };
            ComponentListXPath.Add("ParameterUnitSet", componentPath);

            componentPath = new[]
                            {
                                "/xidml/Parameters/ParameterGroupSet/*[@Name]"
                            };
            ComponentListXPath.Add("ParameterGroupSet", componentPath);

            // Then do Instruments

            componentPath = new[]
                            {
                                "/xidml/Instrumentation/InstrumentSet/*[@Name]",
                                "/xidml/Instrumentation/InstrumentSet/*/InstrumentSet/SubLocation/*[@Name]",
                                "/xidml/Instrumentation/InstrumentSet/.//Instrument"
                            };
            // The third path also reaches the instruments matched by the first two, so a union of
            // all three can return the same node more than once.
            ComponentListXPath.Add("InstrumentSet", componentPath);

            componentPath = new[]
                            {
                                "/xidml/Instrumentation/InstrumentGroupSet/*[@Name]"
                            };
            ComponentListXPath.Add("InstrumentGroupSet", componentPath);

            // Then do Packages

            componentPath = new[]
                            {
                                "/xidml/Packages/PackageSet/*[@Name]",
                                "/xidml/Links/LinkSet/Link/Packages/*[@Name]"
                            };
            // Packages can also sit inside a Link, so both locations are listed.
            ComponentListXPath.Add("PackageSet", componentPath);

            componentPath = new[]
                            {
                                "/xidml/Packages/PackageGroupSet/*[@Name]",
                            };
            ComponentListXPath.Add("PackageGroupSet", componentPath);

            // Then do Algorithms

            componentPath = new[]
                            {
                                "/xidml/Algorithms/AlgorithmSet/*[@Name]",
                            };
            ComponentListXPath.Add("AlgorithmSet", componentPath);

            componentPath = new[]
                            {
                                "/xidml/Algorithms/AlgorithmGroupSet/*[@Name]",
                            };
            ComponentListXPath.Add("AlgorithmGroupSet", componentPath);

            // Then do Links

            componentPath = new[]
                            {
                                "/xidml/Links/LinkSet/*[@Name]",
                                "/xidml/Instrumentation/InstrumentSet/.//Link[@Name]"
                            };
            // Links nested anywhere under InstrumentSet are matched as well as those under
            // LinkSet.
            ComponentListXPath.Add("DataLinkSet", componentPath);

            componentPath = new[]
                            {
                                "/xidml/Links/LinkGroupSet/*[@Name]",
                            };
            ComponentListXPath.Add("DataLinkGroupSet", componentPath);
            // also add xpath to match the addenda
            componentPath = new[]
                            {
                                "/xidml/Addenda/Addendum/*",
                            };
            // "Addenda" has no counterpart in the name-based lookups below, so it is only
            // reachable through these tables.
            ComponentListXPath.Add("Addenda", componentPath);
        }

        /// <summary>
        /// Given an XidMLComponent type, e.g. ParameterSet, you get what XPath can be used to find
        ///	all XidMLComponents of that type.
        /// <para><b>Example: <c>"/xidml/Parameters/ParameterSet"</c> is what you'd get if you gave it 
        ///	ParameterSet as input.</b></para>
        /// </summary>
        private void PopulateBaseComponentListXPaths()
        {
            BaseComponentXPaths.Add("ParameterSet", "/xidml/Parameters/ParameterSet");
            BaseComponentXPaths.Add("ParameterUnitSet", "/xidml/Parameters/ParameterUnitSet");
            BaseComponentXPaths.Add("ParameterGroupSet", "/xidml/Parameters/ParameterGroupSet");
            // Unlike every other entry, this one starts with "//" and matches Instrumentation at
            // any depth, not only directly under /xidml.
            BaseComponentXPaths.Add("InstrumentSet", "//Instrumentation/InstrumentSet");
            BaseComponentXPaths.Add("InstrumentGroupSet", "/xidml/Instrumentation/InstrumentGroupSet");
            BaseComponentXPaths.Add("PackageSet", "/xidml/Packages/PackageSet");
            BaseComponentXPaths.Add("PackageGroupSet", "/xidml/Packages/PackageGroupSet");
            BaseComponentXPaths.Add("AlgorithmSet", "/xidml/Algorithms/AlgorithmSet");
            BaseComponentXPaths.Add("AlgorithmGroupSet", "/xidml/Algorithms/AlgorithmGroupSet");
            BaseComponentXPaths.Add("DataLinkSet", "/xidml/Links/LinkSet");
            BaseComponentXPaths.Add("DataLinkGroupSet", "/xidml/Links/LinkGroupSet");
            BaseComponentXPaths.Add("Addenda", "/xidml/Addenda/Addendum");
        }

        /// <summary>
        /// Given an XidMLComponent type, e.g. ParameterSet, you get what XML string to expect to find
        ///	the the hierarchy in.
        /// <para><b>Example: <c>'<Parameters><ParameterSet/></Parameters>'</c> is what you'd get if you gave it ParameterSet as input.</b></para>
        /// </summary>
        private void PopulateBaseComponentListXMLStrings()
        {
            BaseComponentXMLStrings.Add("ParameterSet", "<Parameters><ParameterSet/></Parameters>");
            BaseComponentXMLStrings.Add("ParameterUnitSet", "<Parameters><ParameterUnitSet/></Parameters>");
            BaseComponentXMLStrings.Add("ParameterGroupSet", "<Parameters><ParameterGroupSet/></Parameters>");
            BaseComponentXMLStrings.Add("InstrumentSet", "<Instrumentation><InstrumentSet/></Instrumentation>");
            BaseComponentXMLStrings.Add("InstrumentGroupSet", "<Instrumentation><InstrumentGroupSet/></Instrumentation>");
            BaseComponentXMLStrings.Add("PackageSet", "<Packages><PackageSet/></Packages>");
            BaseComponentXMLStrings.Add("PackageGroupSet", "<Packages><PackageGroupSet/></Packages>");
            BaseComponentXMLStrings.Add("AlgorithmSet", "<Algorithms><AlgorithmSet/></Algorithms>");
            BaseComponentXMLStrings.Add("AlgorithmGroupSet", "<Algorithms><AlgorithmGroupSet/></Algorithms>");
            // For the DataLink types the key ends in "DataLink", while the XML uses "Links" and
            // "LinkSet"/"LinkGroupSet".
            BaseComponentXMLStrings.Add("DataLinkSet", "<Links><LinkSet/></Links>");
            BaseComponentXMLStrings.Add("DataLinkGroupSet", "<Links><LinkGroupSet/></Links>");
            BaseComponentXMLStrings.Add("Addenda", "<Addenda><Addendum/></Addenda>");
        }

        /// <summary>
        /// Given an XidMLComponent type, e.g. ParameterSet, you get what XML string to expect to find
        ///	that the XidMLComponent is classified in something, or classes of items found within the
        ///	component type.
        /// <para><b>Example: <c>'<Parameters/>'</c> is what you'd get if you gave it ParameterSet as input.</b></para>
        ///</summary>
        private void PopulateComponentClassListXMLStrings()
        {
            ComponentClassXMLStrings.Add("ParameterSet", "<Parameters/>");
            ComponentClassXMLStrings.Add("ParameterUnitSet", "<Parameters/>");
            ComponentClassXMLStrings.Add("ParameterGroupSet", "<Parameters/>");
            ComponentClassXMLStrings.Add("InstrumentSet", "<Instrumentation/>");
            ComponentClassXMLStrings.Add("InstrumentGroupSet", "<Instrumentation/>");
            ComponentClassXMLStrings.Add("PackageSet", "<Packages/>");
            ComponentClassXMLStrings.Add("PackageGroupSet", "<Packages/>");
            ComponentClassXMLStrings.Add("AlgorithmSet", "<Algorithms/>");
            ComponentClassXMLStrings.Add("AlgorithmGroupSet", "<Algorithms/>");
            ComponentClassXMLStrings.Add("DataLinkSet", "<Links/>");
            ComponentClassXMLStrings.Add("DataLinkGroupSet", "<Links/>");
            ComponentClassXMLStrings.Add("Addenda", "<Addenda/>");
        }

        /// <summary>
        /// Given an XidMLComponent type, e.g. ParameterSet, you get what XML string to use indicate 
        ///	how far down the component type's hierarchy you wish to target.  
        ///	<para>This is to note that either you stop at the component name and you 're targeting that
        ///	specific XidMLComponent instance, or you finish with the group name (i.e. ParameterSet) and
        ///	you're targeting all instances within e.g.  <c>'<ParameterSet/>'</c> Note: < > indicate an XML tag.</para>
        /// </summary>
        private void PopulateComponentSubclassListXMLStrings()
        {
            ComponentSubclassXMLStrings.Add("ParameterSet", "<ParameterSet/>");
            ComponentSubclassXMLStrings.Add("ParameterUnitSet", "<ParameterUnitSet/>");
            ComponentSubclassXMLStrings.Add("ParameterGroupSet", "<ParameterGroupSet/>");
            ComponentSubclassXMLStrings.Add("InstrumentSet", "<InstrumentSet/>");
            ComponentSubclassXMLStrings.Add("InstrumentGroupSet", "<InstrumentGroupSet/>");
            ComponentSubclassXMLStrings.Add("PackageSet", "<PackageSet/>");
            ComponentSubclassXMLStrings.Add("PackageGroupSet", "<PackageGroupSet/>");
            ComponentSubclassXMLStrings.Add("AlgorithmSet", "<AlgorithmSet/>");
            ComponentSubclassXMLStrings.Add("AlgorithmGroupSet", "<AlgorithmGroupSet/>");
            // The key and the element differ here: DataLinkSet maps to <LinkSet/>.
            ComponentSubclassXMLStrings.Add("DataLinkSet", "<LinkSet/>");
            ComponentSubclassXMLStrings.Add("DataLinkGroupSet", "<LinkGroupSet/>");
            ComponentSubclassXMLStrings.Add("Addenda", "<Addendum/>");
        }

        #endregion

        /// <summary>
        /// Returns the XPath needed for finding any reference to a IFtiComponent of 'sub-class' type.
        /// </summary>
        /// <param name="sourceComponent">The IFtiComponent to get the XPath for.</param>
        /// <param name="xPath">Contains the XPath when this function returns 'true'.  Contains an empty string otherwise.</param>
        /// <returns>'true' if the type of sourceComponent was identified, which means the corresponding XPath 'xPath'
        /// is valid.  'false' otherwise, meaning the 'xPath' is NOT valid.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if the sourceComponent is 'null'.
        /// </exception> 
        public static bool GetXPathForComponentClass(IFtiComponent sourceComponent, out string xPath)
        {
            // validate the parameters
            if (sourceComponent == null)
                throw new ArgumentNullException("sourceComponent");

            // objectName is read but not used in this method.
            bool isValidForGetXPath = true;
            var objectName = sourceComponent.Name;
            var sourceType = GetComponentTypeForComponent(sourceComponent);

            // Every member of a family maps to the same parent section. For example ParameterSet,
            // ParameterGroupSet and ParameterUnitSet all map to "/xidml/Parameters".
            if ((sourceType == "ParameterSet") ||
                (sourceType == "ParameterGroupSet") ||
                (sourceType == "ParameterUnitSet"))
                xPath = "/xidml/Parameters";
            else if ((sourceType == "InstrumentSet") || (sourceType == "InstrumentGroupSet"))
                xPath = "/xidml/Instrumentation";
            else if ((sourceType == "PackageSet") || (sourceType == "PackageGroupSet"))
                xPath = "/xidml/Packages";
            else if ((sourceType == "AlgorithmSet") || (sourceType == "AlgorithmGroupSet"))
                xPath = "/xidml/Algorithms";
            else if ((sourceType == "DataLinkSet") || (sourceType == "DataLinkGroupSet"))
                xPath = "/xidml/Links";
            else
            {
                // Addenda and unrecognised components land here. The out value is an empty string,
                // never null.
                xPath = "";
                isValidForGetXPath = false;
            }
            return isValidForGetXPath;
        }

         /// <summary>
        /// Returns the XPath needed for finding any reference to an IFtiComponent of type 'sub-class'.
        /// </summary>
        /// <param name="componentName">Name of the component.</param>
        /// <param name="componentType">Type of the component.</param>
        /// <param name="XPaths">The x paths; left unchanged when the type is not recognised.</param>
        /// <returns></returns>
        public static bool GetXPathForComponent(string componentName, string componentType, ref string[] XPaths)
        {
            // The name is concatenated between single quotes without escaping, so a name
            // containing an apostrophe produces an invalid XPath expression.
            bool isValidForGetXPath = true;
            var name = componentName;
            var type = componentType;

            if (type == "ParameterSet")
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/*//Parameter[@Name='" + name + "']";
            }
            else if (type == "ParameterUnitSet")
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/*//ParameterUnit[@Name='" + name + "']";
            }
            else if (type == "ParameterGroupSet")
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/Parameters/ParameterGroupSet/*[@Name='" + name + "']";
            }
            else if (type == "InstrumentSet")
            {
                // Instruments are searched in two places, a SubLocation inside a nested
                // InstrumentSet and the top level. Callers get both expressions and must run each
                // one.
                XPaths = new string[2];
                XPaths[0] = "/xidml/Instrumentation/InstrumentSet/*/InstrumentSet/SubLocation/*[@Name='" + name + "']";
                XPaths[1] = "/xidml/Instrumentation/InstrumentSet/*[@Name='" + name + "']";
            }
            else if (type == "InstrumentGroupSet")
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/Instrumentation/InstrumentGroupSet/*[@Name='" + name + "']";
            }
            else if (type == "PackageSet")
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/Packages/PackageSet/*[@Name='" + name + "']";
            }
            else if (type == "PackageGroupSet")
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/Packages/PackageGroupSet/*[@Name='" + name + "']";
            }
            else if (type == "AlgorithmSet")
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/Algorithms/AlgorithmSet/*[@Name='" + name + "']";
            }
            else if (type == "AlgorithmGroupSet")
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/Algorithms/AlgorithmGroupSet/*[@Name='" + name + "']";
            }
            else if (type == "DataLinkSet")
            {
                XPaths = new string[2];
                XPaths[0] = "/xidml/Links/LinkSet/*[@Name='" + name + "']";
                XPaths[1] = "/xidml/Instrumentation/InstrumentSet/.//Link[@Name='" + name + "']";
            }
            else if (type == "DataLinkGroupSet")
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/Links/LinkGroupSet/*[@Name='" + name + "']";
            }
            else
            {
                // Unlike the other overloads, XPaths is left exactly as the caller passed it. That
                // is why it is a ref parameter rather than out.
                isValidForGetXPath = false;
            }
            return isValidForGetXPath;
        }

        /// <summary>
        /// Returns the XPath needed for finding any reference to a IFtiComponent of type 'sub-class'.
        /// </summary>
        /// <param name="sourceComponent">The IFtiComponent to get XPath's for its type.</param>
        /// <param name="XPaths">String array that contains the XPaths that can be used to identify IFtiComponents of same type as sourceComponent.
        ///		This is only valid when the functions returns 'true'.</param>
        /// <returns>'true' if the type of sourceComponent was identified, which means the corresponding XPaths 'XPaths'
        ///		are valid.  'false' otherwise, meaning the 'XPaths' are NOT valid.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if the sourceComponent is 'null'.
        /// </exception> 
        public static bool GetXPathForComponent(IFtiComponent sourceComponent, out string[] XPaths)
        {
            // validate the parameters
            if (sourceComponent == null)
                throw new ArgumentNullException("sourceComponent");

            bool isValidForGetXPath = true;
            var objectName = sourceComponent.Name;
            // Single items are chosen by interface test, while groups are chosen by the type
            // string. An item interface match therefore takes precedence over the group checks
            // that follow it.
            var sourceType = GetComponentTypeForComponent(sourceComponent);
            // find object full XPath
            if (sourceComponent is IParameter)
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/*//Parameter[@Name='" + objectName + "']";
            }
            else if (sourceComponent is IParameterUnit)
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/*//ParameterUnit[@Name='" + objectName + "']";
            }
            else if (sourceType == "ParameterGroupSet")
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/Parameters/ParameterGroupSet/*[@Name='" + objectName + "']";
            }
            else if (sourceComponent is IInstrument )
            {
                XPaths = new string[2];
                // This nested path uses Instruments/Location, which differs from the
                // InstrumentSet/SubLocation path in the string overload. The two overloads can
                // match different nodes for the same instrument.
                XPaths[0] = "/xidml/Instrumentation/InstrumentSet/*/Instruments/Location/*[@Name='" + objectName + "']";
                XPaths[1] = "/xidml/Instrumentation/InstrumentSet/*[@Name='" + objectName + "']";
            }
            else if (sourceType == "InstrumentGroupSet")
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/Instrumentation/InstrumentGroupSet/*[@Name='" + objectName + "']";
            }
            else if (sourceComponent is IPackage)
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/Packages/PackageSet/*[@Name='" + objectName + "']";
            }
            else if (sourceType == "PackageGroupSet")
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/Packages/PackageGroupSet/*[@Name='" + objectName + "']";
            }
            else if (sourceComponent is IAlgorithm)
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/Algorithms/AlgorithmSet/*[@Name='" + objectName + "']";
            }
            else if (sourceType == "AlgorithmGroupSet")
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/Algorithms/AlgorithmGroupSet/*[@Name='" + objectName + "']";
            }
            else if (sourceComponent is ILink)
            {
                XPaths = new string[2];
                XPaths[0] = "/xidml/Links/LinkSet/*[@Name='" + objectName + "']";
                XPaths[1] = "/xidml/Instrumentation/InstrumentSet/.//Link[@Name='" + objectName + "']";
            }
            else if (sourceType == "DataLinkGroupSet")
            {
                XPaths = new string[1];
                XPaths[0] = "/xidml/Links/LinkGroupSet/*[@Name='" + objectName + "']";
            }
            else
            {
                // On failure the out value is an empty array, not null, so callers can iterate it
                // without a check.
                XPaths = new string[0];
                isValidForGetXPath = false;
            }
            return isValidForGetXPath;
        }

        /// <summary>
        /// Returns array of XPaths based upon a IFtiComponent type given as an input.
        /// <para><b>An example input would be: parameterComponent
        ///	where parameterComponent is a IParameter type.  In this case the return would contain the XPath
        ///	&quot;/xidml/*//Parameter[@Name='&quot; + componentName + &quot;']&quot;.
        ///	This is the output when the function returns 'true'.</b></para>
        /// </summary>
        /// <param name="sourceComponent">The source component.</param>
        /// <param name="componentName">The component name.</param>
        /// <param name="xPaths">The x paths.</param>
        /// <returns></returns>
        public static bool GetXPathForComponent(string componentName, IFtiComponent sourceComponent, out string[] xPaths)
        {
            // validate the parameters
            if (sourceComponent == null)
                throw new ArgumentNullException("sourceComponent");

            bool isValidForGetXPath = true;
            var name = componentName;
            // The name comes from the parameter, not from sourceComponent.Name. This lets a caller
            // build the XPath for another name, such as a new or old name, for a component of this
            // kind.
            var type = GetComponentTypeForComponent(sourceComponent);
            // find object full XPath
            if (sourceComponent is IParameter)
            {
                xPaths = new string[1];
                xPaths[0] = "/xidml/*//Parameter[@Name='" + name + "']";
            }
            else if (sourceComponent is IParameterUnit)
            {
                xPaths = new string[1];
                xPaths[0] = "/xidml/*//ParameterUnit[@Name='" + name + "']";
            }
            else if (type == "ParameterGroupSet")
            {
                xPaths = new string[1];
                xPaths[0] = "/xidml/Parameters/ParameterGroupSet/*[@Name='" + name + "']";
            }
            else if (type == "InstrumentGroupSet")
            {
                xPaths = new string[1];
                xPaths[0] = "/xidml/Instrumentation/InstrumentGroupSet/*[@Name='" + name + "']";
            }
            else if (sourceComponent is IPackage)
            {
                xPaths = new string[1];
                xPaths[0] = "/xidml/Packages/PackageSet/*[@Name='" + name + "']";
            }
            else if (type == "PackageGroupSet")
            {
                xPaths = new string[1];
                xPaths[0] = "/xidml/Packages/PackageGroupSet/*[@Name='" + name + "']";
            }
            else if (sourceComponent is IAlgorithm)
            {
                xPaths = new string[1];
                xPaths[0] = "/xidml/Algorithms/AlgorithmSet/*[@Name='" + name + "']";
            }
            else if (type == "AlgorithmGroupSet")
            {
                xPaths = new string[1];
                xPaths[0] = "/xidml/Algorithms/AlgorithmGroupSet/*[@Name='" + name + "']";
            }
            else if (sourceComponent is ILink)
            {
                xPaths = new string[2];
                xPaths[0] = "/xidml/Links/LinkSet/*[@Name='" + name + "']";
                xPaths[1] = "/xidml/Instrumentation/InstrumentSet/.//Link[@Name='" + name + "']";
            }
            else if (type == "DataLinkGroupSet")
            {
                xPaths = new string[1];
                xPaths[0] = "/xidml/Links/LinkGroupSet/*[@Name='" + name + "']";
            }
            else if (sourceComponent is IInstrument)
            {
                xPaths = new string[1];
                xPaths[0] = string.Format("/xidml/Instrumentation/InstrumentSet/.//Instrument[@Name='{0}']", name);
            }
            else
            {
                xPaths = new string[0];
                isValidForGetXPath = false;
            }
            return isValidForGetXPath;
        }


        /// <summary>
        /// Returns the XPath needed for finding any reference to a IFtiComponent of 'sub-class' type.
        /// </summary>
        /// <param name="sourceComponent">The IFtiComponent to get the XPath for.</param>
        /// <param name="XPath">Contains the XPath when this function returns 'true'.  Contains an empty string otherwise.</param>
        /// <returns>'true' if the type of sourceComponent was identified, which means the corresponding XPath 'XPath'
        /// is valid.  'false' otherwise, meaning the 'XPath' is NOT valid.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if the sourceComponent is 'null'.
        /// </exception> 
        public static bool GetXPathForComponentSubClass(IFtiComponent sourceComponent, out string XPath)
        {
            // validate the parameters
            if (sourceComponent == null)
                throw new ArgumentNullException("sourceComponent");

            bool isValidForGetXPath = true;
            var type = GetComponentTypeForComponent(sourceComponent);

            if (type == "ParameterSet")
            {
                XPath = "/xidml/Parameters/ParameterSet";
            }
            else if (type == "ParameterUnitSet")
            {
                XPath = "/xidml/Parameters/ParameterUnitSet";
            }
            else if (type == "ParameterGroupSet")
            {
                XPath = "/xidml/Parameters/ParameterGroupSet";
            }
            else if (type == "InstrumentSet")
            {
                XPath = "/xidml/Instrumentation/InstrumentSet";
            }
            else if (type == "InstrumentGroupSet")
            {
                XPath = "/xidml/Instrumentation/InstrumentGroupSet";
            }
            else if (type == "PackageSet")
            {
                XPath = "/xidml/Packages/PackageSet";
            }
            else if (type == "ParameterGroupSet")
            {
                XPath = "/xidml/Packages/PackageGroupSet";
            }
            else if (type == "AlgorithmSet")
            {
                XPath = "/xidml/Algorithms/AlgorithmSet";
            }
            else if (type == "AlgorithmGroupSet")
            {
                XPath = "/xidml/Algorithms/AlgorithmGroupSet";
            }
            else if (type == "DataLinkSet")
            {
                XPath = "/xidml/Links/LinkSet";
            }
            else if (type == "DataLinkGroupSet")
            {
                XPath = "/xidml/Links/LinkGroupSet";
            }
            else
            {
                XPath = "";
                isValidForGetXPath = false;
            }
            return isValidForGetXPath;
        }

        #region Helpers

        /// <summary>
        /// Identifies the type of component given.  This is used by various components to identify
        /// their type, and finds a good basis for finding other components, given a source.
        /// </summary>
        /// <param name="component">Name of the component.</param>
        /// <returns></returns>
        internal static string GetComponentTypeForComponent(IFtiComponent component)
        {
            // Order matters. An object that implements more than one of these interfaces is
            // classified by the first test that matches. The concrete group classes are checked
            // only after all the item interfaces.
            if (component is IParameter)
                return "ParameterSet";
            if (component is IParameterUnit)
                return "ParameterUnitSet";
            if (component is IInstrument )
                return "InstrumentSet";
            if (component is IPackage)
                return "PackageSet";
            if (component is IAlgorithm)
                return "AlgorithmSet";
            if (component is ILink)
                return "DataLinkSet";
            // only suppose to be used to get the XPath for component groups
            if (component is XidMLInstrumentGroup)
                return "InstrumentGroupSet";
            if (component is XidMLParameterGroup)
                return "ParameterGroupSet";
            if (component is XidMLLinkGroup)
                return "DataLinkGroupSet";
            if (component is XidMLAlgorithmGroup)
                return "AlgorithmGroupSet";

            // An empty string means the component is not recognised. Every caller above treats it
            // as unknown and returns false or an empty result.
            return "";
        }

        #endregion
    }
}
