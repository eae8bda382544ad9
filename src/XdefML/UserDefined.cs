using System;
using System.Xml.Linq;
using IXVIVEL;

namespace IXVIVEL.XdefML
{
	/// <summary>
	/// Defines data that is included for vendor specific enhancements
	/// </summary>
	/// <remarks>
	/// this is a simple object that will not be used as an interface.  It will be included completely in the object hierarchy
	/// </remarks>
	internal class UserDefined
	{
		XNamespace dns = NamespaceManager.defaultNamespace;

		/// <summary>
		/// Exposed directly so a parent can attach this element into its own XML tree.
		/// </summary>
		internal readonly XElement userDefineElement;

		internal UserDefined(XElement userDefineElement)
		{
			this.userDefineElement = userDefineElement;
		}

		private UserDefined(String parentAttributeName)
		{
			// The element name is the caller's parent attribute name placed in the default
			// namespace, not a fixed element name.
			userDefineElement = new XElement(dns + parentAttributeName);
		}

		internal static UserDefined Create(String parentAttributeName)
		{
			return new UserDefined(parentAttributeName);
		}

		internal static UserDefined Create(String parentAttributeName, String exampleValue)
		{
			return new UserDefined(parentAttributeName) { ExampleValue = exampleValue };
		}

		/// <summary>
		/// This overload wraps an existing element and overwrites its ExampleValue.
		/// </summary>
		internal static UserDefined Create(XElement userDefinedElement, String exampleValue)
		{
			return new UserDefined(userDefinedElement) { ExampleValue = exampleValue };
		}

		/// <summary>
		/// Example value of the user defined item
		/// </summary>
		internal String ExampleValue
		{
			get
			{
				return userDefineElement.GetAttributeValue(dns + "ExampleValue");
			}
			set
			{
				// Setting null removes the ExampleValue attribute rather than leaving it empty.
				userDefineElement.SetAttributeValue(dns + "ExampleValue", value);
			}
		}
	}
}
