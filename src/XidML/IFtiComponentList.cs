using System;
using System.Collections.Generic;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Defines the functionality for an infinite capacity container that can store objects that implement the 
    /// <see cref="IFtiComponent"/> interface.
    /// </summary>
    public interface IFtiComponentList : IEnumerable<IFtiComponent>
    {
        /// <summary>
        /// Gets the child component with the particular name.  If the child does not exist, null is returned.  If
        /// multiple child components exist with the name, the first one found is returned.
        /// </summary>
        IFtiComponent this[String componentName]
        {
            // Returns null for an unknown name rather than throwing. When names repeat, the
            // setter's target is not defined by this contract.
            get;
            set;
        }

        /// <summary>
        /// Determines if the component name exists or not.
        /// </summary>
        /// <param name="componentName">String value containing the name to check.</param>
        /// <returns>True if a component with the componentName exists, otherwise false..</returns>
        Boolean HasNamedComponent(String componentName);

        /// <summary>
        /// Determines if the component exists in this ComponentList.
        /// </summary>
        /// <param name="component">The component to check</param>
        /// <returns>True if the component is in the list, otherwise false.</returns>
        Boolean ContainsComponent(IFtiComponent component);

        /// <summary>
        /// Adds a named component to the list.
        /// </summary>
        /// <param name="componentName">The name to store the component under.</param>
        /// <param name="component">The component to store.</param>
        void AddComponent(String componentName, IFtiComponent component);

        /// <summary>
        /// Adds a component to the list.
        /// </summary>
        /// <param name="component">The component to add.</param>
        void AddComponent(IFtiComponent component);

        /// <summary>
        /// Removes the component associated with the component name.  If more than one child component exists within
        /// the list that has the same name, only the first component in the list is removed.
        /// </summary>
        /// <param name="componentName">Name of the component to remove.</param>
        /// <returns>True if the component was removed, false otherwise.</returns>
        Boolean RemoveComponent(String componentName);

        /// <summary>
        /// Retrieves the named component and returns it.
        /// </summary>
        /// <param name="componentName">Name of the component to retrieve</param>
        /// <param name="component">Reference parameter that will contain the component object if it was
        /// found</param>
        /// <returns>Returns true if the component was successfully retrieved.  Returns false if the
        /// named component was not found.</returns>
        Boolean TryGetComponent(String componentName, out IFtiComponent component);

        /// <summary>
        /// Gets the count of the child components.
        /// </summary>
        Int32 Count
        {
            // Counts components, so entries that share a name are each counted.
            get;
        }

        /// <summary>
        /// Gets an array containing the names of all the child components of the parent component
        /// </summary>
        String[] ComponentNames
        {
            // The names may contain duplicates, because more than one component can share a name.
            get;
        }

        /// <summary>
        /// Gets an array containing all Components in the list
        /// </summary>
        IFtiComponent[] Components
        {
            // Returns an array of the components, listed in the same way as the component names.
            get;
        }
    }
}
