using System;
using System.Globalization;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// A fill value held as hexadecimal text in its own XML node.
	/// </summary>
	internal class FillValue: XidMLObject, IFillValue
	{
		#region Internal Variables
		internal Package.FillValueUpdateDelegate mFillValueUpdateDelegate = null;
		#endregion

		#region Internal Methods
		internal void Update()
		{
			// Copies the delegate first so a concurrent reset to null cannot cause a call on null.
			var temp = UpdateDelegate;
			if (temp != null)
			{
				temp(this);
			}
		}
		#endregion

		#region Internal Properties
		/// <summary>
		/// Update delegate.  Allows a parent component to keep the relational information
		/// that defines the repeating data node relationship between the package and variable
		/// up to date.
		/// </summary>
		internal Package.FillValueUpdateDelegate UpdateDelegate
		{
			get { return mFillValueUpdateDelegate; }
			set { mFillValueUpdateDelegate = value; }
		}

		#endregion

		#region IFillValue Implementation
		/// <summary>
		/// Gets or sets fill value.
		/// </summary>
		public int Value
		{
			get { return GetValue(); }
			set { SetValue(value); }
		}

		/// <summary>
		/// Gets or sets the fill value as a hexadecimal string.
		/// </summary>
		public string ValueAsString
		{
			get { return GetValueAsString(); }
			set { SetValueAsString(value); }
		}

		private void SetValueAsString(string value)
		{
			if(string.IsNullOrEmpty(value))
			{
				throw new ArgumentNullException("value");
			}

			int valueAsNumber;

			// Only hex digits are accepted, with no "0x" prefix. For example "FF" is 255, while
			// "0xFF" or "G1" throws.
			if(!Int32.TryParse(value,NumberStyles.HexNumber, CultureInfo.InvariantCulture, out valueAsNumber))
			{
				throw new ArgumentException(string.Format( CultureInfo.InvariantCulture, "'{0}' is not a valid number" , value));
			}

			// The caller's text is stored as given, so "ff" and "FF" both stay as written.
			GetNodeAtXPath(".").Value = value;
			Update();
		}

		private string GetValueAsString()
		{
			return GetValueAtXPath(".");
		}

		private void SetValue(Int32 value)
		{
			// Writes upper-case hex. For example 255 becomes "FF" and -1 becomes "FFFFFFFF".
			SetValueAsString(value.ToString("X", CultureInfo.InvariantCulture));
		}

		private Int32 GetValue()
		{
			// Throws FormatException if the stored node text is not valid hex.
			return Int32.Parse(GetValueAsString(), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
		}
		#endregion
	}
}
