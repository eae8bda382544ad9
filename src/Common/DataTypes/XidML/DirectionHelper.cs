/*
 * Translates between the Direction enumeration and its text names, with one static method for each
 * direction of conversion. Each known value maps to a string spelled the same as its member name,
 * and each such string maps back, so text written by the first method reads back through the
 * second. Any value or string outside the listed cases throws UnhandledDirectionValueException
 * instead of falling back to a default.
 */
namespace IXVIVEL.Common.DataTypes.XidML {
    public class DirectionHelper {
        /// <summary>
        /// A null direction skips the switch and yields an empty string. The switch matches the
        /// nullable directly against each enum constant.
        /// </summary>
        public static string ConvertDirectionValueToAString(Direction? direction) {
            string result = "";
            if (direction.HasValue) {
                switch (direction) {
                    case Direction.Above:
                        result = "Above";
                        break;
                    case Direction.Below:
                        result = "Below";
                        break;
                    case Direction.Down:
                        result = "Down";
                        break;
                    case Direction.East:
                        result = "East";
                        break;
                    case Direction.From:
                        result = "From";
                        break;
                    case Direction.Left:
                        result = "Left";
                        break;
                    case Direction.Minus:
                        result = "Minus";
                        break;
                    case Direction.North:
                        result = "North";
                        break;
                    case Direction.Plus:
                        result = "Plus";
                        break;
                    case Direction.Right:
                        result = "Right";
                        break;
                    case Direction.South:
                        result = "South";
                        break;
                    case Direction.Up:
                        result = "Up";
                        break;
                    case Direction.West:
                        result = "West";
                        break;
                    // Reached by any value with no case here, such as an integer cast to
                    // Direction. ToString then gives the number rather than a name.
                    default:
                        throw new UnhandledDirectionValueException(direction.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "north" or " North" fall to the default and
        /// throw. The empty string that the method above returns for null also throws here, so a
        /// null direction does not survive a round trip.
        /// </summary>
        public static Direction ConvertDirectionStringValueToEnumeratedValue(string direction) {
            Direction result;
            switch (direction) {
                case "Above":
                    result = Direction.Above;
                    break;
                case "Below":
                    result = Direction.Below;
                    break;
                case "Down":
                    result = Direction.Down;
                    break;
                case "East":
                    result = Direction.East;
                    break;
                case "From":
                    result = Direction.From;
                    break;
                case "Left":
                    result = Direction.Left;
                    break;
                case "Minus":
                    result = Direction.Minus;
                    break;
                case "North":
                    result = Direction.North;
                    break;
                case "Plus":
                    result = Direction.Plus;
                    break;
                case "Right":
                    result = Direction.Right;
                    break;
                case "South":
                    result = Direction.South;
                    break;
                case "Up":
                    result = Direction.Up;
                    break;
                case "West":
                    result = Direction.West;
                    break;
                // A null string matches no case and lands here too, and is passed on unchanged to
                // the exception.
                default:
                    throw new UnhandledDirectionValueException(direction);
            }

            return result;
        }
    }
}
