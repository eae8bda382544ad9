using System;
using System.Linq;
using System.Xml.XPath;
using IXVIVEL.XML;
using IXVIVEL.Localization;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// XidML ReceivedIndication ApiElement pattern type
	/// </summary>
	internal partial class Pattern : RS_232.PatternBase, IPattern
	{
		//*************************************************************************
		#region Constructors
		/// <summary>
		///   Constructor using xml node
		/// </summary>
		/// <param name="xml">xml of Pattern</param>
		internal Pattern(string xml) : base(xml)
		{
		}// Pattern

		/// <summary>
		///   Constructor using XPath
		/// </summary>
		/// <param name="navigator">navigator of Pattern</param>
		internal Pattern(XPathNavigator navigator)
			: base(navigator)
		{
		}// Pattern

		/// <summary>
		/// Root node constructor, for new pattern  
		/// </summary>
		/// <param name="rootXidMLNode">Root node</param> 
		internal Pattern(IXidMLNode rootXidMLNode)
			: base(rootXidMLNode)
		{
		}
		#endregion

		//*************************************************************************
		#region Public Methods

		/// <summary>
		/// Update the package from which they were derived
		/// </summary>
		internal void Update()
		{
			// The delegate is set by the owning sequence identifier; without one, Update does
			// nothing.
			if (UpdateDelegate != null)
			{
				// update the pattern
				UpdateDelegate(this);
			}
		} // Update
		#endregion

		//*************************************************************************
		#region Public properties
		/// <summary>
		/// OffsetInBits
		/// </summary>
		/// <value>Properties value</value>
		public int OffsetBits
		{
			get
			{
				return GetOffsetBits();
			}
			set
			{
				SetOffsetBits(value);
			}
		}

		/// <summary>
		/// Size of pattern in bits 
		/// </summary>
		/// <value>Properties value</value>
		public int SizeInBits
		{
			get
			{
				return GetSizeInBits();
			}
			set
			{
				SetSizeInBits(value);
			}
		}

		/// <summary>
		/// The pattern to use
		/// </summary>
		/// <value>Properties value</value>
		public IPatternValue Value
		{
			get
			{
				return GetValue();
			}
			set
			{
				SetValue(value);
			}
		}
		#endregion

		//*************************************************************************
		#region Private methods
		private int GetOffsetBits()
		{
			// Int32.Parse throws if Offset_Bits is missing, empty or not an integer.
			return Int32.Parse(GetOffsetBitsAsString());
		}

		private string GetOffsetBitsAsString()
		{
			return GetValueAtXPath("./Offset_Bits");
		}

		private int GetSizeInBits()
		{
			// Int32.Parse throws if SizeInBits is missing, empty or not an integer.
			return Int32.Parse(GetSizeInBitsAsString());
		}

		private string GetSizeInBitsAsString()
		{
			return GetValueAtXPath("./SizeInBits");
		}

		/// <summary>
		/// Offset_Bits is the first child, so a missing one is prepended.
		/// </summary>
		private void SetOffsetBits(int value)
		{
			IXidMLNode offsetBitsNode = GetNodeAtXPath("./Offset_Bits");

			if (offsetBitsNode != null)
			{
				offsetBitsNode.Value = value.ToString();
			}
			else
			{
				GetRootXidMLNode().PrependChild("Offset_Bits", value.ToString());
			}

			Update();
		}

		/// <summary>
		/// SizeInBits follows Offset_Bits, so a missing one goes after it, or first when there is
		/// no Offset_Bits either.
		/// </summary>
		private void SetSizeInBits(int value)
		{
			IXidMLNode sizeInBitsNode = GetNodeAtXPath("./SizeInBits");

			if (sizeInBitsNode != null)
			{
				sizeInBitsNode.Value = value.ToString();
			}
			else
			{
				IXidMLNode offsetBitsNode = GetNodeAtXPath("./Offset_Bits");

				if (offsetBitsNode != null)
				{
					offsetBitsNode.InsertAfter("SizeInBits", value.ToString());
				}
				else
				{
					GetRootXidMLNode().PrependChild("SizeInBits", value.ToString());
				}
			}

			Update();
		}

		private void SetValue(IPatternValue pattern)
		{
			if (pattern == null)
			{
				throw new System.ArgumentNullException("value");
			}

			IXidMLNode patternNode = GetNodeAtXPath("./*[last()]");

			// Dispatches on the interface type; only ASCII, binary and hex values are accepted,
			// and anything else throws.
			if (pattern is IAsciiValue)
			{
				SetAsciiValue(pattern.ValueAsString);
			}
			else if (pattern is IBinaryValue)
			{
				SetBinaryValue(pattern.ValueAsString);
			}
			else if (pattern is IHexValue)
			{
				SetHexValue(pattern.ValueAsString);
			}
			else
			{
				throw new XidMLProcessingException(
					string.Format(System.Globalization.CultureInfo.InvariantCulture, "'AsciiValue', 'BinaryValue' or 'HexValue' element expected"));
			}
		}

		/// <summary>
		/// Replaces whichever value element is present with AsciiValue. If a value element already
		/// exists it is updated in place, otherwise the old BinaryValue or HexValue is deleted and
		/// the new element is appended last. A pattern with none of the three throws.
		/// </summary>
		public void SetAsciiValue(string value)
		{
			// Empty as well as null throws ArgumentNullException.
			if (String.IsNullOrEmpty(value))
			{
				throw new System.ArgumentNullException("value");
			}

			// try getting the node for the ascii value
			IXidMLNode tempNode = GetNodeAtXPath("./AsciiValue");

			if (tempNode != null)
			{
				// found AsciiValue node, update it
				tempNode.Value = value;
				return;
			}

			// see if a BinaryValue element exists
			tempNode = GetNodeAtXPath("./BinaryValue");

			if (tempNode != null)
			{
				tempNode.DeleteSelf();
				// The new element is appended after Offset_Bits and SizeInBits, keeping it third
				// so GetValue can find it by position.
				tempNode = GetRootXidMLNode().AppendChild("AsciiValue", value);
				return;
			}

			// see if a HexValue element exists
			tempNode = GetNodeAtXPath("./HexValue");

			if (tempNode != null)
			{
				tempNode.DeleteSelf();
				tempNode = GetRootXidMLNode().AppendChild("AsciiValue", value);
				return;
			}

			throw new XidMLProcessingException(
				string.Format(System.Globalization.CultureInfo.InvariantCulture, "'AsciiValue', 'BinaryValue' or 'HexValue' element expected"));
		}

		/// <summary>
		/// Set binary value
		/// </summary>
		/// <param name="value">The value</param>
		public void SetBinaryValue(string value)
		{
			if (String.IsNullOrEmpty(value))
			{
				throw new System.ArgumentNullException("value");
			}

			// try getting the node for the binary value
			IXidMLNode tempNode = GetNodeAtXPath("./BinaryValue");

			if (tempNode != null)
			{
				// found BinaryValue node, update it
				tempNode.Value = value;
				return;
			}

			// see if a AsciiValue element exists
			tempNode = GetNodeAtXPath("./AsciiValue");

			if (tempNode != null)
			{
				tempNode.DeleteSelf();
				tempNode = GetRootXidMLNode().AppendChild("BinaryValue", value);
				return;
			}

			// see if a HexValue element exists
			tempNode = GetNodeAtXPath("./HexValue");

			if (tempNode != null)
			{
				tempNode.DeleteSelf();
				tempNode = GetRootXidMLNode().AppendChild("BinaryValue", value);
				return;
			}

			throw new XidMLProcessingException(
				string.Format(System.Globalization.CultureInfo.InvariantCulture, "'AsciiValue', 'BinaryValue' or 'HexValue' element expected"));
		}

		/// <summary>
		/// Set hexadecimal value
		/// </summary>
		/// <param name="value">The value</param>
		public void SetHexValue(string value)
		{
			if (String.IsNullOrEmpty(value))
			{
				throw new System.ArgumentNullException("value");
			}

			// try getting the node for the hex value
			IXidMLNode tempNode = GetNodeAtXPath("./HexValue");

			if (tempNode != null)
			{
				// found HexValue node, update it
				tempNode.Value = value;
				return;
			}

			// see if a AsciiValue element exists
			tempNode = GetNodeAtXPath("./AsciiValue");

			if (tempNode != null)
			{
				tempNode.DeleteSelf();
				tempNode = GetRootXidMLNode().AppendChild("HexValue", value);
				return;
			}

			// see if a BinaryValue element exists
			tempNode = GetNodeAtXPath("./BinaryValue");

			if (tempNode != null)
			{
				tempNode.DeleteSelf();
				tempNode = GetRootXidMLNode().AppendChild("HexValue", value);
				return;
			}

			throw new XidMLProcessingException(
				string.Format(System.Globalization.CultureInfo.InvariantCulture, "'AsciiValue', 'BinaryValue' or 'HexValue' element expected"));
		}

		/// <summary>
		/// The value element is found by position, the third child, so it relies on Offset_Bits and
		/// SizeInBits coming first.
		/// </summary>
		private IPatternValue GetValue()
		{
			IPatternValue pattern = null;

			// see if it's a BinaryValue
			IXidMLNode patternNode = GetNodeAtXPath("./*[3]");

			if (patternNode != null)
			{
				if (patternNode.NodeName.Equals("BinaryValue"))
				{
					pattern = new RS_232.BinaryValue(patternNode);
				}
				else
				{
					// see if it's a HexValue
					if (patternNode.NodeName.Equals("HexValue"))
					{
						pattern = new RS_232.HexValue(patternNode);
					}
					else
					{
						// see if it's an AsciiValue
						if (patternNode.NodeName.Equals("AsciiValue"))
						{
							pattern = new RS_232.AsciiValue(patternNode);
						}
						else
						{
							// unknown pattern element
							throw new XidMLProcessingException(
							   string.Format(System.Globalization.CultureInfo.InvariantCulture, "Unknown pattern element '{0}'", patternNode.NodeName));
						}
					}
				}
			}
			else
			{
				throw new XidMLProcessingException(
					  string.Format(System.Globalization.CultureInfo.InvariantCulture, "Expecting a pattern value"));
			}

			return pattern;
		}
		#endregion
	}
}
