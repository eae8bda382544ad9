using System;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
	/// <summary>
	/// Location for a STANAG 3910 parameter, placed by an Offset_Bits or Offset_Words coordinate.
	/// </summary>
	internal class STANAG3910PackageContentLocation : ParameterPackageContentLocation, ISTANAG3910PackageContentParameterLocation
	{
		#region fields

		private readonly Descriptors.IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor = Descriptors.XidMLDescriptorFactory.Create().GetPackagePartDescriptor();

		#endregion
		#region construction
		
		/// <summary>
		/// Initializes a new instance of the <see cref="STANAG3910PackageContentLocation"/> class.
		/// </summary>
		public STANAG3910PackageContentLocation()
		{
			// Default XML comes from the descriptor for the STANAG 3910 package type.
			string xml = mXidMLPackagePartDescriptor.GetPackageContentLocationDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.STANAG3910).GetDefaultXML();
			InitialiseWithXML(xml);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="STANAG3910PackageContentLocation"/> class.
		/// </summary>
		/// <param name="xml">The XML.</param>
		internal STANAG3910PackageContentLocation(string xml)
		{
			InitialiseWithXML(xml);
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="STANAG3910PackageContentLocation"/> class.
		/// </summary>
		/// <param name="navigator">The navigator.</param>
		internal STANAG3910PackageContentLocation(XPathNavigator navigator)
		{
			if (navigator == null)
			{
				throw new ArgumentNullException("value");
			}

			XMLNavigatorHelper helper = new XMLNavigatorHelper();
			helper.SaveState(navigator);

			// Accepts only a Location element; anything else throws.
			XPathNodeIterator it = navigator.Select(".");
			if (it.Count == 0 || it.Current.Name != "Location")
			{
				throw new XidMLProcessingException();
			}
			// Restored before reading OuterXml and again after, so the caller's navigator ends
			// where it began.
			helper.ResetState(navigator);

			InitialiseWithXML(navigator.OuterXml);
			helper.ResetState(navigator);
		}

		#endregion
		
		#region ISTANAG3910PackageContentParameterLocation custom

		/// <summary>
		/// Gets the offset.
		/// </summary>
		/// <returns></returns>
		/// <remarks>STANAG 3910 packages do not use the identifier element from their package content locations. They
		/// use the offset property instead.</remarks>
		public override IPackageCoordinate Offset 
		{
			get
			{
				return GetOffset();
			}
			set
			{
				SetOffset(value);
			}
		}

		/// <summary>
		/// Sets the offset in bits.
		/// </summary>
		/// <param name="bits">The bits.</param>
		public void SetOffsetInBits(int bits)
		{
			SetOffset("Offset_Bits", bits.ToString());
		}

		/// <summary>
		/// Sets the offset in words.
		/// </summary>
		/// <param name="words">The words.</param>
		public void SetOffsetInWords(int words)
		{
			SetOffset("Offset_Words", words.ToString());
		}

		#endregion

		#region protected impl

		/// <summary>
		/// Gets the offset.
		/// </summary>
		/// <value>The offset.</value>
		protected IPackageCoordinate GetOffset()
		{
			IPackageCoordinate offset = null;

			// Bits takes priority if both coordinates are present; null when neither is.
			if (Coordinates.ContainsKey("Offset_Bits"))
			{
				offset = Coordinates["Offset_Bits"];
			}
			else if (Coordinates.ContainsKey("Offset_Words"))
			{
				offset = Coordinates["Offset_Words"];
			}

			return offset;
		}

		/// <summary>
		/// Sets the offset.
		/// </summary>
		/// <param name="offset">The offset.</param>
		protected void SetOffset(IOffsetBitsPackageCoordinate offset)
		{
			SetOffset((IPackageCoordinate)offset);
		}

		/// <summary>
		/// Sets the offset.
		/// </summary>
		/// <param name="offset">The offset.</param>
		protected void SetOffset(IOffsetWordsPackageCoordinate offset)
		{
			SetOffset((IPackageCoordinate)offset);
		}

		/// <summary>
		/// Sets the offset.
		/// </summary>
		/// <param name="newOffset">The offset.</param>
		protected void SetOffset(IPackageCoordinate newOffset)
		{
			if (newOffset == null)
			{
				throw new ArgumentNullException("newOffset");
			}

			// Only bit and word coordinates are allowed; any other coordinate type throws.
			bool isOffsetBitsPackageCoordinate = newOffset is IOffsetBitsPackageCoordinate;
			bool isOffsetWordsPackageCoordinate = newOffset is IOffsetWordsPackageCoordinate;

			if (!isOffsetBitsPackageCoordinate && !isOffsetWordsPackageCoordinate)
			{
				throw new InvalidPackageCoordinateTypeException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "Not a 'Bits' or 'Words' coordinate"));
			}

			if (newOffset is IOffsetBitsPackageCoordinate)
			{
				// The coordinate value has to parse as an integer, for example "16", or int.Parse
				// throws.
				SetOffsetInBits(int.Parse(newOffset.Value));
			}
			else
			{
				SetOffsetInWords(int.Parse(newOffset.Value));
			}
		}

		#endregion
	}
}
