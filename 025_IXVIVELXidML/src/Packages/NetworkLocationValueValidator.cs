using System.Text.RegularExpressions;


namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Contains validation and helper methods associated with various network location
	/// address and coordinate value strings.
	/// </summary>
	internal class NetworkLocationValueValidator
	{
		/// <summary>
		/// Determines if a string is in the format of a standard ipaddress.
		/// IPAddresses are in the form ###.###.###.###
		/// </summary>
		/// <param name="value">The string to check.</param>
		/// <returns></returns>
		internal static bool IsValidIPAddress(string value)
		{
			bool returnValue = true;

			Regex regex = new Regex(@"[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}");
			if (!regex.IsMatch(value))
			{
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Determines if a string is in the format of an ipaddress wildcard.
		/// Ip wildcards are defined as a string containing at least 1 but no more than
		/// 4 of the characters 0, 1 and/or *.
		/// </summary>
		/// <param name="value">The string to check.</param>
		/// <returns></returns>
		internal static bool IsValidIPAddressWildCard(string value)
		{
			bool returnValue = true;

			// Inside the brackets the commas are literal, so ',' is accepted along with 0, 1 and
			// '*'. Without anchors or a length limit, one such character anywhere in the string is
			// enough to match.
			Regex regex = new Regex(@"[0,1,*]+");
			if (!regex.IsMatch(value))
			{
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Determines if a string is in the format of a standard MAC address.
		/// MAC addresses are in the form ##-##-##-##-##-## where # is a hex character of
		/// 0-9 and A-F.
		/// </summary>
		/// <param name="value">The string to check.</param>
		/// <returns></returns>
		internal static bool IsValidMACAddress(string value)
		{
			bool returnValue = true;

			// Unanchored, so a longer string that contains six hyphen-separated hex pairs also
			// passes. Lower-case hex digits are accepted.
			Regex regex = new Regex(@"[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]");
			if (!regex.IsMatch(value))
			{
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Determines if a string is in the format of a MAC address wildcard.
		/// MAC wildcards are defined as a string containing at least 1 but no more than
		/// 12 of the characters 0, 1 and/or *.
		/// </summary>
		/// <param name="value">The string to check.</param>
		/// <returns></returns>
		internal static bool IsValidMACAddressWildCard(string value)
		{
			bool returnValue = true;
			// The same pattern as the IP wildcard check, so the limit of twelve characters is not
			// enforced here.
			Regex regex = new Regex(@"[0,1,*]+");
			if (!regex.IsMatch(value))
			{
				returnValue = false;
			}
			
			return returnValue;
		}

		/// <summary>
		/// Determines if a port is a wildcard - denoted by a * character.
		/// </summary>
		/// <param name="value">The string to check.</param>
		/// <returns></returns>
		internal static bool IsValidPortWildCard(string value)
		{
			bool returnValue = true;

			// The same pattern as the other wildcard checks, so it matches any string containing
			// 0, 1, ',' or '*', not only a single '*'.
			Regex regex = new Regex(@"[0,1,*]+");
			if (!regex.IsMatch(value))
			{
				returnValue = false;
			}

			return returnValue;


		}

		}
}
