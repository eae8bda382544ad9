using System;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// The level of a logged message; levels are ordered by their value.
    /// </summary>
    [Serializable]
    public sealed class Level
    {
        public static readonly Level Debug = new Level(1, "Debug");
        public static readonly Level Information = new Level(2, "Information");
        public static readonly Level Warning = new Level(3, "Warning");
        public static readonly Level Error = new Level(4, "Error");

        /// <summary>
        /// Initializes a new instance of the <see cref="Level"/> class.
        /// </summary>
        /// <param name="value">The value that orders this level among the others.</param>
        /// <param name="name">The name shown for this level.</param>
        public Level(int value, string name)
        {
            Value = value;
            DisplayName = name;
        }

        /// <summary>
        /// Gets the value of the level.
        /// </summary>
        public int Value { get; }

        /// <summary>
        /// Gets the name shown for the level.
        /// </summary>
        public string DisplayName { get; }

        public static bool operator <(Level left, Level right)
        {
            return left.Value < right.Value;
        }

        public static bool operator >(Level left, Level right)
        {
            return left.Value > right.Value;
        }
    }
}
