/*
 * Wraps one constraint XML element and reads and writes two of its un-namespaced attributes as
 * strings, directly on the element with no caching.
 */
using System;
using System.Xml.Linq;
using IXVIVEL;

namespace IXVIVEL.XdefML
{
	#region interface implementations
	internal class ValueCoreConstraintsBase : IValueCoreConstraints
	{
		private readonly XElement constraintElement;

		internal ValueCoreConstraintsBase(XElement constraintElement)
		{
			this.constraintElement = constraintElement;
		}

		/// <summary>
		/// The property name differs from its attribute: ConditionalSettingName maps to
		/// ConditionalSetting.
		/// </summary>
		public String ConditionalSettingName
		{
			get
			{
				return constraintElement.GetAttributeValue("ConditionalSetting");
			}
			set
			{
				constraintElement.SetAttributeValue("ConditionalSetting", value);
			}
		}

		public String ConditionalSettingValue
		{
			get
			{
				return constraintElement.GetAttributeValue("ConditionalValue");
			}
			set
			{ 
				constraintElement.SetAttributeValue("ConditionalValue", value);
			}
		}
	}
	#endregion
}
