#region Using Directives

using System;
using System.Globalization;
using System.Collections.Generic;

using IXVIVEL.Base;

#endregion

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Manages Added/Removed/Subscribed/Unsubscribed events.
    /// </summary>
    public class XidMLEventManager : IEventManager
    {
        /// <summary>
        /// Holds the list of handlers for the XidMLFileChanged event.
        /// </summary>
        internal List<OnXidMLFileChangedEvent> AllXidMLFileChangedHandlers { get; }
        /// <summary>
        /// Holds the list of handlers for the ComponentChanged event.
        /// </summary>
        internal List<OnComponentChangedEvent> AllComponentChangedHandlers { get; }
        /// <summary>
        /// Holds the list of events supported.
        /// </summary>
        private readonly List<string> mSupportedEvents;

        /// <summary>
        /// Constructor.
        /// </summary>
        public XidMLEventManager()
        {
            // Both handler lists must exist before any Subscribe or EventNotify call. They are
            // only created here and are never replaced.
            AllXidMLFileChangedHandlers = new List<OnXidMLFileChangedEvent>();
            AllComponentChangedHandlers = new List<OnComponentChangedEvent>();

            // These names are compared with the delegate's runtime type name in EventIsSupported,
            // so they must match the delegate type names exactly.
            mSupportedEvents = new List<string>(new[]
                                                {
                                                    "OnXidMLFileChangedEvent",
                                                    "OnComponentChangedEvent"
                                                });
        }
        #region Implementation of IEventManager

        /// <summary>
        /// Subscribe an event handler.
        /// </summary>
        /// <param name="handler">The event's handler.</param>
        public void Subscribe(Delegate handler)
        {
            // validate the parameter
            if (handler == null)
                throw new ArgumentNullException("handler");

            // A delegate of another type throws instead of being silently ignored. Subscribing the
            // same handler twice adds it twice, so it is called twice per notice.
            if (handler is OnXidMLFileChangedEvent)
                AllXidMLFileChangedHandlers.Add((OnXidMLFileChangedEvent)handler);
            else if (handler is OnComponentChangedEvent)
                AllComponentChangedHandlers.Add((OnComponentChangedEvent)handler);
            else
                throw new UnsupportedEventException(string.Format(CultureInfo.InstalledUICulture, handler.GetType().ToString()));
        }

        /// <summary>
        /// UnSubscribe an event handler.
        /// </summary>
        /// <param name="handler">The event's handler.</param>
        public void UnSubscribe(Delegate handler)
        {
            // validate the parameter
            if (handler == null)
                throw new ArgumentNullException("handler");

            // List.Remove takes out only the first matching entry and does nothing if the handler
            // is absent. A handler subscribed twice needs two calls to remove.
            if (handler is OnXidMLFileChangedEvent)
                AllXidMLFileChangedHandlers.Remove((OnXidMLFileChangedEvent)handler);
            else if (handler is OnComponentChangedEvent)
                AllComponentChangedHandlers.Remove((OnComponentChangedEvent)handler);
            else
                throw new UnsupportedEventException(string.Format(CultureInfo.InstalledUICulture, handler.GetType().ToString()));
        }

        /// <summary>
        /// Looks up whether this event manager supports a given event.
        /// </summary>
        /// <param name="eventHandler">The event's handler.</param>
        /// <returns></returns>
        public bool EventIsSupported(Delegate eventHandler)
        {
            // validate the parameter
            if (eventHandler == null)
                throw new ArgumentNullException("eventHandler");

            // The check is by simple type name, not namespace. A delegate type with one of these
            // names from any namespace is reported as supported.
            return mSupportedEvents.Contains(eventHandler.GetType().Name);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Used to notify of an event.
        /// </summary>
        /// <param name="info">The event arguments.</param>
        internal void EventNotify(object info)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // A component change is reported to component handlers first. It is then passed on to
            // file handlers as a file change, so file handlers also hear about component changes.
            if (info is ComponentChangedInfo)
            {
                // notify all handlers
                foreach (OnComponentChangedEvent handler in AllComponentChangedHandlers)
                    handler((ComponentChangedInfo)info);

                // The file-change object is only built when someone is listening for file changes.
                if (AllXidMLFileChangedHandlers.Count > 0)
                {
                    //Get a reference to the XidMLChangedInfo Event Arguments
                    XidMLChangedInfo componentInfo = info as XidMLChangedInfo;
                    //Create a new XidMLFileChangedInfo object to contain the relevant info for a file changed
                    //this time it will be for an xidml object though.
                    XidMLFileChangedInfo xidmlFileChangedInfo = new XidMLFileChangedInfo();
                    // This cast assumes a ComponentChangedInfo is also an XidMLChangedInfo. If it
                    // is not, componentInfo is null and this line throws NullReferenceException.
                    xidmlFileChangedInfo.SetDataChangeType(componentInfo.DataChangeType);
                    xidmlFileChangedInfo.NewValue = componentInfo.NewValue;
                    xidmlFileChangedInfo.OldValue = componentInfo.OldValue;
                    // Every schema location of the component change is copied across, so file
                    // handlers see the same set of XPaths.
                    foreach (string componentSchemaXPath in componentInfo.SchemaXPathLocationList)
                        xidmlFileChangedInfo.StoreChangeLocationXPath(componentSchemaXPath);

                    // notify all file saved handlers.
                    foreach (OnXidMLFileChangedEvent handler in AllXidMLFileChangedHandlers)
                        handler(xidmlFileChangedInfo);
                }
            }
            else if (info is XidMLFileChangedInfo)
            {
                // notify all handlers
                foreach (OnXidMLFileChangedEvent handler in AllXidMLFileChangedHandlers)
                    handler((XidMLFileChangedInfo)info);
            }
            else
                throw new UnsupportedEventException(string.Format(CultureInfo.InstalledUICulture, info.GetType().ToString()));
        }

        #endregion
    }
}
