/*
 * Exposes a constraint's default value, data type, publishable and debug flags, and group size as
 * default-namespace attributes on one shared element. Nothing is cached, so every get and set goes
 * straight to the XML.
 */
using System;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
	class ConstraintBase : ICoreConstraints, IInstanceConstraint
	{
		/// <summary>
		/// Protected so subclasses can read and write further attributes on the same element.
		/// </summary>
		protected readonly XElement constraintValueElement;

		#region Ns
		protected XNamespace xidns = NamespaceManager.xidMLNamespace;
		protected XNamespace dns = NamespaceManager.defaultNamespace;
		#endregion Ns

		internal ConstraintBase(XElement constraintValueElement)
		{
			this.constraintValueElement = constraintValueElement;
		}
		
		public string Default
		{
			get { return constraintValueElement.GetAttributeValue(dns +"DefaultValue"); }
			set { constraintValueElement.SetAttributeValue(dns +"DefaultValue", value); }
		}

		public DataType DataType
		{
			// A missing DataType attribute reads as String; a value not naming a DataType member
			// makes Enum.Parse throw.
			get { return constraintValueElement.GetAttributeValue(dns +"DataType") == null ? DataType.String : (DataType)Enum.Parse(typeof(DataType), constraintValueElement.GetAttributeValue(dns +"DataType")); }
			// Format "g" writes the member name, so DataType.String is stored as "String", which
			// the getter's Enum.Parse reads back.
			set { constraintValueElement.SetAttributeValue(dns +"DataType", value.ToString("g")); }
		}

		public bool? Publishable
		{
			get { return constraintValueElement.GetAttributeValue(dns + "Publishable").ToNullableVersion(bool.Parse); }
			set { constraintValueElement.SetAttributeValue(dns + "Publishable", value); }
		}

		public bool? Debug
		{
			get { return constraintValueElement.GetAttributeValue(dns + "Debug").ToNullableVersion(bool.Parse); }
			set { constraintValueElement.SetAttributeValue(dns + "Debug", value); }
		}

		public int? GroupSize
		{
			get { return constraintValueElement.GetAttributeValue(dns + "GroupSize").ToNullableVersion(int.Parse); }
			set
			{
				// A null value makes the comparison false, so null skips the check and removes the
				// attribute, while 0 throws.
				if (value < 1)
					throw new ArgumentOutOfRangeException("GroupSize must be greater than or equal to 1");
				constraintValueElement.SetAttributeValue(dns + "GroupSize", value);
			}
		}
	}
}
