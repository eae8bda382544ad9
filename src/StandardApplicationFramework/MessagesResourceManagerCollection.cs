using System.Collections.Generic;
using System.Resources;

namespace IXVIVEL.StandardApplicationFramework
{
    /// <summary>
    /// Collection representing all resource files logically associated 
    /// for a given UI interface. This collection is used by the message
    /// dispatcher for displaying messages within a message box, a window
    /// message on a console screen.
    /// </summary>
    public class MessagesResourceManagerCollection : List<ResourceManager>
    {
        /// <summary>
        /// Adds nothing to List of ResourceManager; it exists so the collection can be referred to
        /// by its own type.
        /// </summary>
        public MessagesResourceManagerCollection() {}
    }
}
