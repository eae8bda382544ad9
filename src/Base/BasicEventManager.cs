/*
 * Base event manager whose subscribe, unsubscribe and notify methods are empty virtuals for
 * subclasses to override; support checks look a handler up by its string form.
 */
using System;
using System.Collections.Generic;
using IXVIVEL.Base;
namespace IXVIVEL.Base
{
	public class BasicEventManager : IEventManager
	{
		private Dictionary<string, string> mSupportedEvents;

		public BasicEventManager()
		{
			mSupportedEvents = new Dictionary<string, string>();
		}

		public virtual void Subscribe(
		 Delegate handler)
		{
		}

		public virtual void UnSubscribe(
		 Delegate handler)
		{
		}

		public virtual void EventNotify(object eventInfo)
		{
		}

		public bool EventIsSupported(Delegate eventHandler)
		{
			// A null handler is rejected before ToString is called on it.
			if (eventHandler == null) throw new ArgumentNullException("eventHandler");
			return mSupportedEvents.ContainsKey(eventHandler.ToString());
		}

	}
}
