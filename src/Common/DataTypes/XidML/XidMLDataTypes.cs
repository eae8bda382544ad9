/*
 * Declares shared string constants and a set of exception types. The constants cover MIL-STD-1553
 * remote terminal addresses, sub addresses, word counts and mode codes, plus attribute values for
 * XidML and AS5653 descriptions. The exception types are named after individual attributes. None
 * of the classes holds state or logic. Every value is a compile-time const, so its text is copied
 * into each referencing assembly when that assembly is compiled, and editing a value means
 * rebuilding those dependants. The exceptions all derive from IXVIVELException, are marked
 * [Serializable] and differ only in type, so a caller can catch a failure for one attribute
 * without catching the others.
 */
using IXVIVEL.ExceptionHandling;
using System;
using System.Runtime.Serialization;

namespace IXVIVEL.Common.DataTypes.XidML
{
	//simple class to create a bunch of string constants that should be used in and allow the code to look slightly better
	public class MILSTD1553SubAddressValuesAsString
	{
		//XIDML: "BitField"
		//C1553b: "%d"
		public const string SubAddress_0 = "0";
		/// <summary>
		/// Each value is the plain decimal number with no padding, matching the "%d" format noted
		/// above. Under ordinal string comparison, text such as "05" or " 5" would therefore not
		/// equal SubAddress_5.
		/// </summary>
		public const string SubAddress_1 = "1";
		public const string SubAddress_2 = "2";
		public const string SubAddress_3 = "3";
		public const string SubAddress_4 = "4";
		public const string SubAddress_5 = "5";
		public const string SubAddress_6 = "6";
		public const string SubAddress_7 = "7";
		public const string SubAddress_8 = "8";
		public const string SubAddress_9 = "9";
		public const string SubAddress_10 = "10";
		public const string SubAddress_11 = "11";
		public const string SubAddress_12 = "12";
		public const string SubAddress_13 = "13";
		public const string SubAddress_14 = "14";
		public const string SubAddress_15 = "15";
		public const string SubAddress_16 = "16";
		public const string SubAddress_17 = "17";
		public const string SubAddress_18 = "18";
		public const string SubAddress_19 = "19";
		public const string SubAddress_20 = "20";
		public const string SubAddress_21 = "21";
		public const string SubAddress_22 = "22";
		public const string SubAddress_23 = "23";
		public const string SubAddress_24 = "24";
		public const string SubAddress_25 = "25";
		public const string SubAddress_26 = "26";
		public const string SubAddress_27 = "27";
		public const string SubAddress_28 = "28";
		public const string SubAddress_29 = "29";
		public const string SubAddress_30 = "30";
		/// <summary>
		/// 31 is the largest value a 5-bit MIL-STD-1553 sub address field can hold. In that
		/// standard, sub addresses 0 and 31 select a mode-code command rather than a data transfer.
		/// </summary>
		public const string SubAddress_31 = "31";
		public const string SubAddress_Any = "";//any
	}//MILSTD1553SubAddressValuesAsString

	//simple class to create a bunch of string constants that should be used in and allow the code to look slightly better
	public class MILSTD1553RemoteTerminalValuesAsString
	{
		//XIDML: "BitField"
		//C1553b: "%d"
		public const string RT_0 = "0";
		/// <summary>
		/// Remote terminal addresses use the same unpadded decimal form as the sub address strings.
		/// They cover the 0 to 31 range of the standard's 5-bit address field.
		/// </summary>
		public const string RT_1 = "1";
		public const string RT_2 = "2";
		public const string RT_3 = "3";
		public const string RT_4 = "4";
		public const string RT_5 = "5";
		public const string RT_6 = "6";
		public const string RT_7 = "7";
		public const string RT_8 = "8";
		public const string RT_9 = "9";
		public const string RT_10 = "10";
		public const string RT_11 = "11";
		public const string RT_12 = "12";
		public const string RT_13 = "13";
		public const string RT_14 = "14";
		public const string RT_15 = "15";
		public const string RT_16 = "16";
		public const string RT_17 = "17";
		public const string RT_18 = "18";
		public const string RT_19 = "19";
		public const string RT_20 = "20";
		public const string RT_21 = "21";
		public const string RT_22 = "22";
		public const string RT_23 = "23";
		public const string RT_24 = "24";
		public const string RT_25 = "25";
		public const string RT_26 = "26";
		public const string RT_27 = "27";
		public const string RT_28 = "28";
		public const string RT_29 = "29";
		public const string RT_30 = "30";
		/// <summary>
		/// Under MIL-STD-1553B, terminal address 31 is set aside for broadcast commands. This plain
		/// numeric form sits alongside the separately named broadcast constant below.
		/// </summary>
		public const string RT_31 = "31";
		public const string RT_31_Broadcast = ""; //broadcast
		public const string BusController = ""; //bus controller
	}//MILSTD1553RemoteTerminalValuesAsString

	//simple class to create a bunch of string constants that should be used in and allow the code to look slightly better
	public class MILSTD1553NumberOfDataWordsValuesAsString
	{
		//XIDML: "BitField"
		//C1553b: "%d"
		public const string Words_1 = "1";
		/// <summary>
		/// Word counts start at 1 rather than 0. The standard's 5-bit word count field encodes a
		/// count of 32 as 0, but these strings hold the count itself, so there is no "0" entry.
		/// </summary>
		public const string Words_2 = "2";
		public const string Words_3 = "3";
		public const string Words_4 = "4";
		public const string Words_5 = "5";
		public const string Words_6 = "6";
		public const string Words_7 = "7";
		public const string Words_8 = "8";
		public const string Words_9 = "9";
		public const string Words_10 = "10";
		public const string Words_11 = "11";
		public const string Words_12 = "12";
		public const string Words_13 = "13";
		public const string Words_14 = "14";
		public const string Words_15 = "15";
		public const string Words_16 = "16";
		public const string Words_17 = "17";
		public const string Words_18 = "18";
		public const string Words_19 = "19";
		public const string Words_20 = "20";
		public const string Words_21 = "21";
		public const string Words_22 = "22";
		public const string Words_23 = "23";
		public const string Words_24 = "24";
		public const string Words_25 = "25";
		public const string Words_26 = "26";
		public const string Words_27 = "27";
		public const string Words_28 = "28";
		public const string Words_29 = "29";
		public const string Words_30 = "30";
		public const string Words_31 = "31";
		/// <summary>
		/// This is the largest count one 1553 message carries. When converting from the raw 5-bit
		/// field value, a raw 0 has to be mapped to this entry, because the raw field never holds
		/// 32.
		/// </summary>
		public const string Words_32 = "32";
		public const string Words_All = ""; //any
	}//MILSTD1553NumberOfDataWordsValuesAsString

	/// <summary>
	/// The [Serializable] attribute together with the SerializationInfo constructor lets instances
	/// be serialized and restored. The class declares no fields of its own, so everything it
	/// carries lives in the base type.
	/// </summary>
	[Serializable]
	public class UnhandledMILSTD1553ModeCodeValueException : IXVIVELException
	{
		/// <summary>
		/// The four constructors follow the usual .NET exception pattern, and each passes its
		/// arguments straight to the matching IXVIVELException constructor.
		/// </summary>
		public UnhandledMILSTD1553ModeCodeValueException() { }
		public UnhandledMILSTD1553ModeCodeValueException(string message) : base(message) { }
		/// <summary>
		/// This overload keeps a lower-level exception, such as a failed parse or conversion,
		/// reachable through InnerException when the mode code failure is rethrown.
		/// </summary>
		public UnhandledMILSTD1553ModeCodeValueException(string message, Exception innerException) :
				base(message, innerException) { }
		/// <summary>
		/// The runtime's formatter calls this constructor during deserialization; application code
		/// does not. Without it, restoring a serialized instance of this type would fail.
		/// </summary>
		public UnhandledMILSTD1553ModeCodeValueException(SerializationInfo information, StreamingContext context) :
				base(information, context) { }
	}//UnhandledMILSTD1553ModeCodeValueException

	//simple class to create a bunch of string constants that should be used in and allow the code to look slightly better
	public class MILSTD1553ModeCodeValuesAsString
	{
		//XIDML: "BitField"
		//C1553b: "%d"
		public const string ModeCode_0 = "0";
		/// <summary>
		/// Mode code strings follow the same unpadded decimal convention. They cover 0 to 31, the
		/// range of the 5-bit field that holds the mode code when the sub address is 0 or 31.
		/// </summary>
		public const string ModeCode_1 = "1";
		public const string ModeCode_2 = "2";
		public const string ModeCode_3 = "3";
		public const string ModeCode_4 = "4";
		public const string ModeCode_5 = "5";
		public const string ModeCode_6 = "6";
		public const string ModeCode_7 = "7";
		public const string ModeCode_8 = "8";
		public const string ModeCode_9 = "9";
		public const string ModeCode_10 = "10";
		public const string ModeCode_11 = "11";
		public const string ModeCode_12 = "12";
		public const string ModeCode_13 = "13";
		public const string ModeCode_14 = "14";
 		public const string ModeCode_15 = "15";
		public const string ModeCode_16 = "16";
		public const string ModeCode_17 = "17";
		public const string ModeCode_18 = "18";
		public const string ModeCode_19 = "19";
		public const string ModeCode_20 = "20";
		public const string ModeCode_21 = "21";
		public const string ModeCode_22 = "22";
		public const string ModeCode_23 = "23";
		public const string ModeCode_24 = "24";
		public const string ModeCode_25 = "25";
		public const string ModeCode_26 = "26";
		public const string ModeCode_27 = "27";
		public const string ModeCode_28 = "28";
		public const string ModeCode_29 = "29";
		public const string ModeCode_30 = "30";
		public const string ModeCode_31 = "31";
		public const string ModeCode_Any = ""; //any
	}//MILSTD1553ModeCodeValuesAsString

	/// <summary>
	/// This has the same four-constructor shape as the other exceptions here. Only its type sets it
	/// apart, which lets a catch block single out SDI failures.
	/// </summary>
	[Serializable]
	public class UnhandledSDIValueException : IXVIVELException
	{
		public UnhandledSDIValueException() { }
		public UnhandledSDIValueException(string message) : base(message) { }
		public UnhandledSDIValueException(string message, Exception innerException) :
				base(message, innerException) { }
		/// <summary>
		/// Like the other serialization constructors here, this is for the formatter and forwards
		/// to the base type unchanged.
		/// </summary>
		public UnhandledSDIValueException(SerializationInfo information, StreamingContext context) :
				base(information, context) { }
	}//UnhandledSDIValueException

	//XIDML: "Time"
	[Serializable]
	public class UnhandledReferencedToAbsoluteTimeValueException : IXVIVELException
	{
		/// <summary>
		/// This shares the XIDML "Time" tag with ReferencedToAbsoluteTimeAsString, whose only
		/// values are "Yes" and "No".
		/// </summary>
		public UnhandledReferencedToAbsoluteTimeValueException() { }
		public UnhandledReferencedToAbsoluteTimeValueException(string message) : base(message) { }
		public UnhandledReferencedToAbsoluteTimeValueException(string message, Exception innerException) :
				base(message, innerException) { }
		public UnhandledReferencedToAbsoluteTimeValueException(SerializationInfo information, StreamingContext context) :
				base(information, context) { }
	}//UnhandledReferencedToAbsoluteTimeValueException

	//XIDML: "DataFormat"
	//AS5653: n/a
	public class DataFormatAsString
	{
		/// <summary>
		/// Values are the exact attribute text, which is not always the same as the C# identifier.
		/// IEEE754FloatSingle, for instance, holds "IEEE-754-Float-Single", so matching or writing
		/// the text has to go through these constants rather than nameof.
		/// </summary>
		public const string OffsetBinary = "OffsetBinary";
		public const string SignedMagnitude = "SignedMagnitude";
		public const string TwosComplement = "TwosComplement";
		public const string BinaryCodedDecimal = "BinaryCodedDecimal";
		public const string BitVector = "BitVector";
		public const string BitStream = "BitStream";
		public const string IEEE754FloatSingle = "IEEE-754-Float-Single";
		/// <summary>
		/// Single and double precision are separate values, so the chosen text alone decides
		/// between 32-bit and 64-bit IEEE-754 interpretation.
		/// </summary>
		public const string IEEE754FloatDouble = "IEEE-754-Float-Double";
		public const string ASCII7 = "ASCII7-";
		public const string ASCII8 = "ASCII-8";
		public const string Unicode = "Unicode";
		public const string UserFormat = "UserFormat";
	}//DataFormatAsString

	//XIDML: "Direction"
	//AS5653: n/a
	public class DirectionAsString
	{
		/// <summary>
		/// There are thirteen direction words, each spelled exactly like its identifier. "Right"
		/// and "Left" also appear in JustificationValuesAsString with identical text.
		/// </summary>
		public const string Plus = "Plus";
		public const string Minus = "Minus";
		public const string Up = "Up";
		public const string Down = "Down";
		public const string North = "North";
		public const string South = "South";
		public const string East = "East";
		public const string West = "West";
		public const string Right = "Right";
		public const string Left = "Left";
		public const string From = "From";
		public const string Above = "Above";
		public const string Below = "Below";
	}//DirectionAsString

	//XIDML: "DataFormat"
	//AS5653: n/a
	[Serializable]
	public class UnhandledDataFormatValueException : IXVIVELException
	{
		/// <summary>
		/// The name matches DataFormatAsString above, but only the shared XIDML tag links the two;
		/// the type itself holds no reference to those values.
		/// </summary>
		public UnhandledDataFormatValueException() { }
		public UnhandledDataFormatValueException(string message) : base(message) { }
		public UnhandledDataFormatValueException(string message, Exception innerException) :
				base(message, innerException) { }
		public UnhandledDataFormatValueException(SerializationInfo information, StreamingContext context) :
				base(information, context) { }
	}//UnhandledDataFormatValueException

	//XIDML: "Direction"
	//AS5653: n/a
	[Serializable]
	public class UnhandledDirectionValueException : IXVIVELException
	{
		/// <summary>
		/// This is the Direction counterpart, with the same constructors and the same serialization
		/// support as the other exceptions here.
		/// </summary>
		public UnhandledDirectionValueException() { }
		public UnhandledDirectionValueException(string message) : base(message) { }
		public UnhandledDirectionValueException(string message, Exception innerException) :
				base(message, innerException) { }
		public UnhandledDirectionValueException(SerializationInfo information, StreamingContext context) :
				base(information, context) { }
	}//UnhandledDirectionValueException

	//XIDML: "ParameterBaseUnit"
	//AS5653: n/a
	[Serializable]
	public class UnhandledParameterBaseUnitException : IXVIVELException
	{
		/// <summary>
		/// It carries the "ParameterBaseUnit" tag of ParameterBaseUnitAsString, which is marked n/a
		/// for AS5653, so this exception concerns XidML only.
		/// </summary>
		public UnhandledParameterBaseUnitException() { }
		public UnhandledParameterBaseUnitException(string message) : base(message) { }
		public UnhandledParameterBaseUnitException(string message, Exception innerException) :
				base(message, innerException) { }
		public UnhandledParameterBaseUnitException(SerializationInfo information, StreamingContext context) :
				base(information, context) { }
	}//UnhandledParameterBaseUnitException

	//XIDML: "ParameterDirection"
	//AS5653: n/a
	[Serializable]
	public class UnhandledParameterDirectionValueException : IXVIVELException
	{
		/// <summary>
		/// The "ParameterDirection" tag matches ParameterDirectionAsString, whose two values are
		/// "Read" and "Write".
		/// </summary>
		public UnhandledParameterDirectionValueException() { }
		public UnhandledParameterDirectionValueException(string message) : base(message) { }
		public UnhandledParameterDirectionValueException(string message, Exception innerException) :
				base(message, innerException) { }
		public UnhandledParameterDirectionValueException(SerializationInfo information, StreamingContext context) :
				base(information, context) { }
	}//UnhandledParameterDirectionValueException

	//XIDML: "Justification"
	//AS5653: "Justification"
	[Serializable]
	public class UnhandledJustificationValueException : IXVIVELException
	{
		/// <summary>
		/// This attribute keeps the same name, "Justification", in both XIDML and AS5653. Some
		/// others here do not: PCMCode, for example, is "TransmissionScheme" in AS5653.
		/// </summary>
		public UnhandledJustificationValueException() { }
		public UnhandledJustificationValueException(string message) : base(message) { }
		public UnhandledJustificationValueException(string message, Exception innerException) :
				base(message, innerException) { }
		public UnhandledJustificationValueException(SerializationInfo information, StreamingContext context) :
				base(information, context) { }
	}//UnhandledJustificationValueException

	/// <summary>
	/// It carries no XIDML or AS5653 tag, as with InputSignalPulseShapeValuesAsStrings, the
	/// pulse-shape value group.
	/// </summary>
	[Serializable]
	public class UnhandledPulseShapeValueException : IXVIVELException
	{
		public UnhandledPulseShapeValueException() { }
		public UnhandledPulseShapeValueException(string message) : base(message) { }
		public UnhandledPulseShapeValueException(string message, Exception innerException) :
				base(message, innerException) { }
		public UnhandledPulseShapeValueException(SerializationInfo information, StreamingContext context) :
				base(information, context) { }
	} //UnhandledPulseShapeValueException

	//XIDML: "FirstTransmittedBit"
	//AS5653: "FirstTransmittedBitNo"
	[Serializable]
	public class UnhandledFirstTransmittedBitValueException : IXVIVELException
	{
		/// <summary>
		/// The attribute is "FirstTransmittedBit" in XIDML and "FirstTransmittedBitNo" in AS5653,
		/// while the value strings in FirstTransmittedBitValuesAsString are the same for both.
		/// </summary>
		public UnhandledFirstTransmittedBitValueException() { }
		public UnhandledFirstTransmittedBitValueException(string message) : base(message) { }
		public UnhandledFirstTransmittedBitValueException(string message, Exception innerException) :
				base(message, innerException) { }
		public UnhandledFirstTransmittedBitValueException(
			SerializationInfo information, StreamingContext context)  :
			base(information, context) { }
	} //UnhandledFirstTransmittedBitValueException

	//XIDML: "HandShaking"
	//AS5653: "HandShaking"
	[Serializable]
	public class UnhandledHandShakingValueException : IXVIVELException
	{
		/// <summary>
		/// The name matches the two-valued HandShakingValuesAsString group below.
		/// </summary>
		public UnhandledHandShakingValueException() { }
		public UnhandledHandShakingValueException(string message) : base(message) { }
		public UnhandledHandShakingValueException(string message, Exception innerException) :
				base(message, innerException) { }
		public UnhandledHandShakingValueException(
			SerializationInfo information, StreamingContext context)  :
			base(information, context) { }
	} //UnhandledHandShakingValueException

	//XIDML: "Impedance"
	//AS5653: "Impedance"
	[Serializable]
	public class UnhandledImpedanceValueException : IXVIVELException
	{
		/// <summary>
		/// The name matches ImpedanceValuesAsString, whose only values are "High" and "Low".
		/// </summary>
		public UnhandledImpedanceValueException() { }
		public UnhandledImpedanceValueException(string message) : base(message) { }
		public UnhandledImpedanceValueException(string message, Exception innerException) :
				base(message, innerException) { }
		public UnhandledImpedanceValueException(
			SerializationInfo information, StreamingContext context) :
			base(information, context) { }
	} //UnhandledImpedanceValueException

	//XIDML: "MostSignificantBit"
	//AS5653: "MSBFirst"
	[Serializable]
	public class UnhandledMostSignificantBitValueException : IXVIVELException
	{
		/// <summary>
		/// The AS5653 attribute "MSBFirst" differs from XIDML's "MostSignificantBit". The values
		/// kept in MostSignificantBitAsString are "First" and "Last".
		/// </summary>
		public UnhandledMostSignificantBitValueException() { }
		public UnhandledMostSignificantBitValueException(string message) : base(message) { }
		public UnhandledMostSignificantBitValueException(string message, Exception innerException) :
				base(message, innerException) { }
		public UnhandledMostSignificantBitValueException(
			SerializationInfo information, StreamingContext context) :
			base(information, context) { }
	} //UnhandledMostSignificantBitValueException

	//XIDML: "Parity"
	//AS5653: "Parity"
	[Serializable]
	public class UnhandledParityValueException : IXVIVELException
	{
		/// <summary>
		/// The Parity attribute has the same name in both formats, and its values are in
		/// ParityValuesAsStrings.
		/// </summary>
		public UnhandledParityValueException() { }
		public UnhandledParityValueException(string message) : base(message) { }
		public UnhandledParityValueException(string message, Exception innerException) :
				base(message, innerException) { }
		public UnhandledParityValueException(
			SerializationInfo information, StreamingContext context) :
			base(information, context) { }
	} //UnhandledParityValueException

	//XIDML: "PCMCode"
	//AS5653: "TransmissionScheme"
	[Serializable]
	public class UnhandledPCMCodeValueException : IXVIVELException
	{
		/// <summary>
		/// The name follows XIDML's "PCMCode" even though the AS5653 attribute is
		/// "TransmissionScheme".
		/// </summary>
		public UnhandledPCMCodeValueException() { }
		public UnhandledPCMCodeValueException(string message) : base(message) { }
		public UnhandledPCMCodeValueException(string message, Exception innerException) :
				base(message, innerException) { }
		public UnhandledPCMCodeValueException(
			SerializationInfo information, StreamingContext context) :
			base(information, context) { }
	} //UnhandledPCMCodeValueException

	//XIDML: "Polarity"
	//AS5653: "Polarity"
	[Serializable]
	public class UnhandledPolarityValueException : IXVIVELException
	{
		/// <summary>
		/// Polarity has the same attribute name in both formats, with the two values held in
		/// PolarityValuesAsString.
		/// </summary>
		public UnhandledPolarityValueException() { }
		public UnhandledPolarityValueException(string message) : base(message) { }
		public UnhandledPolarityValueException(string message, Exception innerException) :
				base(message, innerException) { }
		public UnhandledPolarityValueException(
			SerializationInfo information, StreamingContext context) :
			base(information, context) { }
	} //UnhandledPolarityValueException

	//XIDML: "SSM"
	//AS5653: "SSM"
	[Serializable]
	public class UnhandledSSMValueException : IXVIVELException
	{
		/// <summary>
		/// SSM keeps one attribute name across XIDML and AS5653. Like the others, this type adds
		/// nothing to the base exception beyond its name.
		/// </summary>
		public UnhandledSSMValueException() { }
		public UnhandledSSMValueException(string message) : base(message) { }
		public UnhandledSSMValueException(string message, Exception innerException) :
				base(message, innerException) { }
		public UnhandledSSMValueException(
			SerializationInfo information, StreamingContext context) :
			base(information, context) { }
	} //UnhandledSSMValueException


	//XIDML: "FirstTransmittedBit"
	//AS5653: "FirstTransmittedBitNo"
	public class FirstTransmittedBitValuesAsString
	{
		/// <summary>
		/// The values are upper-case "MSB" and "LSB". An ordinal comparison will not match "msb",
		/// so the text must keep this case when read or written.
		/// </summary>
		public const string MSB = "MSB";
		public const string LSB = "LSB";
	}//FirstTransmittedBitValuesAsString

	//XIDML: "HandShaking"
	//AS5653: "HandShaking"
	public class HandShakingValuesAsString
	{
		/// <summary>
		/// These are two-valued handshaking options whose text is exactly the identifier.
		/// </summary>
		public const string Half = "Half";
		public const string Full = "Full";
	}//HandShakingValuesAsString

	//XIDML: "Impedance"
	//AS5653: "Impedance"
	public class ImpedanceValuesAsString
	{
		/// <summary>
		/// This impedance choice uses the same text for both formats, per the tags above.
		/// </summary>
		public const string High = "High";
		public const string Low = "Low";
	}//ImpedanceValuesAsString

	public class InputSignalPulseShapeValuesAsStrings
	{
		public const string Rectangle = "Rectangle";
		public const string Bessel = "Bessel";
		/// <summary>
		/// Unlike the other value strings in this file, this one contains spaces. Splitting on
		/// whitespace or treating values as single tokens would break it apart.
		/// </summary>
		public const string RootRaisedCosine = "Root Raised Cosine";
	}//InputSignalPulseShapeValuesAsStrings

	//XIDML: "Justification"
	//AS5653: "Justification"
	public class JustificationValuesAsString
	{
		/// <summary>
		/// These share their text with DirectionAsString.Left and Right, so a bare "Left" does not
		/// show which attribute it came from. The attribute name has to travel with the value.
		/// </summary>
		public const string Left = "Left";
		public const string Right = "Right";
	}//JustificationValuesAsString

	//XIDML: "MostSignificantBit"
	//AS5653: "MSBFirst"
	public class MostSignificantBitAsString
	{
		/// <summary>
		/// Here the bit order is expressed as "First" or "Last", where the first transmitted bit
		/// attribute above uses "MSB" or "LSB".
		/// </summary>
		public const string First = "First";
		public const string Last = "Last";
	}//MostSignificantBitAsString

	//XIDML: "ParameterBaseUnit"
	//AS5653: n/a
	public class ParameterBaseUnitAsString
	{
		//SI Base Units
		public const string Meter = "Meter";
		/// <summary>
		/// Unit names use the American spelling, such as "Meter" rather than "Metre", and are
		/// compared as exact text.
		/// </summary>
		public const string Kilogram = "Kilogram";
		public const string Second = "Second";
		public const string Ampere = "Ampere";
		public const string Kelvin = "Kelvin";
		public const string Mole = "Mole";
		public const string Candela = "Candela";
		//SI Derived Units with names
		public const string SquareMeter = "SquareMeter";
		public const string CubicMeter = "CubicMeter";
		public const string MetersPerSecond = "MetersPerSecond";
		public const string MetersPerSecondSquared = "MetersPerSecondSquared";
		public const string ReciprocalMeter = "ReciprocalMeter";
		public const string KilogramPerCubicMeter = "KilogramPerCubicMeter";
		public const string CubicMeterPerKilogram = "CubicMeterPerKilogram";
		public const string AmperePerSquareMeter = "AmperePerSquareMeter";
		public const string AmperePerMeter = "AmperePerMeter";
		public const string MolePerCubicMeter = "MolePerCubicMeter";
		public const string CandelaPerSquareMeter = "CandelaPerSquareMeter";
		//SI Derived Units with special names
		public const string Radian = "Radian";
		public const string Steradian = "Steradian";
		public const string Hertz = "Hertz";
		public const string Newton = "Newton";
		public const string Pascal = "Pascal";
		public const string Joule = "Joule";
		public const string Watt = "Watt";
		public const string Coulomb = "Coulomb";
		public const string nC = "nC";
		public const string Volt = "Volt";
		public const string Farad = "Farad";
		public const string Ohm = "Ohm";
		public const string Siemens = "Siemens";
		public const string Weber = "Weber";
		public const string Tesla = "Tesla";
		public const string Henry = "Henry";
		public const string Lumen = "Lumen";
		public const string Lux = "Lux";
		public const string Becquerel = "Becquerel";
		/// <summary>
		/// Celsius is listed here among the derived units with special names, next to Kelvin in the
		/// base unit group.
		/// </summary>
		public const string Celsius = "Celsius";
		public const string Gray = "Gray";
		public const string Sievert = "Sievert";
		public const string Katal = "Katal";
		//SI Derived Units expressed in terms of base units and named units
		public const string PascalSecond = "PascalSecond";
		public const string NewtonMeter = "NewtonMeter";
		public const string NewtonPerMeter = "NewtonPerMeter";
		public const string RadianPerSecond = "RadianPerSecond";
		public const string RadianPerSecondSquared = "RadianPerSecondSquared";
		public const string WattPerSquareMeter = "WattPerSquareMeter";
		public const string JoulePerKelvin = "JoulePerKelvin";
		public const string JoulePerKilogramKelvin = "JoulePerKilogramKelvin";
		public const string JoulePerKilogram = "JoulePerKilogram";
		public const string WattPerMeterKelvin = "WattPerMeterKelvin";
		public const string JoulePerCubicMeter = "JoulePerCubicMeter";
		public const string VoltPerMeter = "VoltPerMeter";
		public const string CoulombPerCubicMeter = "CoulombPerCubicMeter";
		public const string CoulombPerSquareMeter = "CoulombPerSquareMeter";
		public const string FaradPerMeter = "FaradPerMeter";
		public const string HenryPerMeter = "HenryPerMeter";
		public const string JoulePerMole = "JoulePerMole";
		public const string JoulePerMoleKelvin = "JoulePerMoleKelvin";
		public const string GrayPerSecond = "GrayPerSecond";
		public const string WattPerSteradian = "WattPerSteradian";
		public const string WattPerSquareMeterSteradian = "WattPerSquareMeterSteradian";
		public const string KatalPerCubicMeter = "KatalPerCubicMeter";
		/// <summary>
		/// From here the list leaves SI units. Unitless, Count, Ratio and the data kinds below
		/// cover values that have no physical unit.
		/// </summary>
		public const string Unitless = "Unitless";
		public const string Count = "Count";
		public const string Ratio = "Ratio";
		public const string Bytes = "Bytes";
		public const string Boolean = "Boolean";
		/// <summary>
		/// BitVector and BitStream hold the same text as in DataFormatAsString, so one string can
		/// name either a unit or a format, depending on which attribute it was read from.
		/// </summary>
		public const string BitVector = "BitVector";
		public const string BitStream = "BitStream";
		public const string Text = "Text";
	}//ParameterBaseUnitAsString

	//XIDML: "ParameterDirection"
	//AS5653: n/a
	public class ParameterDirectionAsString
	{
		/// <summary>
		/// The two direction values are written with an initial capital, exactly as shown.
		/// </summary>
		public const string Read = "Read";
		public const string Write = "Write";
	}//ParameterDirectionAsString

	//XIDML: "Parity"
	//AS5653: "Parity"
	public class ParityValuesAsStrings
	{
		/// <summary>
		/// No parity is the literal text "None". A check for no parity has to compare against this
		/// constant rather than against a missing value.
		/// </summary>
		public const string None = "None";
		public const string Even = "Even";
		public const string Odd = "Odd";
		/// <summary>
		/// CarryForward is a fourth choice besides none, even and odd, and its text is exactly its
		/// identifier.
		/// </summary>
		public const string CarryForward = "CarryForward";
	}//ParityValuesAsStrings

	//XIDML: "PCMCode"
	//AS5653: "TransmissionScheme"
	public class PCMCodeStringValues//AS5653
	{
		/// <summary>
		/// The codes keep their hyphenated forms, so BiPhaseL is "Bi-Phase-L" and NRZL is "NRZ-L".
		/// Identifiers and text differ here in the same way as the data format names do.
		/// </summary>
		public const string BiPhaseL = "Bi-Phase-L";
		public const string BiPhaseM = "Bi-Phase-M";
		public const string BiPhaseS = "Bi-Phase-S";
		public const string NRZL = "NRZ-L";
		public const string NRZM = "NRZ-M";
		public const string NRZS = "NRZ-S";
		public const string RZ = "RZ";
		/// <summary>
		/// The numeric suffix belongs to each code string and must be kept exactly as written.
		/// RNRZL11 and RNRZL13 differ only in that suffix.
		/// </summary>
		public const string RNRZL11 = "RNRZ-L-11";
		public const string RNRZL13 = "RNRZ-L-13";
		public const string RNRZL15 = "RNRZ-L-15";
		public const string RNRZL17 = "RNRZ-L-17";
		public const string RNRZL23 = "RNRZ-L-23";
		public const string RNRZM = "RNRZ-M";
		public const string RNRZS = "RNRZ-S";
		/// <summary>
		/// These four follow the same hyphenated pattern, pairing a base code with an "-M" or "-S"
		/// ending.
		/// </summary>
		public const string DMM = "DM-M";
		public const string DMS = "DM-S";
		public const string M2M = "M2-M";
		public const string M2S = "M2-S";
	}//PCMCodeStringValues

	//XIDML: "Polarity"
	//AS5653: "Polarity"
	public class PolarityValuesAsString
	{
		/// <summary>
		/// These two polarity values are spelled exactly like their identifiers.
		/// </summary>
		public const string Positive = "Positive";
		public const string Negative = "Negative";
	}//PolarityValuesAsString

	//XIDML: "Time"
	public class ReferencedToAbsoluteTimeAsString
	{
		/// <summary>
		/// This time reference is held as the text "Yes" or "No" rather than as a bool, so reading
		/// it takes a string comparison against these constants.
		/// </summary>
		public const string Yes = "Yes";
		public const string No = "No";
	}//ReferencedToAbsoluteTimeAsString
}
