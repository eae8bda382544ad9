/*
 * Converts the Unit enum to and from its text form, with one static method for each direction.
 * Writing takes a nullable Unit and turns null into an empty string. Reading takes a string and
 * has no empty or null result, so reading back the empty string written for an unset unit throws.
 * Both methods are plain switch tables with no shared state, so they can be called in any order.
 * Every name the write method produces has a matching label in the parse method, which keeps each
 * listed member round-tripping.
 */
using System;

namespace IXVIVEL.Common.DataTypes.XidML
{
    /// <summary>
    /// Maps Unit values to and from the exact text used in the configuration file. The text always
    /// equals the enum member name, so a new Unit member needs a matching case in both methods or
    /// it round-trips as an exception.
    /// </summary>
    public class ParameterBaseUnitsHelper
    {
        /// <summary>
        /// A null unit means "not set" and gives an empty string, not an exception. Any non-null
        /// value without a case, such as an integer cast to Unit, throws
        /// UnhandledParameterBaseUnitException carrying the value's ToString text.
        /// </summary>
        public static string ConvertParameterUnitValueToAString(Unit? value)
        {
            // This empty string is returned only on the null path. Every non-null path either
            // assigns a name or throws.
            string unitValueAsString = "";

            // A nullable enum compares to null by HasValue, so only the null case skips the
            // switch.
            if (value != null)
            {
                // Switching on the nullable value compares each Unit case with the wrapped value.
                // Because of the null check above, the default branch only sees non-null values
                // that have no case. The compiler rejects a second label for the same member, so
                // each member can map to only one string.
                switch (value)
                {
                    // Round-trip example: Unit.Ampere is written as "Ampere", and the parse method
                    // turns "Ampere" back into Unit.Ampere. Only the label is mapped, and no
                    // numeric value is converted between units anywhere in this class.
                    case Unit.Ampere:
                        // Each assignment is followed by break. C# does not let a non-empty case
                        // fall through into the next one, so a missing break is a compile error,
                        // not a silently wrong name.
                        unitValueAsString = "Ampere"; 
                        break;
                    case Unit.AmperePerMeter:
                        unitValueAsString = "AmperePerMeter"; 
                        break;
                    case Unit.AmperePerSquareMeter:
                        unitValueAsString = "AmperePerSquareMeter"; 
                        break;
                    case Unit.Becquerel:
                        unitValueAsString = "Becquerel"; 
                        break;
                    // BitStream and BitVector are separate labels. If the two strings were swapped
                    // here, the wrong name would be written, and the parse method would read it
                    // back as the other member without any error.
                    case Unit.BitStream:
                        unitValueAsString = "BitStream"; 
                        break;
                    case Unit.BitVector:
                        unitValueAsString = "BitVector"; 
                        break;
                    case Unit.Boolean:
                        unitValueAsString = "Boolean"; 
                        break;
                    case Unit.Bytes:
                        unitValueAsString = "Bytes"; 
                        break;
                    case Unit.Candela:
                        unitValueAsString = "Candela"; 
                        break;
                    case Unit.CandelaPerSquareMeter:
                        unitValueAsString = "CandelaPerSquareMeter"; 
                        break;
                    // Celsius and Kelvin are separate members with separate text. Choosing one
                    // over the other changes only the label that is written, because this method
                    // handles no numbers.
                    case Unit.Celsius:
                        unitValueAsString = "Celsius"; 
                        break;
                    case Unit.Coulomb:
                        unitValueAsString = "Coulomb"; 
                        break;
                    // nC sits among the Coulomb cases rather than in alphabetical order. Case
                    // order has no effect on the result, so new units can go anywhere as long as
                    // each appears once.
                    case Unit.nC:
                        unitValueAsString = "nC"; 
                        break;
                    case Unit.CoulombPerCubicMeter:
                        unitValueAsString = "CoulombPerCubicMeter"; 
                        break;
                    case Unit.CoulombPerSquareMeter:
                        unitValueAsString = "CoulombPerSquareMeter"; 
                        break;
                    case Unit.Count:
                        unitValueAsString = "Count"; 
                        break;
                    case Unit.CubicMeter:
                        unitValueAsString = "CubicMeter"; 
                        break;
                    case Unit.CubicMeterPerKilogram:
                        unitValueAsString = "CubicMeterPerKilogram"; 
                        break;
                    case Unit.Farad:
                        unitValueAsString = "Farad"; 
                        break;
                    case Unit.FaradPerMeter:
                        unitValueAsString = "FaradPerMeter"; 
                        break;
                    case Unit.Foot:
                        unitValueAsString = "Foot"; 
                        break;
                    case Unit.Gray:
                        unitValueAsString = "Gray"; 
                        break;
                    case Unit.GrayPerSecond:
                        unitValueAsString = "GrayPerSecond"; 
                        break;
                    case Unit.Henry:
                        unitValueAsString = "Henry"; 
                        break;
                    case Unit.HenryPerMeter:
                        unitValueAsString = "HenryPerMeter"; 
                        break;
                    case Unit.Hertz:
                        unitValueAsString = "Hertz"; 
                        break;
                    case Unit.Joule:
                        unitValueAsString = "Joule"; 
                        break;
                    case Unit.JoulePerCubicMeter:
                        unitValueAsString = "JoulePerCubicMeter"; 
                        break;
                    case Unit.JoulePerKelvin:
                        unitValueAsString = "JoulePerKelvin"; 
                        break;
                    case Unit.JoulePerKilogram:
                        unitValueAsString = "JoulePerKilogram"; 
                        break;
                    case Unit.JoulePerKilogramKelvin:
                        unitValueAsString = "JoulePerKilogramKelvin"; 
                        break;
                    case Unit.JoulePerMole:
                        unitValueAsString = "JoulePerMole"; 
                        break;
                    case Unit.JoulePerMoleKelvin:
                        unitValueAsString = "JoulePerMoleKelvin"; 
                        break;
                    case Unit.Katal:
                        unitValueAsString = "Katal"; 
                        break;
                    case Unit.KatalPerCubicMeter:
                        unitValueAsString = "KatalPerCubicMeter"; 
                        break;
                    case Unit.Kelvin:
                        unitValueAsString = "Kelvin"; 
                        break;
                    case Unit.Kilogram:
                        unitValueAsString = "Kilogram"; 
                        break;
                    case Unit.KilogramPerCubicMeter:
                        unitValueAsString = "KilogramPerCubicMeter"; 
                        break;
                    case Unit.Lumen:
                        unitValueAsString = "Lumen"; 
                        break;
                    case Unit.Lux:
                        unitValueAsString = "Lux"; 
                        break;
                    case Unit.Meter:
                        unitValueAsString = "Meter"; 
                        break;
                    // The plural "Meters" here differs from the singular "Meter" in CubicMeter and
                    // SquareMeter. The text copies the member name exactly, so changing the
                    // spelling in only one of the two methods breaks the round trip for this unit.
                    case Unit.MetersPerSecond:
                        unitValueAsString = "MetersPerSecond"; 
                        break;
                    case Unit.MetersPerSecondSquared:
                        unitValueAsString = "MetersPerSecondSquared"; 
                        break;
                    case Unit.Mole:
                        unitValueAsString = "Mole"; 
                        break;
                    case Unit.MolePerCubicMeter:
                        unitValueAsString = "MolePerCubicMeter"; 
                        break;
                    case Unit.Newton:
                        unitValueAsString = "Newton"; 
                        break;
                    case Unit.NewtonMeter:
                        unitValueAsString = "NewtonMeter"; 
                        break;
                    case Unit.NewtonPerMeter:
                        unitValueAsString = "NewtonPerMeter"; 
                        break;
                    case Unit.Ohm:
                        unitValueAsString = "Ohm"; 
                        break;
                    case Unit.Pascal:
                        unitValueAsString = "Pascal"; 
                        break;
                    case Unit.PascalSecond:
                        unitValueAsString = "PascalSecond"; 
                        break;
                    case Unit.Radian:
                        unitValueAsString = "Radian"; 
                        break;
                    case Unit.RadianPerSecond:
                        unitValueAsString = "RadianPerSecond"; 
                        break;
                    case Unit.RadianPerSecondSquared:
                        unitValueAsString = "RadianPerSecondSquared"; 
                        break;
                    case Unit.Ratio:
                        unitValueAsString = "Ratio"; 
                        break;
                    case Unit.ReciprocalMeter:
                        unitValueAsString = "ReciprocalMeter"; 
                        break;
                    case Unit.Second:
                        unitValueAsString = "Second"; 
                        break;
                    case Unit.Siemens:
                        unitValueAsString = "Siemens"; 
                        break;
                    case Unit.Sievert:
                        unitValueAsString = "Sievert"; 
                        break;
                    case Unit.SquareMeter:
                        unitValueAsString = "SquareMeter"; 
                        break;
                    case Unit.Steradian:
                        unitValueAsString = "Steradian"; 
                        break;
                    case Unit.Tesla:
                        unitValueAsString = "Tesla"; 
                        break;
                    case Unit.Text:
                        unitValueAsString = "Text"; 
                        break;
                    // Unitless is a real value and is written as "Unitless", whereas a null unit
                    // is written as an empty string. Only Unitless survives a read back, because
                    // the parse method throws on an empty string.
                    case Unit.Unitless:
                        unitValueAsString = "Unitless"; 
                        break;
                    case Unit.Volt:
                        unitValueAsString = "Volt"; 
                        break;
                    case Unit.VoltPerMeter:
                        unitValueAsString = "VoltPerMeter"; 
                        break;
                    case Unit.Watt:
                        unitValueAsString = "Watt"; 
                        break;
                    case Unit.WattPerMeterKelvin:
                        unitValueAsString = "WattPerMeterKelvin"; 
                        break;
                    case Unit.WattPerSquareMeter:
                        unitValueAsString = "WattPerSquareMeter"; 
                        break;
                    // The write and parse methods each hold their own copy of this long compound
                    // name. A typo in only one copy breaks the round trip for this unit alone, and
                    // nothing else fails.
                    case Unit.WattPerSquareMeterSteradian:
                        unitValueAsString = "WattPerSquareMeterSteradian"; 
                        break;
                    case Unit.WattPerSteradian:
                        unitValueAsString = "WattPerSteradian"; 
                        break;
                    // This is the last named case. Its break leaves the switch and reaches the
                    // return with the assigned name, without touching the default branch.
                    case Unit.Weber: 
                        unitValueAsString = "Weber"; 
                        break;
                    // This catches values outside the listed members. The exception message is the
                    // numeric or member text of the value, so logs show what was rejected.
                    default: 
                        // A member that exists in Unit but has no case above still reaches this
                        // branch. The gap is therefore reported at run time by this exception, not
                        // by the compiler, and only when that member is actually written.
                        throw new UnhandledParameterBaseUnitException(value.ToString()); 
                }
            }

            // The result is either one of the member names above or the empty string for null. No
            // other text leaves this method.
            return unitValueAsString;
        }

        /// <summary>
        /// Parses unit text from the file. Matching is exact and case-sensitive, so "ampere" or "
        /// Ampere" is rejected. There is no "not set" result here, unlike the reverse method.
        /// </summary>
        public static Unit ConvertParameterUnitStringValueToEnumeratedValue(string value)
        {
            // No initialiser is needed because every case assigns it and the default throws, which
            // the compiler checks as definite assignment.
            Unit base_unit;

            // A C# switch on a string uses ordinal equality. The current culture has no effect,
            // and no trimming or case folding happens before the match.
            switch (value)
            {
                // Each label is the exact member name, so "Ampere" gives Unit.Ampere, and the
                // write method turns that back into the same text.
                case "Ampere": 
                    base_unit = Unit.Ampere; 
                    break;
                case "AmperePerMeter": 
                    base_unit = Unit.AmperePerMeter; 
                    break;
                case "AmperePerSquareMeter": 
                    base_unit = Unit.AmperePerSquareMeter; 
                    break;
                case "Becquerel": 
                    base_unit = Unit.Becquerel; 
                    break;
                case "BitStream": 
                    base_unit = Unit.BitStream; 
                    break;
                case "BitVector": 
                    base_unit = Unit.BitVector; 
                    break;
                case "Boolean": 
                    base_unit = Unit.Boolean; 
                    break;
                case "Bytes": 
                    base_unit = Unit.Bytes; 
                    break;
                case "Candela": 
                    base_unit = Unit.Candela; 
                    break;
                case "CandelaPerSquareMeter": 
                    base_unit = Unit.CandelaPerSquareMeter; 
                    break;
                case "Celsius": 
                    base_unit = Unit.Celsius; 
                    break;
                // Labels are compared as whole strings. "CoulombPerCubicMeter" never matches this
                // shorter "Coulomb" case, and a prefix such as "Coul" matches nothing and throws.
                case "Coulomb": 
                    base_unit = Unit.Coulomb; 
                    break;
                case "CoulombPerCubicMeter": 
                    base_unit = Unit.CoulombPerCubicMeter; 
                    break;
                case "CoulombPerSquareMeter": 
                    base_unit = Unit.CoulombPerSquareMeter; 
                    break;
                case "Count": 
                    base_unit = Unit.Count; 
                    break;
                case "CubicMeter": 
                    base_unit = Unit.CubicMeter; 
                    break;
                case "CubicMeterPerKilogram": 
                    base_unit = Unit.CubicMeterPerKilogram; 
                    break;
                case "Farad": 
                    base_unit = Unit.Farad; 
                    break;
                case "FaradPerMeter": 
                    base_unit = Unit.FaradPerMeter; 
                    break;
                case "Foot": 
                    base_unit = Unit.Foot; 
                    break;
                case "Gray": 
                    base_unit = Unit.Gray; 
                    break;
                case "GrayPerSecond": 
                    base_unit = Unit.GrayPerSecond; 
                    break;
                case "Henry": 
                    base_unit = Unit.Henry; 
                    break;
                case "HenryPerMeter": 
                    base_unit = Unit.HenryPerMeter; 
                    break;
                case "Hertz": 
                    base_unit = Unit.Hertz; 
                    break;
                // "Joule" and each of its compound forms have their own label. A new compound unit
                // needs a new label here and a new case in the write method, or one direction
                // throws.
                case "Joule": 
                    base_unit = Unit.Joule; 
                    break;
                case "JoulePerCubicMeter": 
                    base_unit = Unit.JoulePerCubicMeter; 
                    break;
                case "JoulePerKelvin": 
                    base_unit = Unit.JoulePerKelvin; 
                    break;
                case "JoulePerKilogram": 
                    base_unit = Unit.JoulePerKilogram; 
                    break;
                case "JoulePerKilogramKelvin": 
                    base_unit = Unit.JoulePerKilogramKelvin; 
                    break;
                case "JoulePerMole": 
                    base_unit = Unit.JoulePerMole; 
                    break;
                case "JoulePerMoleKelvin": 
                    base_unit = Unit.JoulePerMoleKelvin; 
                    break;
                case "Katal": 
                    base_unit = Unit.Katal; 
                    break;
                case "KatalPerCubicMeter": 
                    base_unit = Unit.KatalPerCubicMeter; 
                    break;
                case "Kelvin": 
                    base_unit = Unit.Kelvin; 
                    break;
                case "Kilogram": 
                    base_unit = Unit.Kilogram; 
                    break;
                case "KilogramPerCubicMeter": 
                    base_unit = Unit.KilogramPerCubicMeter; 
                    break;
                case "Lumen": 
                    base_unit = Unit.Lumen; 
                    break;
                case "Lux": 
                    base_unit = Unit.Lux; 
                    break;
                case "Meter": 
                    base_unit = Unit.Meter; 
                    break;
                // "MetersPerSecond" in the plural is the only accepted spelling. "MeterPerSecond"
                // reaches the default branch and throws, even though other compound names use the
                // singular "Meter".
                case "MetersPerSecond": 
                    base_unit = Unit.MetersPerSecond; 
                    break;
                case "MetersPerSecondSquared": 
                    base_unit = Unit.MetersPerSecondSquared; 
                    break;
                case "Mole": 
                    base_unit = Unit.Mole; 
                    break;
                case "MolePerCubicMeter":
                    base_unit = Unit.MolePerCubicMeter; 
                    break;
                case "Newton": 
                    base_unit = Unit.Newton;
                    break;
                case "NewtonMeter": 
                    base_unit = Unit.NewtonMeter; 
                    break;
                case "NewtonPerMeter": 
                    base_unit = Unit.NewtonPerMeter; 
                    break;
                case "Ohm": 
                    base_unit = Unit.Ohm; 
                    break;
                case "Pascal": 
                    base_unit = Unit.Pascal; 
                    break;
                case "PascalSecond": 
                    base_unit = Unit.PascalSecond; 
                    break;
                case "Radian": 
                    base_unit = Unit.Radian; 
                    break;
                case "RadianPerSecond": 
                    base_unit = Unit.RadianPerSecond; 
                    break;
                case "RadianPerSecondSquared": 
                    base_unit = Unit.RadianPerSecondSquared; 
                    break;
                case "Ratio": 
                    base_unit = Unit.Ratio; 
                    break;
                case "ReciprocalMeter": 
                    base_unit = Unit.ReciprocalMeter; 
                    break;
                // The position of "nC" in this switch does not matter. It must still match the
                // spelling produced by the reverse method so the text round-trips.
                case "nC": 
                    base_unit = Unit.nC; 
                    break;
                case "Second": 
                    base_unit = Unit.Second; 
                    break;
                case "Siemens": 
                    base_unit = Unit.Siemens; 
                    break;
                case "Sievert": 
                    base_unit = Unit.Sievert; 
                    break;
                case "SquareMeter": 
                    base_unit = Unit.SquareMeter; 
                    break;
                case "Steradian": 
                    base_unit = Unit.Steradian; 
                    break;
                case "Tesla": 
                    base_unit = Unit.Tesla; 
                    break;
                case "Text": 
                    base_unit = Unit.Text; 
                    break;
                // Reading "Unitless" gives Unit.Unitless. That is the only way this method can
                // return a "no unit" value, because its result is not nullable.
                case "Unitless": 
                    base_unit = Unit.Unitless; 
                    break;
                case "Volt": 
                    base_unit = Unit.Volt; 
                    break;
                case "VoltPerMeter": 
                    base_unit = Unit.VoltPerMeter; 
                    break;
                case "Watt": 
                    base_unit = Unit.Watt; 
                    break;
                case "WattPerMeterKelvin": 
                    base_unit = Unit.WattPerMeterKelvin; 
                    break;
                case "WattPerSquareMeter": 
                    base_unit = Unit.WattPerSquareMeter; 
                    break;
                // This label matches only the full string. "WattPerSquareMeter" is a separate case
                // above and is chosen only when the text ends there.
                case "WattPerSquareMeterSteradian": 
                    base_unit = Unit.WattPerSquareMeterSteradian; 
                    break;
                case "WattPerSteradian": 
                    base_unit = Unit.WattPerSteradian; 
                    break;
                case "Weber": 
                    base_unit = Unit.Weber;
                    break;
                // A null or empty string also lands here. The exception then carries that null or
                // empty value as its message.
                default: 
                    // An unsupported unit therefore stops the read at this call instead of passing
                    // some default Unit value onward.
                    throw new UnhandledParameterBaseUnitException(value);
            }

            // This line is reached only after a case has assigned base_unit, so the returned
            // member always corresponds to the matched text.
            return base_unit;
        }
    }
}
