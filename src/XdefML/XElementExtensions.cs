using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
	/// <summary>
	/// Extensions to make XML manipulation easier
	/// </summary>
	internal static class XElementExtensions
	{
		/// <summary>For XElements - adds the node and returns it</summary>
		/// <param name="parentElement">The element to extend</param>
		/// <param name="newChildElement">The new child element to add to the children.</param>
		/// <returns>The child element that was added</returns>
		internal static XElement AddAndReturnElement(this XElement parentElement, XElement newChildElement)
		{
			parentElement.Add(newChildElement);
			return newChildElement;
		}

		/// <summary>For XElements - return a named child's Value property or null if the element doesn't exist</summary>
		/// <param name="element">The parent element</param>
		/// <param name="elementName">Name of the element.</param>
		/// <returns>The value as a string</returns>
		internal static string GetElementValue(this XElement element, XName elementName)
		{
			// Returns the first matching child; any later duplicates are ignored.
			return element.Elements(elementName).Any() ? element.Element(elementName).Value : null;
		}

		/// <summary>For XElements - return a named attribute's Value property or null if the attribute doesn't exist</summary>
		/// <param name="element">The parent element</param>
		/// <param name="attributeName">Name of the attribute.</param>
		/// <returns>The value as a string</returns>
		internal static string GetAttributeValue(this XElement element, XName attributeName)
		{
			return element.Attributes(attributeName).Any() ? element.Attribute(attributeName).Value : null;
		}

		/// <summary>
		/// Converts a string to a Nullable - requires that generic argument is a struct (and thus value type)
		/// </summary>
		/// <typeparam name="TResult">A result value type e.g. DateTime, int etc</typeparam>
		/// <param name="s">The string to convert</param>
		/// <param name="func">The converter function</param>
		/// <returns>The converted value or null</returns>
		internal static TResult? ToNullableVersion<TResult>(this string s, Func<string, TResult> func) where TResult : struct
		{
			if (s == null)
			{
				return null;
			}

			return func(s);
		}

		/// <summary>Set the XElement's attribute value. If value == null the attribute isn't added/created.</summary>
		/// <typeparam name="T">The nullable type e.g. DateTime?</typeparam>
		/// <param name="element">The element to be updated.</param>
		/// <param name="attributeName">Name of the attribute.</param>
		/// <param name="value">The new value.</param>
		internal static void SetAttributeValue<T>(this XElement element, XName attributeName, T? value) where T : struct
		{
			element.SetAttributeValue(attributeName, value, null);
		}

		/// <summary>
		/// Set the XElement's attribute value. If value == null the attribute isn't added/created.
		/// When replaceWith != null, the specified value (if there is one) is updated with the entries (multiple) in that dictionary
		/// Useful if the search/replace is optional e.g. when the type is an Enum as you can't just use ToString() unless the
		/// enum definition matches the XdefMLData's values to the letter
		/// So the search string can be say "eEnum" and it'll be replaced with "Enum"
		/// </summary>
		/// <typeparam name="T">The nullable type e.g. DateTime?</typeparam>
		/// <param name="element">The element to be updated.</param>
		/// <param name="attributeName">Name of the attribute.</param>
		/// <param name="value">The value.</param>
		/// <param name="replaceList">The replace List of value/pairs. If null nothing happens</param>
		internal static void SetAttributeValue<T>(this XElement element, XName attributeName, T? value, IDictionary<string, string> replaceList) where T : struct
		{
			// Enums are written with their name ("g"), after each replaceList entry is applied in
			// dictionary order. Any other non-null value is written through the XAttribute
			// conversion of the value. Null removes the attribute.
			if (value.HasValue)
				if (value is Enum)
				{
					if (replaceList == null)
						element.SetAttributeValue(attributeName, ((Enum)(object)value.Value).ToString("g"));
					else
						element.SetAttributeValue(attributeName,
											  replaceList.Aggregate(
												  ((Enum)(object)value.Value).ToString("g"),
												  (current, swap) => current.Replace(swap.Key, swap.Value)));
				}
				else
					element.SetAttributeValue(attributeName, value);
			else
				element.SetAttributeValue(attributeName, null);
		}

		/// <summary>
		/// Returns the Value property of an element's attribute or null if either the child element or the attribute doesn't exist
		/// Creates the named child element if it doesn't exist (hence it needs an argument for the attribute value when it's created)
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="elementName">Name of the element.</param>
		/// <param name="attributeName">Name of the attribute.</param>
		/// <returns>Attribute's value</returns>
		internal static string GetElementsAttributeValue(this XElement element, XName elementName, XName attributeName)
		{
			// Null when either the child or the attribute is missing; this method never creates
			// anything.
			return
				element.Elements(elementName).Any() ? 
					element.Element(elementName).Attributes(attributeName).Any()  ? 
					   element.Element(elementName).Attribute(attributeName).Value : null : null;
		}

		/// <summary>
		/// Updated an element's attribute (creating it if it doesn't exist)
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="elementName">Name of the element.</param>
		/// <param name="attributeName">Name of the attribute.</param>
		/// <param name="attributeValue">The attribute value.</param>
		internal static void SetElementsAttributeValue(this XElement element, XName elementName, XName attributeName, string attributeValue)
		{
			// Only the first child with that name gets updated. If none exists, one is appended
			// holding just this attribute.
			if (element.Elements(elementName).Any())
			{
				if (element.Element(elementName).Attributes(attributeName).Any())
				{
					element.Element(elementName).Attribute(attributeName).Value = attributeValue;
				}
				else
				{
					element.Element(elementName).Add(new XAttribute(attributeName, attributeValue));
				}
			}
			else
			{
				element.Add(new XElement(elementName, new XAttribute(attributeName, attributeValue)));
			}
		}

		/// <summary>
		/// Generic creator of any object that can be turned into an element. e.g. x.CreateElement(n => new XElement("ename"),true/false)
		/// This method has a custom exception type for when the 'createIfNull' argument is true
		/// </summary>
		/// <typeparam name="TSource">The generic type derived from Class</typeparam>
		/// <typeparam name="TResult">The generic type derived from XObject</typeparam>
		/// <param name="x">An object of type TSource and a function that takes a TSource object and returns a TResult</param>
		/// <param name="func">The actual function takes a TSource and returns a TResult on condition that the TSource isn't null.</param>
		/// <param name="mandatory">if set to <c>true</c> [create if not set].</param>
		/// <param name="elementName">Name of the element.</param>
		/// <returns>The element</returns>
		internal static TResult CreateElement<TSource, TResult>(this TSource x, Func<TSource, TResult> func, bool mandatory, string elementName) where TSource : class where TResult : XObject
		{
			// A null value throws only when mandatory; otherwise it gives null, which
			// XContainer.Add and ReplaceNodes skip.
			if (x == null)
			{
				if (mandatory)
				{
					MandatoryElementNotSpecifiedException exception =
						new MandatoryElementNotSpecifiedException(string.Format("The element \"{0}\" is mandatory and has not been specified",elementName))
						{
							MandatoryElement = elementName
						};

					throw exception;
				}
				return null;
			}

			return func(x);
		}

		/// <summary>
		/// Generic creator of any object that can be turned into an element. e.g. x.CreateElement(n => new XElement("ename"),true/false)
		/// This method has a custom exception type for when the 'createIfNull' argument is true
		/// </summary>
		/// <typeparam name="TSource">The generic type derived from Class</typeparam>
		/// <typeparam name="TResult">The generic type derived from XObject</typeparam>
		/// <param name="x">An object of type TSource and a function that takes a TSource object and returns a TResult</param>
		/// <param name="name"></param>
		/// <param name="func">The actual function takes a TSource and returns a TResult on condition that the TSource isn't null.</param>
		/// <param name="mandatory">if set to <c>true</c> [create if not set].</param>
		/// <returns>The element</returns>
		internal static TResult CreateElement<TSource, TResult>(this TSource x, XName name, Func<XName, TSource, TResult> func, bool mandatory ) where TSource : class where TResult : XObject
		{
			if (x == null)
			{
				if (mandatory)
				{
					// MandatoryElement holds the full XName string, "{namespace}local", not only
					// the local name.
					throw new MandatoryElementNotSpecifiedException(string.Format("The element \"{0}\" is mandatory and has not been specified", name)){MandatoryElement = name.ToString()};
				}
				return null;
			}

			return func(name, x);
		}


		/// <summary>
		/// Generic creator of any nullable object that can be turned into an element. e.g. x.CreateElement(n => new XElement("ename"),true/false)
		/// This method has a custom exception type for when the 'createIfNull' argument is true
		/// </summary>
		/// <typeparam name="TSource">The generic type derived from Class</typeparam>
		/// <typeparam name="TResult">The generic type derived from XObject</typeparam>
		/// <param name="x">An object of type TSource and a function that takes a TSource object and returns a TResult</param>
		/// <param name="func">The actual function takes a TSource and returns a TResult on condition that the TSource isn't null.</param>
		/// <param name="mandatory">if set to <c>true</c> [create if not set].</param>
		/// <param name="elementName">Name of the element.</param>
		/// <returns>The element</returns>
		internal static TResult CreateElement<TSource, TResult>(this TSource? x, Func<TSource?, TResult> func, bool mandatory, string elementName) where TSource : struct where TResult : XObject
		{
			if (!x.HasValue)
			{
				if (mandatory)
				{
					
					throw new MandatoryElementNotSpecifiedException(string.Format("The element \"{0}\" is mandatory and has not been specified", elementName)){MandatoryElement = elementName};
				}
				return null;
			}

			// func gets the nullable, not the unwrapped value.
			return func(x);
		}

		/// <summary>
		/// Generic creator of any object that can be turned into an element. e.g. x.CreateElement(n => new XElement("ename"))
		/// This method doesn't have a custom exception type so it passes back null if the value is null unless the createIfNull argument is used
		/// </summary>
		/// <typeparam name="TSource">The generic type derived from Class </typeparam><typeparam name="TResult">The generic type derived from XObject</typeparam>
		/// <param name="x">An object of type TSource and a function that takes a TSource object and returns a TResult</param>
		/// <param name="func">The actual function takes a TSource and returns a TResult on condition that the TSource isn't null.</param>
		/// <returns>The element</returns>
		internal static TResult CreateElement<TSource, TResult>(this TSource x, Func<TSource, TResult> func) where TSource : class where TResult : XObject
		{
			// Never throws, since mandatory is false.
			return x.CreateElement(func, false, string.Empty);
		}
		
		/// <summary>
		/// Generic creator of any object that can be turned into an element. e.g. x.CreateElement(n => new XElement("ename"))
		/// This method doesn't have a custom exception type so it passes back null if the value is null unless the createIfNull argument is used
		/// </summary>
		/// <typeparam name="TSource">The generic type derived from Class </typeparam><typeparam name="TResult">The generic type derived from XObject</typeparam>
		/// <param name="x">An object of type TSource and a function that takes a TSource object and returns a TResult</param>
		/// <param name="func">The actual function takes a TSource and returns a TResult on condition that the TSource isn't null.</param>
		/// <returns>The element</returns>
		internal static TResult CreateElement<TSource, TResult>(this TSource? x, Func<TSource?, TResult> func) where TSource : struct where TResult : XObject
		{
			return x.CreateElement(func, false, string.Empty);
		}

		/// <summary>
		/// Just an extension to convert a boolean to a y/n version
		/// </summary>
		/// <param name="b">Some boolean</param>
		/// <returns></returns>
		internal static string ToYesNoString(this bool b)
		{
			return b ? "Yes" : "No";
		}

		/// <summary>
		/// Just an extension to convert a Y/n string to a boolean version
		/// </summary>
		/// <param name="s">A string e.g. Yes or No.</param>
		/// <returns></returns>
		internal static bool ToBoolean(this string s)
		{
			// Case-sensitive: anything other than exactly "Yes", null included, gives false.
			return s == "Yes";
		}
	}
}
