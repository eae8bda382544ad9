namespace IXVIVEL.Messages
{
	using System.Resources;
	using System.Globalization;

	/// <summary>
	/// A store that exposes methods to retrieve message values using message keys.
	/// </summary>
	/// <remarks>
	/// <para>The MessageApi exposes methods to retrieve message values using 
	/// message keys</para>
	/// </remarks>
	public interface IMessageStore
	{
		/// <summary>
		/// Returns the message corresponding to the (int) key
		/// </summary>
		/// <param name="key">
		/// An integer whose valid values are (100-5000). Anything outside
		/// this range is assumed invalid.
		/// </param>
		/// <returns>
		/// Message
		/// </returns>
		string GetMessage(int key);

		/// <summary>
		/// Returns the message corresponding to the (string) key
		/// </summary>
		/// <param name="key">
		/// An string of the form CCPPSS where CC identifies 
		/// the component, PP identifies the pop and ss identifies the seq.
		/// ex: Message key CWAR000001 has the following representations and
		/// will be assumed valid if it follows the given rules
		/// 
		/// 1) integer key (1234)
		/// 2) component identifier 2 lower case characters (wa)
		/// 3) pop identifier 2 upper case characters (AR)
		/// 4) sequence identifier 6 digits (000001)
		/// </param>
		/// <returns>
		/// Message 
		/// </returns>
		string GetMessage(string key);

		/// <summary>
		/// Returns the message corresponding to the (int) key and
		/// the language and country code corresponding to the culture
		/// </summary>
		/// <param name="key">
		/// An integer whose valid values are (100-5000). Anything outside
		/// this range is assumed invalid.
		/// </param>
		/// <param name="culture">
		/// culture specifies the language and country code to be used
		/// while retrieving the message.
		/// </param>
		/// <returns>
		/// Message
		/// </returns>
		string GetMessage(int key, CultureInfo culture);

		/// <summary>
		/// Returns the message corresponding to the (string) key and
		/// the language and country code corresponding to the culture
		/// </summary>
		/// <param name="key">
		/// An string of the form CCPPSS where CC identifies 
		/// the component, PP identifies the pop and ss identifies the seq.
		/// ex: Message key CWAR000001 has the following representations and
		/// will be assumed valid if it follows the given rules
		/// 
		/// 1) integer key (1234)
		/// 2) component identifier 2 lower case characters (wa)
		/// 3) pop identifier 2 upper case characters (AR)
		/// 4) sequence identifier 6 digits (000001)
		/// </param>
		/// <param name="culture">
		/// culture specifies the language and country code to be used
		/// while retrieving the message.
		/// </param>
		/// <returns>
		/// Message 
		/// </returns>
		string GetMessage(string key, CultureInfo culture);

		/// <summary>
		/// Adds a ResourceManager to the store.
		/// </summary>
		/// <param name="ResourceManager">
		/// New ResourceManager type.
		/// </param>
		void AddResourceManager(ResourceManager ResourceManager);	
	}
}
