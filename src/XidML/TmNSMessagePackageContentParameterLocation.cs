using System;
using System.Globalization;
using System.Xml.XPath;

using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
	internal partial class TmNSMessagePackageContentParameterLocation : ParameterPackageContentLocation, IGenericPackageContentParameterLocation
	{
		
		#region fields

		private readonly Descriptors.IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor = Descriptors.XidMLDescriptorFactory.Create().GetPackagePartDescriptor();

		#endregion

		#region construction

		/// <summary>
		/// Initializes a new instance of the <see cref="TmNSMessagePackageContentParameterLocation"/> class.
		/// </summary>
		internal TmNSMessagePackageContentParameterLocation()
		{
			// Default XML comes from the descriptor for the TmNS message package type.
			string xml = mXidMLPackagePartDescriptor.GetPackageContentLocationDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.TmNSMessage).GetDefaultXML();
			InitialiseWithXML(xml);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TmNSMessagePackageContentParameterLocation"/> class.
		/// </summary>
		/// <param name="xml">The XML.</param>
		internal TmNSMessagePackageContentParameterLocation(String xml)
		{
			InitialiseWithXML(xml);
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="TmNSMessagePackageContentParameterLocation"/> class.
		/// </summary>
		/// <param name="navigator">The navigator.</param>
		/// <exception cref="ArgumentNullException">navigator</exception>
		internal TmNSMessagePackageContentParameterLocation(XPathNavigator navigator) : base()
		{
			if (navigator == null)
			{
				throw new ArgumentNullException("navigator");
			}

			XMLNavigatorHelper helper = new XMLNavigatorHelper();
			helper.SaveState(navigator);

			// Accepts only a Location element and restores the navigator both before and after
			// reading.
			XPathNodeIterator it = navigator.Select(".");
			if (it.Count == 0 || it.Current.Name != "Location")
			{
				throw new XidMLProcessingException();
			}
			helper.ResetState(navigator);

			InitialiseWithXML(navigator.OuterXml);
			helper.ResetState(navigator);
		}

		#endregion
		
		#region IGenericPackageContentParameterLocation custom

		/// <summary>
		/// Gets or Sets the offset.
		/// </summary>
		/// <returns></returns>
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
		/// Gets or Sets the minor frame.
		/// </summary>
		/// <returns></returns>
		public int? MinorFrame
		{
			get
			{
				return GetMinorFrame();
			}
			set
			{
				SetMinorFrame(value);
			}
		}

		/// <summary>
		/// Sets the offset in bits.
		/// </summary>
		/// <param name="bits">The bits.</param>
		public void SetOffsetInBits(int bits)
		{
			// Each of these setters writes one named coordinate, and the getter reads them back in
			// a fixed order.
			SetOffset("Offset_Bits", bits.ToString());
		}

		/// <summary>
		/// Sets the offset in bytes.
		/// </summary>
		/// <param name="bytes">The bytes.</param>
		public void SetOffsetInBytes(int bytes)
		{
			SetOffset("Offset_Bytes", bytes.ToString());
		}

		/// <summary>
		/// Sets the offset in words.
		/// </summary>
		/// <param name="words">The words.</param>
		public void SetOffsetInWords(int words)
		{
			SetOffset("Offset_Words", words.ToString());
		}

		/// <summary>
		/// Sets the offset in micro seconds.
		/// </summary>
		/// <param name="microseconds">The microseconds.</param>
		public void SetOffsetInMicroSeconds(double microseconds)
		{
			// Microseconds are written in invariant form so a decimal such as 2.5 reads back
			// unchanged under any culture.
			SetOffset("Offset_uS", Localization.LocalNumConverters.GetInvariantString(microseconds));
		}

		/// <summary>
		/// Sets the offset address.
		/// </summary>
		/// <param name="address">The address.</param>
		public void SetOffsetAddress(string address)
		{
			SetOffset("Offset_Address", address);
		}

		/// <summary>
		/// Sets the offset identifier.
		/// </summary>
		/// <param name="identifier">The identifier.</param>
		public void SetOffsetIdentifier(string identifier)
		{
			SetOffset("Identifier", identifier);
		}

		#endregion
		#region impl

		/// <summary>
		/// Gets the offset.
		/// </summary>
		/// <value>The offset.</value>
		private IPackageCoordinate GetOffset()
		{
			// When several coordinates are present the first match wins, in this order: bits,
			// bytes, words, address, microseconds, identifier; null if none is present.
			IPackageCoordinate offset = null;

			if (Coordinates.ContainsKey("Offset_Bits"))
			{
				offset = Coordinates["Offset_Bits"];
			}
			else if (Coordinates.ContainsKey("Offset_Bytes"))
			{
				offset = Coordinates["Offset_Bytes"];
			}
			else if (Coordinates.ContainsKey("Offset_Words"))
			{
				offset = Coordinates["Offset_Words"];
			}
			else if (Coordinates.ContainsKey("Offset_Address"))
			{
				offset = Coordinates["Offset_Address"];
			}
			else if (Coordinates.ContainsKey("Offset_uS"))
			{
				offset = Coordinates["Offset_uS"];
			}
			else if (Coordinates.ContainsKey("Identifier"))
			{
				offset = Coordinates["Identifier"];
			}
			else
			{
				offset = null;
			}

			return offset;
		}
		#endregion
		
		#region private impl

		/// <summary>
		/// Sets the offset.
		/// </summary>
		/// <param name="Offset">The offset.</param>
		private void SetOffset(OffsetBitsPackageCoordinate Offset)
		{
			SetOffset((IPackageCoordinate)Offset);
		}

		/// <summary>
		/// Sets the offset.
		/// </summary>
		/// <param name="Offset">The offset.</param>
		private void SetOffset(OffsetWordsPackageCoordinate Offset)
		{
			SetOffset((IPackageCoordinate)Offset);
		}

		/// <summary>
		/// Sets the offset.
		/// </summary>
		/// <param name="newOffset">The offset.</param>
		private void SetOffset(IPackageCoordinate newOffset)
		{
			if (newOffset == null)
			{
				throw new ArgumentNullException("newOffset");
			}

			bool isOffsetBitsPackageCoordinate = newOffset is IOffsetBitsPackageCoordinate;
			bool isOffsetBytesPackageCoordinate = newOffset is IOffsetBytesPackageCoordinate;
			bool isOffsetWordsPackageCoordinate = newOffset is IOffsetWordsPackageCoordinate;
			bool isOffsetAddressPackageCoordinate = newOffset is IOffsetAddressPackageCoordinate;
			bool isOffsetMicroSecondPackageCoordinate = newOffset is IOffsetMicroSecondPackageCoordinate;
			bool isOffsetIdentifierPackageCoordinate = newOffset is IOffsetIdentifierPackageCoordinate;

			// Six coordinate kinds are accepted here; any other kind throws.
			if (!isOffsetBitsPackageCoordinate && !isOffsetBytesPackageCoordinate &&
				!isOffsetWordsPackageCoordinate && !isOffsetAddressPackageCoordinate &&
				!isOffsetMicroSecondPackageCoordinate && !isOffsetIdentifierPackageCoordinate)
			{
				throw new InvalidPackageCoordinateTypeException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "Not a 'Bits' or 'Words' coordinate"));
			}

			if (newOffset is IOffsetBitsPackageCoordinate)
			{
				// Bits, bytes and words have to parse as integers, for example "8", or int.Parse
				// throws.
				SetOffsetInBits(int.Parse(newOffset.Value));
			}
			else if (newOffset is IOffsetBytesPackageCoordinate)
			{
				SetOffsetInBytes(int.Parse(newOffset.Value));
			}
			else if (newOffset is IOffsetWordsPackageCoordinate)
			{
				SetOffsetInWords(int.Parse(newOffset.Value));
			}
			else if (newOffset is IOffsetAddressPackageCoordinate)
			{
				SetOffsetAddress(newOffset.Value);
			}
			else if (newOffset is IOffsetMicroSecondPackageCoordinate)
			{
				// Microseconds are parsed back from invariant form, the same form the setter
				// writes.
				SetOffsetInMicroSeconds(Localization.LocalNumConverters.GetDoubleFromInvariantString(newOffset.Value));
			}
			else
			{
				// Any coordinate that gets this far is an identifier, because of the check above.
				SetOffsetIdentifier(newOffset.Value);
			}
		}
		#endregion
	}
}
