using IXVIVEL.Common.DataTypes;
using System;
using System.Linq;
using System.Xml.XPath;


namespace IXVIVEL.XidML
{
	namespace Packages
	{
		/// <summary>
		/// Implementation of IHashBinary.
		/// </summary>
		internal class HashBinary : XidMLObject, IHashBinary
		{
			#region Member Variables
			/// <summary>
			/// The callback that Update invokes. It may stay null, and Update then does nothing.
			/// </summary>
			internal CANBusMessagePackageProperties.HashBinaryUpdateDelegate mHashBinaryUpdateDelegate = null;
			#endregion

			#region Constructors/Disructors
			/// <summary>
			/// Default constructor. Will build the object using the default XML for the name and reference time.
			/// </summary>
			internal HashBinary()
			{
				// The default element has an empty Name attribute and an offset index of 0 bits.
				String defaultXML = String.Format("<HashBinary Name='{0}'><OffsetIndex_Bits>0</OffsetIndex_Bits></HashBinary>", 
					new System.Object[] {
						String.Empty
					});

				// After this call the object reads its values from the default XML built above.
				InitialiseWithXML(defaultXML);
			}

			/// <summary>
			/// Initialises this HashBinary using the specified XML.
	        /// </summary>
			internal HashBinary(string xml)
			{
				InitialiseWithXML(xml);
			}

			/// <summary>
			/// Initialises this HashBinary from an XidMLNode.
			/// </summary>
			internal HashBinary(IXidMLNode rootXidMLNode)
			{
				// A null node is rejected before the cast and navigator access.
				if (rootXidMLNode == null)
				{
					throw new System.ArgumentNullException("rootXidMLNode");
				}
				// This cast assumes the concrete node type; any other IXidMLNode gives null here
				// and then a NullReferenceException.
				XPathNavigator node = (rootXidMLNode as XidMLNode).RootNavigator;
				XML.XMLNavigatorHelper navigatorHelper = new XML.XMLNavigatorHelper();
				// The navigator position is saved first and restored afterwards, so the caller's
				// navigator ends where it started.
				navigatorHelper.SaveState(node);
				// The "HashBinary" element name is passed only on this path, not in the
				// XPathNavigator constructor below.
				InitialiseWithNavigator(node, "HashBinary");
				navigatorHelper.ResetState(node);
			}

			/// <summary>
			/// Initialises this HashBinary from an XPathNavigator.
			/// </summary>
			internal HashBinary(XPathNavigator rootNavigator)
			{
				if (rootNavigator == null)
				{
					throw new ArgumentNullException("rootNavigator");
				}
				// The navigator is used as given, with no save or restore of its position.
				InitialiseWithNavigator(rootNavigator);
			}
			#endregion

			#region Properties
			/// <summary>
			/// Gets/sets the delegate to use when updating the reference time.
			/// </summary>
			internal CANBusMessagePackageProperties.HashBinaryUpdateDelegate UpdateDelegate
			{
				get
				{
					return mHashBinaryUpdateDelegate;
				}
				set
				{
					mHashBinaryUpdateDelegate = value;
				}
			}
			#endregion

			#region Public Method Implementation (IHashBinary)
			/// <summary>
			/// Gets/sets the value for this hash binary name (/HashBinary@Name).
			/// </summary>
			/// <value>A string value.</value>
			/// <exception cref="System.NotSupportedException">Thrown when the value is set.</exception>
			public string Name
			{
				get
				{
					return GetName();
				}
				set
				{
					// The setter always throws, because SetName throws NotSupportedException.
					SetName(value);
				}
			}

			/// <Summary>
			/// Gets/sets the name (/HashBinary/Name).
			/// </Summary>
			public string Value
			{
				get
				{
					// Reads the child element Name, which is not the Name attribute returned by
					// the Name property.
					return GetValue();
				}
				set
				{
					// The setter always throws, because SetValue throws NotSupportedException.
					SetValue(value);
				}
			}

			/// <summary>
			/// Gets /HashBinary/Offset.
			/// </summary>
			/// <exception cref="System.NotSupportedException">Always thrown.</exception>
			public IPackageCoordinate Offset
			{
				get
				{
					// The offset is read-only through this type, and every offset member throws.
					throw new NotSupportedException();
				}
			}
	
			/// <summary>
			/// Sets the offset index in bit.
			/// </summary>
			/// <param name="value">The OffsetIndex value to set.</param>
			/// <exception cref="System.NotSupportedException">Always thrown.</exception>
			public void SetBitOffset(int value)
			{
				throw new NotSupportedException();
			}

			/// <summary>
			/// Sets the offset index in byte.
			/// </summary>
			/// <param name="value">The OffsetIndex value to set.</param>
			/// <exception cref="System.NotSupportedException">Always thrown.</exception>
			public void SetByteOffset(int value)
			{
				throw new NotSupportedException();
			}

			/// <summary>
			/// Sets the offset index in word.
			/// </summary>
			/// <param name="value">The OffsetIndex value to set.</param>
			/// <exception cref="System.NotSupportedException">Always thrown.</exception>
			public void SetWordOffset(int value)
			{
				throw new NotSupportedException();
			}
			#endregion

			#region Private Method Implementation
			/// <summary>
			/// Gets the name.
			/// </summary>
			private string GetName()
			{
				// Gives the value of the Name attribute on this element.
				return GetValueAtXPath("./@Name");
			}

			/// <summary>
			/// Sets the name.
			/// </summary>
			/// <param name="value">The name value to set.</param>
			private void SetName(string value)
			{
				throw new NotSupportedException();
			}

			/// <summary>
			/// Gets the value.
			/// </summary>
			private string GetValue()
			{
				// Gives the text of the child element Name.
				return GetValueAtXPath("./Name");
			}

			/// <summary>
			/// Sets the value.
			/// </summary>
			/// <param name="value">The value value to set.</param>
			private void SetValue(string value)
			{
				throw new NotSupportedException();
			}


			/// <summary>
			/// Calls the registered update delegate.
			/// </summary>
			private void Update()
			{
				// With no delegate registered, an update is silently skipped.
				if (UpdateDelegate != null)
				{
					UpdateDelegate(this);
				}
			}
			#endregion
		}

		/// <summary>
		/// Implementation of HashBinaryCollection.
		/// </summary>
		internal class HashBinaryCollection : NamedItemCollection<IHashBinary>, IHashBinaryCollection
		{
			#region Constructors/Disructors
			/// <summary>
			/// Collection of hash binaries keyed by name, with behaviour from NamedItemCollection.
			/// </summary>
			internal HashBinaryCollection()
				: 
				base()
			{
			}

			internal HashBinaryCollection(int capacity)
				:
				base(capacity)
			{
			}
			#endregion
		}
	}
}
