/*
 * Builds package coordinate objects for XidML parameter locations. The concrete class is chosen
 * either from an enum value or from the local name of the current XML element. The enum overload
 * returns a default-constructed coordinate. The XML overload passes a navigator on the element to
 * the chosen constructor. The XML path saves the caller's navigator state first and restores it
 * after a coordinate is built. An unmatched type or name ends in an UnrecognisedPackageException.
 */
using System;
using IXVIVEL.XML;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
	public class XidMLPackageContentParameterLocationCoordinateFactory
	{
		/// <summary>
		/// This builds an empty coordinate of the requested type. MinorFrame and Identifier have no
		/// case here and throw, although the XML overload accepts them.
		/// </summary>
		public static IPackageCoordinate Create(XidMLPackageCoordinateTypes type)
		{
			// The null start value is only returned after a branch assigns it, because the final
			// else throws, so this overload never returns null.
			IPackageCoordinate packageCoordinate = null;

            if (type == XidMLPackageCoordinateTypes.OffsetWords)
			{
				// Create Words package coordinate
				packageCoordinate = new OffsetWordsPackageCoordinate();
			}
            else if (type == XidMLPackageCoordinateTypes.OffsetBits)
			{
				packageCoordinate = new OffsetBitsPackageCoordinate();
			}
            else if (type == XidMLPackageCoordinateTypes.OffsetBytes)
			{
				packageCoordinate = new OffsetBytesPackageCoordinate();
			}
            else if (type == XidMLPackageCoordinateTypes.OffsetAddress)
			{
				packageCoordinate = new OffsetAddressPackageCoordinate();
			}
            else if (type == XidMLPackageCoordinateTypes.OffsetuS)
			{
				packageCoordinate = new OffsetMicroSecondPackageCoordinate();
			}
            else if (type == XidMLPackageCoordinateTypes.MinorFrameNumber)
			{
				packageCoordinate = new MinorFrameNumberPackageCoordinate();
			}
            else if (type == XidMLPackageCoordinateTypes.MinorFrameIndex)
			{
				packageCoordinate = new MinorFrameIndexPackageCoordinate();
			}
            else if (type == XidMLPackageCoordinateTypes.MinorFrameOffsetWords)
			{
				packageCoordinate = new MinorFrameOffsetWordsPackageCoordinate();
			}
            else if (type == XidMLPackageCoordinateTypes.MinorFrameOffsetBits)
			{
				packageCoordinate = new MinorFrameOffsetBitsPackageCoordinate();
			}
			else
			{
				// The message embeds the enum's ToString text, so a value with no case here is
				// reported by its name.
				throw new UnrecognisedPackageException(string.Format("Unrecognised package coordinate'{0}'", type.ToString()));
			}
			return packageCoordinate;
		}

		/// <summary>
		/// The navigator must sit on the coordinate element itself, not its parent, since that
		/// element's local name picks the class. Matching is exact and case-sensitive, so
		/// "offset_words" would be rejected.
		/// </summary>
		internal static IPackageCoordinate Create(System.Xml.XPath.XPathNavigator rootNavigator)
		{
			if (rootNavigator == null)
			{
				throw new System.ArgumentNullException("rootNavigator");
			}

			IPackageCoordinate coordinate = null;		

			// save the state of the navigator
            var xmlNavigatorHelper = new XMLNavigatorHelper();
            // The state is saved before any other navigator call, so ResetState below can put the
            // caller's navigator back once parsing is done.
            xmlNavigatorHelper.SaveState(rootNavigator);

			// move to the element
			System.Xml.XPath.XPathNavigator localNavigator = rootNavigator.SelectSingleNode(".");

			// what type of package content parameter location is this
			string name = localNavigator.LocalName;
			if (name == null)
			{
				throw new XidMLProcessingException();
			}

			else if (name.Equals("Offset_Words"))
			{
				coordinate = new OffsetWordsPackageCoordinate(localNavigator);
			}
			else if (name.Equals("Offset_Bits"))
			{
				coordinate = new OffsetBitsPackageCoordinate(localNavigator);
			}
			else if (name.Equals("Offset_Bytes"))
			{
				coordinate = new OffsetBytesPackageCoordinate(localNavigator);
			}			
			else if (name.Equals("Offset_Address"))
			{
				coordinate = new OffsetAddressPackageCoordinate(localNavigator);
			}	
			else if (name.Equals("Offset_uS"))
			{
				coordinate = new OffsetMicroSecondPackageCoordinate(localNavigator);
			}
			else if (name.Equals("MinorFrame"))
			{
				// "MinorFrame" maps to MinorFramePackageCoordinate, a class the enum overload
				// never creates.
				coordinate = new MinorFramePackageCoordinate(localNavigator);
			}
			else if (name.Equals("MinorFrameNumber"))
			{
				coordinate = new MinorFrameNumberPackageCoordinate(localNavigator);
			}
			else if (name.Equals("MinorFrameIndex"))
			{
				coordinate = new MinorFrameIndexPackageCoordinate(localNavigator);
			}
			else if (name.Equals("MinorFrameOffset_Words"))
			{
				coordinate = new MinorFrameOffsetWordsPackageCoordinate(localNavigator);
			}
			else if (name.Equals("Identifier"))
			{
				coordinate = new OffsetIdentifierPackageCoordinate(localNavigator);
			}
			else if (name.Equals("MinorFrameOffset_Bits"))
			{
				coordinate = new MinorFrameOffsetBitsPackageCoordinate(localNavigator);
			}
			else
			{
				// An unknown element name throws before the navigator state is reset.
				throw new UnrecognisedPackageException(string.Format("Unrecognised package coordinate'{0}'", name));
			}

            // This is reached only after a branch has built a coordinate, and it restores the
            // state saved above.
            xmlNavigatorHelper.ResetState(rootNavigator);

			return coordinate;
		}
	}
}
