namespace IXVIVEL.Messages
{
	using System.Collections.Generic;
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// A message store over one or more ResourceManagers: a message is the string resource named by
	/// its key, and a key must be held by only one of them.
	/// </summary>
	public class MessageStore : IMessageStore
	{
		/// <summary>
		/// Integer keys are looked up as 8-digit text (42 gives "00000042"), the same form the
		/// message id to level map gives them.
		/// </summary>
		private const string IntegerKeyFormat = "d8";

		/// <summary>
		/// The ResourceManagers searched, in the order they were added.
		/// </summary>
		private readonly List<ResourceManager> m_ResourceManagers = new List<ResourceManager>();

		/// <summary>
		/// Returns the message for the (int) key in the current UI culture.
		/// </summary>
		public string GetMessage(int key)
		{
			return GetMessage(key, CultureInfo.CurrentUICulture);
		}

		/// <summary>
		/// Returns the message for the (string) key in the current UI culture.
		/// </summary>
		public string GetMessage(string key)
		{
			return GetMessage(key, CultureInfo.CurrentUICulture);
		}

		/// <summary>
		/// Returns the message for the (int) key in the culture.
		/// </summary>
		public string GetMessage(int key, CultureInfo culture)
		{
			return GetMessage(key.ToString(IntegerKeyFormat, CultureInfo.InvariantCulture), culture);
		}

		/// <summary>
		/// Returns the message for the (string) key in the culture.
		/// </summary>
		/// <exception cref="DuplicateKeyException">two ResourceManagers hold the key.</exception>
		/// <exception cref="KeyNotFoundException">no ResourceManager holds the key.</exception>
		public string GetMessage(string key, CultureInfo culture)
		{
			string message = null;
			ResourceManager owner = null;
			foreach (ResourceManager resourceManager in m_ResourceManagers)
			{
				string text = resourceManager.GetString(key, culture);
				if (text == null)
				{
					continue;
				}
				if (owner != null)
				{
					throw new DuplicateKeyException(key, owner.BaseName, resourceManager.BaseName, culture);
				}
				owner = resourceManager;
				message = text;
			}
			if (owner == null)
			{
				throw new KeyNotFoundException("No message found for key " + key);
			}
			return message;
		}

		/// <summary>
		/// Adds a ResourceManager to the store.
		/// </summary>
		public void AddResourceManager(ResourceManager ResourceManager)
		{
			m_ResourceManagers.Add(ResourceManager);
		}
	}
}
