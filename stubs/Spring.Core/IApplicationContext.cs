// Stands in for Spring.NET's Spring.Context.IApplicationContext (Spring.Core), which NuGet does not
// serve. Only the members DependencyInjectionContainer calls.

using System;

namespace Spring.Context
{
    /// <summary>
    /// A set of named objects built from an objects file.
    /// </summary>
    public interface IApplicationContext
    {
        /// <summary>
        /// True when the context defines an object with this name.
        /// </summary>
        bool ContainsObject(string name);

        /// <summary>
        /// The object defined under this name.
        /// </summary>
        object GetObject(string name);

        /// <summary>
        /// The names of every object the context defines.
        /// </summary>
        string[] GetObjectDefinitionNames();

        /// <summary>
        /// The type of the object defined under this name.
        /// </summary>
        Type GetType(string name);
    }
}
