/*
 * Converts package-coordinate kinds between the XidMLPackageCoordinateTypes enumeration and the
 * exact text names XidML uses for them, in both directions. EnumeratedValueToXidMLCoordinate and
 * XidMLCoordinateToEnumeratedValue hold the same eleven name/value pairs, so a name produced by
 * one converts back to the same value through the other. Both methods are static and keep no
 * state. Any value or name outside that table ends in an InvalidPackageCoordinateNameException.
 * The public string fields hold ten of those names on each instance.
 */
using System;
using System.Globalization;

namespace IXVIVEL.XidML.Common
{
    public class XidMLPackageCoordinate
    {
        /// <summary>
        /// Each field holds one coordinate name, spelled as in the conversion tables below; the
        /// fields are neither static nor readonly, so every object carries its own copy and any
        /// caller may overwrite it.
        /// </summary>
        public String OffsetWords = "Offset_Words";
        public String OffsetBits = "Offset_Bits";
        public String OffsetBytes = "Offset_Bytes";
        public String OffsetAddress = "Offset_Address";
        public String OffsetuS = "Offset_uS";
        public String MinorFrameNumber = "MinorFrameNumber";
        public String MinorFrameIndex = "MinorFrameIndex";
        public String MinorFrameOffsetWords = "MinorFrameOffset_Words";
        public String MinorFrameOffsetBits = "MinorFrameOffset_Bits";
        public String WordNumber = "WordNumber";

        /// <summary>
        /// Gets the cannonical name for package coordinate (A_PackageContentLocation) base on
        /// the given XidMLPackageCoordinateTypes
        /// </summary>
        /// <param name="type">The type of package coordinate</param>
        /// <returns>package-coordinate name</returns>
        public static string EnumeratedValueToXidMLCoordinate(XidMLPackageCoordinateTypes type)
        {

            // Every branch below either assigns a name or throws, so this initial value never
            // reaches the return.
            string _packageCoordinateName = string.Empty;

            /// Absolute Offsets
            if (type == XidMLPackageCoordinateTypes.OffsetWords) { _packageCoordinateName = "Offset_Words"; }
            else if (type == XidMLPackageCoordinateTypes.OffsetBits) { _packageCoordinateName = "Offset_Bits"; }
            else if (type == XidMLPackageCoordinateTypes.OffsetBytes) { _packageCoordinateName = "Offset_Bytes"; }
            else if (type == XidMLPackageCoordinateTypes.OffsetAddress) { _packageCoordinateName = "Offset_Address"; }
            else if (type == XidMLPackageCoordinateTypes.OffsetuS) { _packageCoordinateName = "Offset_uS"; }
            /// Non-absolute Offsets
            else if (type == XidMLPackageCoordinateTypes.MinorFrameNumber) { _packageCoordinateName = "MinorFrameNumber"; }
            else if (type == XidMLPackageCoordinateTypes.MinorFrameIndex) { _packageCoordinateName = "MinorFrameIndex"; }
            else if (type == XidMLPackageCoordinateTypes.MinorFrameOffsetWords) { _packageCoordinateName = "MinorFrameOffset_Words"; }
            else if (type == XidMLPackageCoordinateTypes.MinorFrameOffsetBits) { _packageCoordinateName = "MinorFrameOffset_Bits"; }
            else if (type == XidMLPackageCoordinateTypes.WordNumber) { _packageCoordinateName = "WordNumber"; }
            else if (type == XidMLPackageCoordinateTypes.Identifier) { _packageCoordinateName = "Identifier"; }
            else throw new InvalidPackageCoordinateNameException(
                string.Format(CultureInfo.InstalledUICulture, type.ToString()));

            // Example: MinorFrameOffsetBits returns "MinorFrameOffset_Bits". A value missing from
            // the chain, such as an integer cast to the enum, throws instead; the message is the
            // value's ToString text, for example the bare number of an undefined value.
            return _packageCoordinateName;

        }

        /// <summary>
        /// Inverse of EnumeratedValueToXidMLCoordinate. The instance string.Equals used here is
        /// ordinal and case-sensitive, so "offset_words" or a name with surrounding spaces throws.
        /// A null xidMLType throws NullReferenceException at the first Equals call, before any name
        /// is compared.
        /// </summary>
        public static XidMLPackageCoordinateTypes XidMLCoordinateToEnumeratedValue(string xidMLType)
        {
            // C# definite-assignment rules accept the later return only because each branch below
            // either assigns this variable or throws.
            XidMLPackageCoordinateTypes _packageCoordinateType;
            // Names are tried in a fixed order and the first exact match wins; for example
            // "Offset_uS" yields OffsetuS.
            if (xidMLType.Equals("Offset_Words")) { _packageCoordinateType = XidMLPackageCoordinateTypes.OffsetWords; }
            else if (xidMLType.Equals("Offset_Bits")) { _packageCoordinateType = XidMLPackageCoordinateTypes.OffsetBits; }
            else if (xidMLType.Equals("Offset_Bytes")) { _packageCoordinateType = XidMLPackageCoordinateTypes.OffsetBytes; }
            else if (xidMLType.Equals("Offset_Address")) { _packageCoordinateType = XidMLPackageCoordinateTypes.OffsetAddress; }
            else if (xidMLType.Equals("Offset_uS")) { _packageCoordinateType = XidMLPackageCoordinateTypes.OffsetuS; }
            else if (xidMLType.Equals("MinorFrameNumber")) { _packageCoordinateType = XidMLPackageCoordinateTypes.MinorFrameNumber; }
            else if (xidMLType.Equals("MinorFrameIndex")) { _packageCoordinateType = XidMLPackageCoordinateTypes.MinorFrameIndex; }
            else if (xidMLType.Equals("MinorFrameOffset_Words")) { _packageCoordinateType = XidMLPackageCoordinateTypes.MinorFrameOffsetWords; }
            else if (xidMLType.Equals("MinorFrameOffset_Bits")) { _packageCoordinateType = XidMLPackageCoordinateTypes.MinorFrameOffsetBits; }
            else if (xidMLType.Equals("WordNumber")) { _packageCoordinateType = XidMLPackageCoordinateTypes.WordNumber; }
            else if (xidMLType.Equals("Identifier")) { _packageCoordinateType = XidMLPackageCoordinateTypes.Identifier; }
            else throw new InvalidPackageCoordinateNameException(
                string.Format(CultureInfo.InstalledUICulture, xidMLType));

            // An unmatched name is not returned; it becomes the message of the thrown exception
            // instead.
            return _packageCoordinateType;
        }
    }
}
