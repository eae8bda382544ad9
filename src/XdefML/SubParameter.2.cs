using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using IXVIVEL;

namespace IXVIVEL.XdefML
{
	#region interface implementations
	/// <summary>
	/// Combination of Parameter, Mapping, and Location elements of XdefML.
	/// </summary>
	internal class SubParameter : ParameterBase, ISubParameter
	{
		private IEnumerationCollection enumerations;
		private readonly XElement mappingElement;

		/// <summary>
		/// Construction for an internal sub parameter
		/// </summary>
		internal SubParameter(Int32 locationOffset)
		{
			// set up a new map connection element
			mappingElement = new XElement(xidns + "Mapping", new XElement(xidns + "Location", new XElement(xidns + "Offset_Bits", locationOffset)));
			// The parameter element is nested inside Mapping, giving the
			// Mapping/Location/Offset_Bits layout the other constructor reads.
			mappingElement.Add(parameterElement);

			SetupEnumerations();
		}

		/// <summary>
		/// Construction for external map sub parameter
		/// </summary>
		internal SubParameter(XElement mappingElement)
			: base(mappingElement.Element(NamespaceManager.xidMLNamespace + "Parameter"))
		{
			this.mappingElement = mappingElement;

			// A mapping read from existing XML may lack a Location; a zero offset is added so
			// LocationOffset never finds it missing.
			if (!mappingElement.Elements(xidns + "Location").Any())
				mappingElement.Add(new XElement(xidns + "Location", new XElement(xidns + "Offset_Bits", 0)));

			SetupEnumerations();
		}

		private void SetupEnumerations()
		{
			enumerations = XdefMLPartBuilder.BuildEnumerationCollection(parameterElement);
		}

		/// <summary>
		/// Bit location offset of the parameter.  Used to determine actual location in memory of the actual parameter value
		/// </summary>
		public Int32 LocationOffset
		{
			get
			{
                // The offset is counted in bits, so an offset of 16 places the value two bytes in.
                // Int32.Parse throws on non-numeric text in the XML.
                return Int32.Parse(mappingElement.Element(xidns + "Location").Element(xidns + "Offset_Bits").Value);
			}
			set
			{
				mappingElement.Element(xidns + "Location").Element(xidns + "Offset_Bits").Value = value.ToString();
			}
		}

		/// <summary>
		/// Collection of enumerations defined in this sub parameter
		/// </summary>
		public IEnumerationCollection Enumerations
		{
			get { return enumerations; }
		}
	}

	/// <summary>
	/// Collection of sub parameters
	/// </summary>
	internal class SubParameterCollection : SimpleCollectionBaseXML<ISubParameter>, ISubParameterCollection
	{
		XNamespace dns = NamespaceManager.defaultNamespace;
		XNamespace xidns = NamespaceManager.xidMLNamespace;

		internal SubParameterCollection(XElement parentElement)
			: base(parentElement, NamespaceManager.xidMLNamespace + "Content", NamespaceManager.xidMLNamespace + "Mapping", XdefMLPartBuilder.BuildSubParameter)
		{
		}

		#region Supporting methods

		/// <summary>
		/// A parameter with a specific example name can be created multiple
		/// </summary>
		protected override ISubParameter InsertItem(ISubParameter item)
		{
			// A vendor-named parameter must be unique, while example-named parameters may repeat,
			// as the summary says.
			if (item.VendorName != null)
			{
				// Assumes every existing sub parameter has a vendor name; a stored one with a null
				// vendor name would throw here.
				IEnumerable<ISubParameter> param = this.Where(p => p.VendorName.IsEqualTo(item.VendorName));
				if (param.Any())
					throw new ArgumentException("The parameter definition \"" + (param.First().VendorName.BaseName == null ? "-" : param.First().VendorName.BaseName) + "\" already exists");

				// The wrapped element is returned, so callers should keep this result rather than
				// the item passed in.
				return item.WrapAndAppendXElement(collectionRoot);

			}
			else if (!string.IsNullOrEmpty(item.ExampleName))
			{
				return item.WrapAndAppendXElement(collectionRoot);
			}
			else
				throw new ArgumentException("A Parameter Vendor Name or Example Name must be specified");
		}

		/// <summary>
		/// A parameter with a specific example name can be created multiple
		/// </summary>
		protected override void RemoveItemAt(int index)
		{
			// Removal is delegated to the item, which knows how to find its own Mapping wrapper in
			// the content element.
			this[index].RemoveSubParameterFromXml(collectionRoot);
		}

		protected override bool RemoveAnItem(ISubParameter item)
		{
			return item.RemoveSubParameterFromXml(collectionRoot);
		}
		#endregion
	}
	#endregion interface implementations
}
