using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Provides a thin wrapper around a dictionary
    /// <example>
    /// An example of FtiComponentList being used internally to collect 'Instrument' components
    /// <code>
    /// FtiComponentList instruments;
    ///	if (ComponentTypes.ContainsKey(XidMLComponents.Instrument.ToString()))
    /// {
    ///     instruments = ComponentTypes[XidMLComponents.Instrument.ToString()];
    /// }
    ///	else
    /// {
    ///	    instruments = new FtiComponentList(capacity);
    ///	}
    ///	if (!instruments.HasNamedComponent(instrument.Name))
    ///	{
    ///	    instruments.AddComponent(instrument.Name, instrument);
    /// }
    ///	else
    /// {
    ///	    instruments[instrument.Name] = instrument;
    /// }
    /// </code>
    /// NOTE: Be sure to add the list of components to the underlying Dictionay after you've finished modifying the FtiComponentList
    /// to ensure changes are applied!
    /// <code>
    ///	if (!ComponentTypes.ContainsKey( XidMLComponents.Instrument.ToString()))
    /// {
    ///     ComponentTypes.Add( XidMLComponents.Instrument.ToString(), instruments );
    /// }
    /// else
    /// {
    ///     ComponentTypes[XidMLComponents.Instrument.ToString()] = instruments;
    ///	}
    /// </code>
    /// </example>
    /// </summary>
    public class FtiComponentList : IFtiComponentList
    {
        /// <summary>
        /// The keys are component names and are compared by ordinal, case-sensitive string
        /// equality.
        /// </summary>
        private readonly Dictionary<string, IFtiComponent> XidMLComponents;


        /// <summary>
        /// Integral collecional indexer
        /// </summary>
        /// <param name="componentName"></param>
        /// <returns></returns>
        /// <exception cref="NonExistingChildInstrumentException">Thrown if the required named component was not found in the collection</exception>
        public IFtiComponent this[string componentName]
        {
            get
            {
                IFtiComponent component;
                if (!XidMLComponents.TryGetValue(componentName, out component))
                {
                    // The message holds only the component name, because a format string with no
                    // placeholders is returned as is.
                    throw new NonExistingChildInstrumentException(string.Format(CultureInfo.InstalledUICulture, componentName));
                }
                return component;
            }
            set
            {
                // The setter only replaces an existing entry; it never adds a new name.
                if (!XidMLComponents.ContainsKey(componentName))
                {
                    throw new NonExistingComponentException(string.Format(CultureInfo.InstalledUICulture, componentName));
                }
                XidMLComponents[componentName] = value;
            }
        }


        /// <summary>
        /// Empty constructor for builder UI or initialisation where the size is not known
        /// </summary>
        public FtiComponentList()
        {
            XidMLComponents = new Dictionary<string, IFtiComponent>();
        }

        /// <summary>
        /// Specify an exact capacity for the collection
        /// </summary>
        /// <param name="capacity"></param>
        public FtiComponentList(int capacity)
        {
	        // A negative capacity makes Dictionary throw ArgumentOutOfRangeException.
	        XidMLComponents = new Dictionary<string, IFtiComponent>(capacity);
        }


        /// <summary>
        /// IEnumerable interface
        /// </summary>
        /// <returns></returns>
        public IEnumerator<IFtiComponent> GetEnumerator()
        {
            return XidMLComponents.Values.GetEnumerator();
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
          

        /// <summary>
        /// Empty all children from the collection
        /// </summary>
        public void Clear()
        {
            XidMLComponents.Clear();
        }


        /// <summary>
        /// Determines if a component with this name exists in the collection
        /// </summary>
        /// <param name="componentName"></param>
        /// <returns></returns>
        public bool HasNamedComponent(string componentName)
        {
            return XidMLComponents.ContainsKey(componentName);
        }


        /// <summary>
        /// Determines if the specified child component object exists in the collection
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public bool ContainsComponent(IFtiComponent component)
        {
            return XidMLComponents.ContainsValue(component);
        }

        /// <summary>
        /// Add a component with the specific name to the collection
        /// </summary>
        /// <param name="componentName">Name of the component</param>
        /// <param name="component">Component instance to the collection</param>
        public void AddComponent(string componentName, IFtiComponent component)
        {
            // This overload does not check the name. A duplicate name makes Dictionary throw
            // ArgumentException, and a null name throws ArgumentNullException.
            XidMLComponents.Add(componentName, component);
        }

        /// <summary>
        /// Add a named component to the collection, the name of the component is taken from the component itself
        /// </summary>
        /// <param name="component"></param>
        public void AddComponent(IFtiComponent component)
        {
            if (component == null)
                throw new ArgumentNullException("component");

            string componentName = component.Name;
			// A null name here throws NullReferenceException rather than
			// InvalidComponentNameException.
			if( componentName.Length == 0 )
			{
				throw new InvalidComponentNameException( string.Format( CultureInfo.InstalledUICulture, 
					"No zero length strings"));
			}
            XidMLComponents.Add(componentName, component);
        }


        /// <summary>
        /// Remove a children from the collection
        /// </summary>
        /// <param name="componentName"></param>
        /// <returns></returns>
        public bool RemoveComponent(string componentName)
        {
            return XidMLComponents.Remove(componentName);
        }


        /// <summary>
        /// Allows access to the named component
        /// </summary>
        /// <param name="componentName"></param>
        /// <param name="component"></param>
        /// <returns></returns>
        public bool TryGetComponent(string componentName, out IFtiComponent component)
        {
            return XidMLComponents.TryGetValue(componentName, out component);
        }

        /// <summary>
        /// Get's the amount of items stored in the collection
        /// </summary>
        public int Count
        {
            get
            {
                return XidMLComponents.Count;
            }
        }


        /// <summary>
        /// Gets the names of every known component in the collection
        /// </summary>
        public string[] ComponentNames
        {
            get
            {
                // Each call builds a new array that is a snapshot of the keys; later changes to
                // the collection are not reflected in it.
                string[] names = new string[XidMLComponents.Count];
                Dictionary<string, IFtiComponent>.KeyCollection keys = XidMLComponents.Keys;
                int indexer = 0;
                foreach (string componentName in keys)
                {
                    names[indexer] = componentName;
                    indexer++;
                }
                return names;
            }
        }


        /// <summary>
        /// Gets every component in the collection
        /// </summary>
        public IFtiComponent[] Components
        {
            get
            {
                IFtiComponent[] componentValues = new IFtiComponent[XidMLComponents.Count];
                Dictionary<string, IFtiComponent>.KeyCollection keys = XidMLComponents.Keys;
                int indexer = 0;
                foreach (string componentName in keys)
                {
                    componentValues[indexer] = XidMLComponents[componentName];
                    indexer++;
                }
                return componentValues;
            }
        }
    }
}
