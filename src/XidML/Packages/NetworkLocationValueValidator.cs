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

			// The whole string must consist of 1 to 4 of the characters 0, 1 and/or '*'.
			Regex regex = new Regex(@"^[01*]{1,4}\z");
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
			// The whole string must consist of 1 to 12 of the characters 0, 1 and/or '*'.
			Regex regex = new Regex(@"^[01*]{1,12}\z");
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

			// The whole string must consist of the characters 0, 1 and/or '*', with at least one '*'.
			Regex regex = new Regex(@"^[01*]*\*[01*]*\z");
			if (!regex.IsMatch(value))
			{
				returnValue = false;
			}

			return returnValue;


		}

		}
}
