using System;
using System.Collections.Generic;
using System.Xml.XPath;
using IXVIVEL.XML;
using IXVIVEL.Localization;
using IXVIVEL.XidML;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// XidML RS 232 sequence identifier type
	/// </summary>
	internal class RS232SequenceIdentifier : XidMLObject, IRS232SequenceIdentifier
	{
		//*************************************************************************
		#region Constructors
		/// <summary>
		///   Constructor using xml node
		/// </summary>
		/// <param name="xml">xml of value</param>
		internal RS232SequenceIdentifier(string xml)
		{
			// initialise instance variables
			InitialiseWithXML(xml);
		}

		/// <summary>
		/// Constructor using navigator
		/// </summary>
		/// <param name="navigator">navigator of value</param>
		internal RS232SequenceIdentifier(XPathNavigator navigator)
		{
			// Null is rejected before any navigator state is touched.
			if (navigator == null)
			{
				throw new System.ArgumentNullException("navigator");
			}

			XMLNavigatorHelper currentNavigatorState = new XMLNavigatorHelper();
			currentNavigatorState.SaveState(navigator);

			// Only a 'Properties' element is accepted from a navigator. The navigator has no
			// position to restore when this throws.
			if (navigator.Name != "Properties")
			{
				throw new XidMLProcessingException(
					string.Format(System.Globalization.CultureInfo.InstalledUICulture,
					"Not a 'Properties' element"));
			}

			InitialiseWithXML(navigator.OuterXml);
			// restore the position of the XPath navigator
			currentNavigatorState.ResetState(navigator);
		}

		/// <summary>
		/// Root node constructor
		/// </summary>
		/// <param name="rootXidMLNode">Root node</param>
		/// <exception cref="System.ArgumentNullException"></exception>
		/// <exception cref="System.Xml.XmlException"> thrown if the xml does not have a root node</exception>
		internal RS232SequenceIdentifier(IXidMLNode rootXidMLNode)
		{
			if (rootXidMLNode == null)
			{
				throw new System.ArgumentNullException("rootXidMLNode");
			}

			XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;
			XMLNavigatorHelper currentNavigatorState = new XMLNavigatorHelper();
			currentNavigatorState.SaveState(navigator);

			// From a node, only start or stop identification elements are accepted, although the
			// message still says 'Properties'.
			if (navigator.Name != "StartIdentification" && navigator.Name != "StopIdentification")
			{
				throw new XidMLProcessingException(
					string.Format(System.Globalization.CultureInfo.InstalledUICulture,
					"Not a 'Properties' element"));
			}

			// Works on an OuterXml copy; Update passes changes back to the owner through the
			// delegate.
			InitialiseWithXML(navigator.OuterXml);
			// restore the position of the XPath navigator
			currentNavigatorState.ResetState(navigator);
		}
		#endregion

		//*************************************************************************
		#region Public Methods

		#endregion

		//*************************************************************************
		#region Public properties
		/// <summary>
		/// Delegate for performing callbacks when this sequence identifier changes
		/// </summary>
		/// <value>Properties value</value>  
		internal RS232PackageProperties.SequenceIdentifierUpdateDelegate UpdateDelegate
		{
			get
			{
				return mIdentifierUpdateDelegate;
			}
			set
			{
				mIdentifierUpdateDelegate = value;

			}
		}
		#endregion

		//*************************************************************************
		#region Public events

		#endregion

		#region Internal methods
		/// <summary>
		/// Update the package from which they were derived
		/// </summary>
		internal void Update()
		{
			// Every mutator ends by calling this, so the owning properties object can write the
			// changed XML back. With no delegate, edits stay in this copy only.
			if (UpdateDelegate != null)
			{
				UpdateDelegate(this);
			}
		} // Update

		/// <summary>
		/// Pattern delegate for performing callbacks when this sequence identifier changes
		/// </summary>
		/// <param name="pattern">The pattern what sends the notification</param>
		internal void PatternDelegate(IPattern pattern)
		{
			UpdatePattern(pattern);
		} // PatternDelegate
		#endregion

		//*************************************************************************
		#region Private methods

		/// <summary>
		/// Callback to update a specific pattern
		/// </summary>
		/// <param name="pattern">Control to update</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>pattern</c> is null</exception>
		/// <exception cref="NonExistentPatternException">Thrown if pattern node is not found</exception>
		private void UpdatePattern(IPattern pattern)
		{
			// Patterns are matched by Offset_Bits, so an offset must identify a single pattern.
			if (pattern == null)
			{
				throw new System.ArgumentNullException("pattern");
			}

			// otherwise we have an element to update
			IXidMLNode patternNode = GetNodeAtXPath(GetPatternXPath(pattern.OffsetBits));

			// The first pattern with the same offset is swapped for the pattern's XML, then the
			// change is propagated upward.
			if (patternNode != null)
			{
				// found pattern node, update it
				patternNode.ReplaceSelf(((XidMLObject)pattern).GetRootXidMLNode());
				Update();
			}
			else
			{
				throw new NonExistentPatternException(
					string.Format(System.Globalization.CultureInfo.InvariantCulture, "Couldn't find specified pattern node"));
			}
		} //UpdatePattern

		/// <summary>
		/// Obtain the xpath of a pattern using the offset
		/// </summary>
		/// <param name="offsetInBits">offset</param>
		/// <returns>The xpath of the pattern control</returns>
		private static string GetPatternXPath(int offsetInBits)
		{
			// Example: offset 16 gives ./Patterns/Pattern[Offset_Bits[.='16']], a text match, so
			// "016" in the document would not match.
			return string.Format("./Patterns/Pattern[Offset_Bits[.='{0}']]", offsetInBits.ToString());
		}

		/// <summary>
		/// Get gap value
		/// </summary>
		/// <value>Properties value</value>
		public IGapValue Gap
		{
			get
			{
				return GetGap();
			}
		}

		/// <summary>
		/// Returns true if a gap value is set
		/// </summary>
		/// <value>Properties value</value>
		public bool HasGapValue
		{
			get
			{
				return GetHasGapValue();
			}
		}

		/// <summary>
		/// Remove any gap value that is set
		/// </summary>
		public void RemoveGap()
		{
			// try getting gap node
			IXidMLNode tempNode = GetGapNode();

			// With no Gap element to remove, this throws rather than doing nothing.
			if (tempNode != null)
			{
				// found Gap node, delete it
				tempNode.DeleteSelf();
				Update();
				return;
			}

			throw new NonExistentGapValueException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
					"No Gap value to remove"));
		}

		/// <summary>
		/// Set gap in milliseconds
		/// </summary>
		/// <param name="value">The gap in milliseconds</param>
		public void SetGapInMilliseconds(double value)
		{
			// try getting the MilliSeconds gap node
			IXidMLNode millSecondsNode = GetMillSecondsGapNode();

			// Only switches between MilliSeconds and Bits; a Gap element with neither child, or no
			// Gap at all, throws. Nothing here creates a new Gap.
			if (millSecondsNode != null)
			{
				// found MilliSeconds node, update it
				millSecondsNode.Value = LocalNumConverters.GetInvariantString(value);
			}
			else
			{
				// see if a Bits element exists
				IXidMLNode bitsNode = GetBitsGapNode();

				if (bitsNode != null)
				{
					// delete bits node
					bitsNode.DeleteSelf();
					// add the MilliSeconds node
					GetGapNode().AppendChild("MilliSeconds", LocalNumConverters.GetInvariantString(value));
				}
				else
				{
					throw new XidMLProcessingException(
					string.Format(System.Globalization.CultureInfo.InvariantCulture, "'MilliSeconds' or 'Bits' element expected under 'Gap' node"));
				}
			}

			Update();
		}

		/// <summary>
		/// Set gap in bits
		/// </summary>
		/// <param name="value">The gap in bits</param>
		public void SetGapInBits(int value)
		{
			// replace or add 'Bits'
			// try getting the node
			IXidMLNode bitsNode = GetBitsGapNode();

			// Same swap rules as SetGapInMilliseconds, with Bits as the target.
			if (bitsNode != null)
			{
				// update it if it exists
				bitsNode.Value = value.ToString();
			}
			else
			{
				// see if a 'MilliSeconds' element exists
				IXidMLNode millSecondsNode = GetMillSecondsGapNode();

				if (millSecondsNode != null)
				{
					// remove the MilliSeconds element
					millSecondsNode.DeleteSelf();

					// add the Bits element
					bitsNode = GetGapNode();

					if (bitsNode != null)
					{
						bitsNode.AppendChild("Bits", value.ToString());
					}
					else
					{
						throw new XidMLProcessingException(
							string.Format(System.Globalization.CultureInfo.InvariantCulture, "Error removing 'MilliSeconds' node"));
					}
				}
				else
				{
					throw new XidMLProcessingException(
		string.Format(System.Globalization.CultureInfo.InvariantCulture, "'MilliSeconds' or 'Bits' element expected under 'Gap' node"));
				}
			}

			Update();
		}

		/// <summary>
		/// Get patterns
		/// </summary>
		/// <value>Properties value</value>
		public IList<IPattern> Patterns
		{
			get
			{
				return GetPatterns();
			}
		}

		/// <summary>
		/// Appends Offset_Bits, SizeInBits and then the value, in that order, which
		/// Pattern.GetValue relies on. An existing pattern at the same offset is not checked, so a
		/// duplicate makes lookups by offset find only the first.
		/// </summary>
		public void AddBinaryPattern(int offsetInBits, int sizeInBits, String binaryPattern)
		{
			// check the input
			if (String.IsNullOrEmpty(binaryPattern))
			{
				throw new System.ArgumentNullException("binaryPattern");
			}

			// try getting the node for the 'Patterns' node
			IXidMLNode patternsNode = GetOrCreatePatternsNode();

			// GetOrCreatePatternsNode always returns a node unless AppendChild returns null.
			if (patternsNode != null)
			{
				// add a 'Pattern' node and its child nodes
				IXidMLNode newPattern = patternsNode.AppendChild("Pattern");
				newPattern.AppendChild("Offset_Bits", offsetInBits.ToString());
				newPattern.AppendChild("SizeInBits", sizeInBits.ToString());
				newPattern.AppendChild("BinaryValue", binaryPattern);
				Update();
			}
			else
			{
				throw new XidMLProcessingException(
				string.Format(System.Globalization.CultureInfo.InvariantCulture, "Failed to create a 'Patterns' node"));
			}
		} // AddBinaryPattern

		/// <summary>
		/// Same order and duplicate rules as AddBinaryPattern.
		/// </summary>
		public void AddHexPattern(int offsetInBits, int sizeInBits, String hexPattern)
		{
			// check the input
			if (String.IsNullOrEmpty(hexPattern))
			{
				throw new System.ArgumentNullException("hexPattern");
			}

			// try getting the node for the 'Patterns' node
			IXidMLNode patternsNode = GetOrCreatePatternsNode();

			if (patternsNode != null)
			{
				// add a 'Pattern' node and its child nodes
				IXidMLNode newPattern = patternsNode.AppendChild("Pattern");
				newPattern.AppendChild("Offset_Bits", offsetInBits.ToString());
				newPattern.AppendChild("SizeInBits", sizeInBits.ToString());
				newPattern.AppendChild("HexValue", hexPattern);
				Update();
			}
			else
			{
				throw new XidMLProcessingException(
				string.Format(System.Globalization.CultureInfo.InvariantCulture, "Failed to create a 'Patterns' node"));
			}
		} // AddHexPattern

		/// <summary>
		/// Same order and duplicate rules as AddBinaryPattern.
		/// </summary>
		public void AddAsciiPattern(int offsetInBits, int sizeInBits, String asciiPattern)
		{
			// check the input
			if (String.IsNullOrEmpty(asciiPattern))
			{
				throw new System.ArgumentNullException("asciiPattern");
			}

			// try getting the node for the 'Patterns' node
			IXidMLNode patternsNode = GetOrCreatePatternsNode();

			if (patternsNode != null)
			{
				// add a 'Pattern' node and its child nodes
				IXidMLNode newPattern = patternsNode.AppendChild("Pattern");
				newPattern.AppendChild("Offset_Bits", offsetInBits.ToString());
				newPattern.AppendChild("SizeInBits", sizeInBits.ToString());
				newPattern.AppendChild("AsciiValue", asciiPattern);
				Update();
			}
			else
			{
				throw new XidMLProcessingException(
				string.Format(System.Globalization.CultureInfo.InvariantCulture, "Failed to create a 'Patterns' node"));
			}
		} // AddAsciiPattern

		public void RemovePattern(IPattern pattern)
		{
			// check the input
			if (pattern == null)
			{
				throw new System.ArgumentNullException("pattern");
			}

			RemovePattern(pattern.OffsetBits);
		}

		/// <summary>
		/// Removes only the first pattern at that offset; throws if there is none.
		/// </summary>
		public void RemovePattern(int offsetInBits)
		{
			IXidMLNode tempNode = GetPatternNodeUsingOffset(offsetInBits);

			if (tempNode != null)
			{
				// found 'Pattern' node, remove it
				tempNode.DeleteSelf();
				Update();
				return;
			}

			throw new NonExistentPatternException(
				string.Format(System.Globalization.CultureInfo.InvariantCulture, "Couldn't find specified pattern node"));
		}

		private IXidMLNode GetPatternNodeUsingOffset(int offsetInBits)
		{
			return GetNodeAtXPath(string.Format("./Patterns/Pattern[Offset_Bits[.='{0}']]", offsetInBits.ToString()));
		}
		/// <summary>
		/// Throws NullReferenceException on a null pattern, unlike RemovePattern.
		/// </summary>
		public bool PatternExists(IPattern pattern)
		{
			return GetPatternNodeUsingOffset(pattern.OffsetBits) != null;
		}
		public bool PatternExists(int offsetInBits)
		{
			return GetPatternNodeUsingOffset(offsetInBits) != null;
		}
		/// <summary>
		/// Reads only the first child of Gap; an empty Gap, or no Gap at all, throws.
		/// </summary>
		private IGapValue GetGap()
		{
			IGapValue gap = null;

			// see if it's a Gap
			IXidMLNode gapNode = GetNodeAtXPath("./Gap/*");

			if (gapNode != null)
			{
				if (gapNode.NodeName.Equals("MilliSeconds"))
				{
					gap = new MillisecondGapValue(gapNode);
				}
				else
				{
					if (gapNode.NodeName.Equals("Bits"))
					{
						gap = new BitsGapValue(gapNode);
					}
					else
					{
						// unknown gap element
						throw new XidMLProcessingException(
						   string.Format(System.Globalization.CultureInfo.InvariantCulture, "Unknown gap value"));
					}
				}
			}
			else
			{
				throw new XidMLProcessingException(
					   string.Format(System.Globalization.CultureInfo.InvariantCulture, "Gap value expected"));
			}

			return gap;
		}
		/// <summary>
		/// Get the Gap node
		/// </summary>
		/// <returns>The gap node if it exists; null if not</returns>
		private IXidMLNode GetGapNode()
		{
			return GetNodeAtXPath("./Gap");
		}
		/// <summary>
		/// Get the Gap/MilliSeconds node
		/// </summary>
		/// <returns>The millseconds node if it exists; null if not</returns>
		private IXidMLNode GetMillSecondsGapNode()
		{
			return GetNodeAtXPath("./Gap/MilliSeconds");
		}
		/// <summary>
		/// Get the Gap/Bits node
		/// </summary>
		/// <returns>The bits node if it exists; null if not</returns>
		private IXidMLNode GetBitsGapNode()
		{
			return GetNodeAtXPath("./Gap/Bits");
		}
		/// <summary>
		/// Returns true if a gap value is set
		/// </summary>
		/// <returns>True if a value is set</returns>
		private bool GetHasGapValue()
		{
			// True only when Gap has at least one child element; an empty Gap counts as no gap.
			return NodeExists("./Gap/*");
		}
		/// <summary>
		/// Each call builds new Pattern objects, each wired to UpdatePattern so edits made through
		/// them flow back into this identifier.
		/// </summary>
		private IList<IPattern> GetPatterns()
		{
			IList<IPattern> patterns = new List<IPattern>();

			// save the position of the XPath navigator
			XPathNavigator currentNavigator = GetXPathNavigator();
			XMLNavigatorHelper currentNavigatorState = new XMLNavigatorHelper();
			currentNavigatorState.SaveState(currentNavigator);

			string patternXpath = "./Patterns/Pattern";
			XPathNodeIterator patternIterator = currentNavigator.Select(patternXpath);

			while (patternIterator.MoveNext())
			{
				IPattern pattern = new Pattern(patternIterator.Current);
				DoPatternHousekeeping(pattern);

				patterns.Add(pattern);
			}

			// restore the position of the XPath navigator
			currentNavigatorState.ResetState(currentNavigator);

			return patterns;
		} //GetPatterns
		private IXidMLNode GetOrCreatePatternsNode()
		{
			IXidMLNode patternsNode = GetNodeAtXPath("./Patterns");

			if (patternsNode == null)
			{
				patternsNode = GetRootXidMLNode().AppendChild("Patterns");
			}

			return patternsNode;
		}
		/// <summary>
		/// Do any pattern housekeeping
		/// </summary>
		/// <param name="pattern">Pattern to assign the delegate to</param>
		private void DoPatternHousekeeping(IPattern pattern)
		{
			((Pattern)pattern).UpdateDelegate = new PatternUpdateDelegate(UpdatePattern);
		}
		#endregion

		//*************************************************************************
		#region Private fields
		internal delegate void PatternUpdateDelegate(IPattern pattern);
		internal RS232PackageProperties.SequenceIdentifierUpdateDelegate mIdentifierUpdateDelegate = null;
		#endregion
	}
}
