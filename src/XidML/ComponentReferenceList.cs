using System.Collections.Generic;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// An internal list of references to <see cref="IFtiComponent"/> objects.
    /// </summary>
    public class ComponentReferenceList : List<string>
    {
        /// <summary>
        /// Initializes a new instance of the ComponentReferenceList class that is empty and has the default initial capacity.
        /// </summary>
        public ComponentReferenceList()
        {
        }
    }
}
