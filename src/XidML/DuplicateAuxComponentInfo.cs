using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// One component found twice across auxiliary files. Every field defaults to an empty string
    /// rather than null.
    /// </summary>
    public class DuplicateAuxComponentInfo
    {
       
        public string AuxiliaryFileName { get; set; } = "";
        public string ComponentType { get; set; } = "";
        public string ComponentName { get; set; } = "";
    }

    /// <summary>
    /// Keeps the duplicate components keyed by component name, so each name appears at most once.
    /// The key is given by the caller, except in AddComponentInfo(DuplicateAuxComponentInfo), where
    /// ComponentName is used.
    /// </summary>
    public class DuplicateAuxComponentInfoList
    {
        /// <summary>
        /// Key comparison is the dictionary default: ordinal and case-sensitive.
        /// </summary>
        private readonly Dictionary<string, DuplicateAuxComponentInfo> DuplicateComponents;

        /// <summary>
        /// Contructor
        /// </summary>
        public DuplicateAuxComponentInfoList()
        {
            DuplicateComponents = new Dictionary<string, DuplicateAuxComponentInfo>();
        }


        /// <summary>
        /// indexer to enable list[componentName] functionality.  Note this is read-only.
        /// </summary>
        /// <param name="componentName">Component Name</param>
        /// <returns>A DuplicateAuxComponentInfo associated with the ComponentName</returns>
        public DuplicateAuxComponentInfo this[string componentName]
        {
            get
            {
                // An unknown name raises NonExistingComponentException with the name as its
                // message, rather than the dictionary's KeyNotFoundException.
                if (!DuplicateComponents.TryGetValue(componentName, out var compInfo))
                    throw new NonExistingComponentException(componentName);
                return compInfo;
            }
            set
            {
                //we don't support setting index values
                if (!DuplicateComponents.ContainsKey(componentName))
                    throw new NonExistingComponentException(componentName);
            }
        }

        /// <summary>
        /// Method to clear to DuplicateAuxComponelt list
        /// </summary>
        public void Clear()
        {
            DuplicateComponents.Clear();
        }

        public bool ContainsComponent(string componentName)
        {
            return DuplicateComponents.ContainsKey(componentName);
        }


        /// <summary>
        /// This method allows enumeration of the items in the dictionary (key data sets)
        /// </summary>
        public IEnumerator<DuplicateAuxComponentInfo> GetEnumerator()
        {
            // Enumerates in the dictionary's key order. Adding or removing while this enumeration
            // is running makes the next step throw InvalidOperationException.
            var ComponentNames = DuplicateComponents.Keys;
            foreach (string ComponentName in ComponentNames)
            { 
                // Every key comes from the same dictionary, so this lookup succeeds unless the
                // dictionary changes during enumeration.
                if(!DuplicateComponents.TryGetValue(ComponentName, out var componentInfo))
                    throw new NonExistingComponentException(ComponentName);
                yield return componentInfo;
            }
        }

        /// <summary>
        /// This method allows adding a component/component info pair
        /// </summary>
        public void AddComponentInfo(string componentName, DuplicateAuxComponentInfo componentInfo)
        {
            // A duplicate name throws ArgumentException and a null name throws
            // ArgumentNullException. A null info is stored as given.
            DuplicateComponents.Add(componentName, componentInfo);
        }

        /// <summary>
        /// This method allows adding a component/component info pair
        /// </summary>
        public bool TryAddComponentInfo(string componentName, DuplicateAuxComponentInfo ComponentInfo)
        {
            // An empty name or a null info returns false and adds nothing. A name that is already
            // present still throws ArgumentException from Add, rather than returning false.
            if ((!string.IsNullOrEmpty(componentName)) && (ComponentInfo != null))
            {
                DuplicateComponents.Add(componentName, ComponentInfo);
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// This method allows adding a component infomation list
        /// </summary>
        public void AddComponentInfo(DuplicateAuxComponentInfo componentInfo)
        {
            // A null info is rejected here. An empty ComponentName is rejected next, so that an
            // empty key is never stored.
            if (componentInfo == null)
                throw new ArgumentNullException("componentInfo");

            else if (componentInfo.ComponentName.Length == 0)
                throw new InvalidComponentNameException("No zero-length strings");

            // The info's own ComponentName becomes the key, so a later change to that property
            // does not move the entry.
            DuplicateComponents.Add(componentInfo.ComponentName, componentInfo);
        }


        /// <summary>
        /// This method allows removal of the name/value pair from the component info list
        /// </summary>
        /// <returns>True if removal is successful</returns>
        public bool RemoveComponentInfo(string componentName)
        {
            // Returns false for a name that is not present, and throws ArgumentNullException for a
            // null name.
            return DuplicateComponents.Remove(componentName);
        }


        /// <summary>
        /// This method allows requesting individual component infos from the component info dictionary
        /// </summary>
        /// <param name="componentName">name of component</param>
        /// <param name="componentInfo">component description</param>
        public void GetComponentInfo(string componentName, out DuplicateAuxComponentInfo componentInfo)
        {
            // Unlike the indexer, an unknown name throws KeyNotFoundException here.
            componentInfo = DuplicateComponents[componentName];
        }

        /// <summary>
        /// This method allows requesting individual component infos from the component info dictionary
        /// </summary>
        /// <param name="componentName">name of component</param>
        /// <param name="componentInfo">component description</param>
        public bool TryGetComponentInfo(string componentName, out DuplicateAuxComponentInfo componentInfo)
        {
            // For an unknown name this returns false and sets componentInfo to null.
            return DuplicateComponents.TryGetValue(componentName, out componentInfo);
        }

        /// <summary>
        /// Property to get the number of items in the data sets
        /// </summary>
        public int Count
        {
            get
            {
                return DuplicateComponents.Count;
            }
        }

        /// <summary>
        /// Property to get the list of string Component names
        /// </summary>
        public string[] ComponentNames
        {
            get 
            {
                // The array is a snapshot sized to the current count, so later changes to the list
                // do not affect it. An empty list gives a zero-length array.
                var ComponentNames = new string[DuplicateComponents.Count];

                var DictKeys = DuplicateComponents.Keys;

                int counter = 0;
                foreach (var name in DictKeys)
                {
                    ComponentNames[counter] = name;
                    ++counter;
                }
                return ComponentNames;
            }
        }

        /// <summary>
        /// Property provides the list of duplicate componentInfo
        /// </summary>
        public DuplicateAuxComponentInfo[] ComponentInfoList
        {
            get
            {
                // A new array is built on each call, holding the same info objects that are stored
                // in the list. Its order follows ComponentNames.
                var componentInfoList = new DuplicateAuxComponentInfo[DuplicateComponents.Count];

                var DictKeys = DuplicateComponents.Keys;

                int counter = 0;
                foreach (var name in DictKeys)
                {
                    componentInfoList[counter] = DuplicateComponents[name];
                    ++counter;
                }
                return componentInfoList;
            }
        }
    }
}
