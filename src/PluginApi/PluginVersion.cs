using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;


namespace IXVIVEL.PluginApi
{
	/// <summary>
	/// Plugin representation of the version number.
	/// </summary>
    [Serializable]
    public class PluginVersion : IPluginVersion
	{
        const string cntSeparator = ".";
        const string cntMajor = "Major";
        const string cntMinor = "Minor";
        const string cntBuildRevision = "BuildRevision";
        const string cntRegexVersion = @"^(?<" + PluginVersion.cntMajor + @">\d+)\.(?<" + PluginVersion.cntMinor + @">\d+)(\.(?<" + PluginVersion.cntBuildRevision + @">\d+)){0,2}$";

        int majorVersion;
        int minorVersion;
        int build;
        int revision;

        /// <summary>
        /// Gets and sets version number in a "major.minor.build.revision" representation
        /// </summary>
        public string VersionString
        {
            get { return this.Major.ToString(CultureInfo.InvariantCulture) + PluginVersion.cntSeparator + this.Minor.ToString(CultureInfo.InvariantCulture) + PluginVersion.cntSeparator + this.Build.ToString(CultureInfo.InvariantCulture) + PluginVersion.cntSeparator + this.Revision.ToString(CultureInfo.InvariantCulture); }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                Match m = Regex.Match(value, cntRegexVersion);
                if (!m.Success) 
                    throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "String {0} is not a valid version", value), "value");

                // A value too large for an int passes the pattern but throws an OverflowException
                // when parsed.
                majorVersion = Int32.Parse(m.Groups[cntMajor].Value, CultureInfo.InvariantCulture);
                minorVersion = Int32.Parse(m.Groups[cntMinor].Value, CultureInfo.InvariantCulture);
                // The repeated group keeps one capture per match, the first being the build number
                // and the second the revision; parts that are left out keep their old values
                // rather than being reset.
                Group g = m.Groups[cntBuildRevision];
                if (g.Success)
                {
                    if (g.Captures.Count > 0)
                        build = Int32.Parse(g.Captures[0].Value, CultureInfo.InvariantCulture);
                    if (g.Captures.Count > 1)
                        revision = Int32.Parse(g.Captures[1].Value, CultureInfo.InvariantCulture);
                }
            }
        }
		
		/// <summary>
        /// Gets or sets the major version number of the product.
		/// </summary>
        public int Major
		{
            get { return majorVersion; }
			set
			{
				// Negative parts are rejected; the VersionString setter writes the fields directly
				// and needs no check, since the pattern allows only digits.
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");

				majorVersion = value;
			}
		}

		/// <summary>
        /// Gets or sets the minor version number of the product.
		/// </summary>
        public int Minor
        {
            get { return minorVersion; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("value");

                minorVersion = value;
            }
        }

		/// <summary>
		/// Gets or sets the build number of the product.
		/// </summary>
		/// <remarks>The higher word of the int must be zero.</remarks>
		public int Build
		{
            get { return build; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");

				build = value;
			}
		}

		/// <summary>
        /// Gets or sets the revision number of the product.
		/// </summary>
		/// <remarks>The higher word of the int must be zero.</remarks>
		public int Revision
		{
            get { return revision; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");

				revision = value;
			}
		}

		/// <summary>
		/// Return the VersionString.
		/// </summary>
		/// <returns>String representation of an instance of the PluginVersion.</returns>
		public override string ToString()
		{
			return VersionString;
		}
	}
}
