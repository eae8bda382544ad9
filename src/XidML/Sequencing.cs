using System;
using System.Xml.XPath;

using IXVIVEL.XidML.Links;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
	/// <summary>
	/// Wraps a Sequencing element that holds either an Offset_uS or a SequenceNumber child, never
	/// both after a setter runs, plus an optional Occurrences child.
	/// </summary>
	internal class Sequencing : XidMLObject, ISequencing
	{
		#region fields

		/// <summary>
		/// Called by Update after every change so the owning package can copy this element back
		/// into its own XML.
		/// </summary>
		internal Package.SequencingUpdateDelegate mSequencingUpdateDelegate = null;

		#endregion

		#region constructors

		internal Sequencing()
		{
			// Starts from the descriptor's default Sequencing XML so a new instance has the
			// expected element layout.
			string xml = XidMLDescriptor.GetPackagePartDescriptor().GetSequencingDescriptor().GetDefaultXML();
			InitialiseWithXML(xml);
		}

		internal Sequencing(String xml)
		{
			InitialiseWithXML(xml);
		}

		internal Sequencing(XPathNavigator navigator)
		{
			if (navigator == null)

			{
				throw new ArgumentNullException("navigator");
			}

			XMLNavigatorHelper helper = new XMLNavigatorHelper();
			// The navigator's position is saved and restored so the caller's navigator is left
			// where it was.
			helper.SaveState(navigator);

			// Only a Sequencing element is accepted; any other element name throws before anything
			// is read.
			if (navigator.Name != "Sequencing")
			{
				throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "Not a 'Properties' element"));
			}

			InitialiseWithXML(navigator.OuterXml);
			helper.ResetState(navigator);
		}

		internal Sequencing(IXidMLNode rootXidMLNode)
		{
			if (rootXidMLNode == null)
			{
				throw new ArgumentNullException("rootXidMLNode");
			}

			// Reads from the node's root navigator, so the node passed in must be a XidMLNode.
			XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;
			XMLNavigatorHelper helper = new XMLNavigatorHelper();
			helper.SaveState(navigator);

			if (navigator.Name != "Sequencing")
			{
				throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "Not a 'Properties' element"));
			}

			InitialiseWithXML(navigator.OuterXml);
			helper.ResetState(navigator);
		}

		#endregion
		#region ISequencing custom

		#region micro second offset

		/// <summary>
		/// Gets a value indicating whether the sequencing instance has a micro second offset.
		/// </summary>
		/// <value><see langword="true"/> if the <see cref="Sequencing"/> instance has a micro second offset; otherwise, <see langword="false"/>.</value>
		public bool HasValueOffsetInMicroSeconds
		{
			get { return GetHasValueOffsetInMicroSeconds(); }
		}

		/// <summary>
		/// Sets the micro s value.
		/// </summary>
		/// <param name="value">The value.</param>
		public void SetMicroSecondOffset(double value)
		{
			// If an Offset_uS already exists only its value changes; otherwise any SequenceNumber
			// is removed first so the two offset kinds never sit side by side.
			IXidMLNode node = GetOffsetMincroSecondNode();
			if (node != null)
			{
				// Written in invariant form so a decimal such as 12.5 reads back the same under
				// any culture.
				node.Value = Localization.LocalNumConverters.GetInvariantString(value);
			}
			else
			{
				IXidMLNode sequenceNumberNode = GetSequenceNumberNode();
				if (sequenceNumberNode != null)
				{
					sequenceNumberNode.DeleteSelf();
					// The new offset goes in as the first child, ahead of any Occurrences element.
					GetRootXidMLNode().PrependChild("Offset_uS", Localization.LocalNumConverters.GetInvariantString(value));
				}
				else
					GetRootXidMLNode().PrependChild("Offset_uS", Localization.LocalNumConverters.GetInvariantString(value));
			}
			// Lets the owning package pick up the change.
			Update();
		}

		#endregion

		#region sequence number offset

		/// <summary>
		/// Gets a value indicating whether the sequencing has a sequence number value.
		/// </summary>
		/// <value><see langword="true"/> if the sequencing has a sequence number value; otherwise, <see langword="false"/>.</value>
		public bool HasValueSequeneNumber
		{
			get { return GetHasValueSequeneNumber(); }
		}

		/// <summary>
		/// Sets the sequence number.
		/// </summary>
		/// <param name="value">The value.</param>
		public void SetSequenceNumberOffset(int value)
		{
			// Mirror of SetMicroSecondOffset: an existing SequenceNumber is overwritten in place,
			// otherwise Offset_uS is replaced.
			IXidMLNode sequenceNumberNode = GetSequenceNumberNode();
			if (sequenceNumberNode != null)
			{	
				sequenceNumberNode.Value = value.ToString();
			}
			else
			{
				IXidMLNode offsetMicroSecondNode = GetOffsetMincroSecondNode();
				if (offsetMicroSecondNode != null)
				{
					offsetMicroSecondNode.DeleteSelf();
					GetRootXidMLNode().PrependChild("SequenceNumber", value.ToString());

					// Occurrences is dropped only when a microsecond offset is swapped for a
					// sequence number; it stays if neither offset was present.
					IXidMLNode occurrencesNode = GetOccurrencesNode();
					if (occurrencesNode != null)
					{
						occurrencesNode.DeleteSelf();
					}
				}
				else
					GetRootXidMLNode().PrependChild("SequenceNumber", value.ToString());
			}
			Update();
		}

		#endregion

		#region common offset

		/// <summary>
		/// Gets the offset.
		/// </summary>
		/// <value>The offset.</value>
		public ISequenceValue Offset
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

		#endregion

		#region occurences

		/// <summary>
		/// Gets or Sets the occurrences.
		/// </summary>
		/// <returns></returns>
		public int? Occurrences
		{
			get
			{
				return GetOccurrences();
			}
			set
			{
				SetOccurrences(value);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the sequencing instance has an occurrences value.
		/// </summary>
		/// <value><see langword="true"/> if the <see cref="Sequencing"/> instance has an occurrences value; otherwise, <see langword="false"/>.</value>
		public bool HasValueOccurrences
		{
			get
			{
				return NodeExists("./Occurrences");
			}
		}

		/// <summary>
		/// Removes the occurrences value.
		/// </summary>
		public void RemoveOccurrencesValue()
		{
			// Does nothing and skips Update when there is no Occurrences element.
			IXidMLNode node = GetNodeAtXPath("./Occurrences");
			if (node != null)
			{
				node.DeleteSelf();
				Update();
			}
		}

		#endregion

		#region sequencing update delegate

		/// <summary>
		/// Gets or Sets the update delegate.
		/// </summary>
		/// <returns></returns>
		internal Package.SequencingUpdateDelegate UpdateDelegate
		{
			get { return mSequencingUpdateDelegate; }
			set { mSequencingUpdateDelegate = value; }
		}

		#endregion

		/// <summary>
		/// Safe to call with no delegate attached; the change then stays local to this object.
		/// </summary>
		internal void Update()
		{
			if (UpdateDelegate != null)
			{
				UpdateDelegate(this);
			}
		}

		#endregion
		#region ISequencing private impl

		#region micro second offset
		/// <summary>
		/// Gets the offset mincro second node.
		/// </summary>
		/// <returns></returns>
		private IXidMLNode GetOffsetMincroSecondNode()
		{
			return GetNodeAtXPath("./Offset_uS");
		}

		/// <summary>
		/// Gets a value indicating whether the sequencing instance has an offset has value in micro seconds.
		/// </summary>
		/// <value><see langword="true"/> if the <see cref="Sequencing"/> instance has an offset has value in micro seconds; otherwise, <see langword="false"/>.</value>
		private bool GetHasValueOffsetInMicroSeconds()
		{
			return NodeExists("./Offset_uS");
		}

		#endregion

		#region sequence number offset

		/// <summary>
		/// Gets a value indicating whether the sequencing has a sequence number value.
		/// </summary>
		/// <value><see langword="true"/> if the sequencing has a sequence number value; otherwise, <see langword="false"/>.</value>
		private bool GetHasValueSequeneNumber()
		{
			return NodeExists("./SequenceNumber");
		}

		#endregion

		#region common offset

		/// <summary>
		/// Sets the offset.
		/// </summary>
		/// <value>The offset.</value>
		private void SetOffset(ISequenceValue value)
		{
			// Only the two offset types below are accepted; any other ISequenceValue throws
			// LinkOffsetNotSupportedException.
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

			if (value is MicroSecondOffset)
			{
				SetMicroSecondOffset((value as IMicroSecondOffset).Value);
			}
			else if (value is SequenceNumberOffset)
			{
				SetSequenceNumberOffset((value as ISequenceNumberOffset).Value);
			}
			else
			{
				throw new LinkOffsetNotSupportedException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Link offset value not supported"));
			}
			// Each setter above has already called Update, so the delegate runs twice for one
			// assignment.
			Update();
		}

		/// <summary>
		/// Gets the offset.
		/// </summary>
		/// <value>The offset.</value>
		private ISequenceValue GetOffset()
		{
			// Offset_uS wins if present; null comes back when neither offset element exists.
			ISequenceValue offset = null;

			IXidMLNode node = GetOffsetInMicroSecondsNode();
			if (node != null)
			{
				offset = new MicroSecondOffset(node);
			}
			else
			{
				node = GetSequenceNumberNode();
				if (node != null)
				{
					offset = new SequenceNumberOffset(node);
				}
			}
			return offset;
		}

		#endregion
		#region sequence number

		/// <summary>
		/// Sets the sequence number.
		/// </summary>
		/// <param name="sequenceNumber">The sequence number.</param>
		private void SetSequenceNumber(int sequenceNumber)
		{
			// Unlike SetSequenceNumberOffset, this drops Occurrences whenever a new SequenceNumber
			// is created.
			IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./SequenceNumber");
			if (node != null)
			{
				node.Value = sequenceNumber.ToString();
			}
			else
			{
				IXidMLNode offsetNode = GetRootXidMLNode().SelectSingleNode("./Offset_uS");
				if (offsetNode != null)
				{
					offsetNode.DeleteSelf();
				}
				IXidMLNode occurrencesNode = GetRootXidMLNode().SelectSingleNode("./Occurrences");
				if (occurrencesNode != null)
				{
					occurrencesNode.DeleteSelf();
				}
				GetRootXidMLNode().PrependChild("SequenceNumber", sequenceNumber.ToString());
			}
			Update();
		}

		/// <summary>
		/// Gets the sequence number.
		/// </summary>
		/// <value>The sequence number.</value>
		private int GetSequenceNumber()
		{
			// Throws if SequenceNumber is missing or not an integer.
			return int.Parse(GetValueAtXPath("./SequenceNumber"));
		}

		/// <summary>
		/// Gets the sequence number node.
		/// </summary>
		/// <returns></returns>
		private IXidMLNode GetSequenceNumberNode()
		{
			return GetNodeAtXPath("./SequenceNumber");
		}
		#endregion
		#region micro second offset
		/// <summary>
		/// Gets the offset.
		/// </summary>
		/// <value>The offset.</value>
		private int GetOffsetInMicroSeconds()
		{
			// int.Parse, so a fractional value such as 12.5 written by SetMicroSecondOffset makes
			// this throw.
			return int.Parse(GetValueAtXPath("./Offset_uS"));
		}

		/// <summary>
		/// Gets the offset in micro seconds node.
		/// </summary>
		/// <returns></returns>
		private IXidMLNode GetOffsetInMicroSecondsNode()
		{
			return GetNodeAtXPath("./Offset_uS");
		}
		#endregion

		#region occurences

		/// <summary>
		/// Sets the occurrences.
		/// </summary>
		/// <param name="occurrences">The occurrences.</param>
		private void SetOccurrences(int? occurrences)
		{
			// Null clears Occurrences rather than writing an empty element.
			if (!occurrences.HasValue)
			{
				RemoveOccurrencesValue();
			}
			else
			{
				IXidMLNode node = GetNodeAtXPath("./Occurrences");
				if (node != null)
				{
					node.Value = occurrences.ToString();
				}
				else
				{
					// Appended last, after whichever offset was prepended.
					GetRootXidMLNode().AppendChild("Occurrences", occurrences.ToString());
				}
			}
			Update();
		}

		/// <summary>
		/// Gets the occurrences.
		/// </summary>
		/// <value>The occurrences.</value>
		private int? GetOccurrences()
		{
			// Stays null when Occurrences is missing or empty, so absence and a value are told
			// apart.
			int? occurrences = new int?();
			string occurrencesValue = GetValueAtXPath("./Occurrences");
			if (!string.IsNullOrEmpty(occurrencesValue))
			{
				occurrences = int.Parse(GetValueAtXPath("./Occurrences"));
			}
			return occurrences;
		}

		/// <summary>
		/// Gets the occurrences node.
		/// </summary>
		/// <returns></returns>
		private IXidMLNode GetOccurrencesNode()
		{
			return GetNodeAtXPath("./Occurrences");
		}

		#endregion


		#endregion
	}
}
