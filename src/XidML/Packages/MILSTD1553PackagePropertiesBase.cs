/*
 * Reads and writes MIL-STD-1553 package properties as child elements of the object's root XidML
 * node. These are NumberOfDataWords and a mode code, which is held either as a ModeCode element
 * with a value or as an Any element. Getters convert element text through the value helpers and
 * throw XidMLProcessingException when a required value is missing or empty. Each setter edits the
 * XML and then calls Update(this), which forwards to the UpdateDelegate assigned by the owner, if
 * there is one.
 */
using System;
using System.Globalization;
using IXVIVEL.XidML;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;

namespace IXVIVEL.XidML.Packages
{
	#region MILSTD1553PackagePropertiesBase
	/// <summary>
	/// Summary description for MILSTD1553PackagePropertiesBase.
	/// </summary>
	internal abstract class MILSTD1553PackagePropertiesBase : XidMLObject, IPackageProperties
	{
		#region Public Properties
		/// <summary>
		/// Words_All is stored as the absence of NumberOfDataWords, so that value never appends the
		/// element. Any other value is written as the helper's string, creating the element if it
		/// is missing.
		/// </summary>
		internal void SetNumberOfDataWords(MILSTD1553NumberOfDataWordsValues value)
		{
            IXidMLNode NumberOfDataWordsNode = GetNodeAtXPath("./NumberOfDataWords");
			
            if (NumberOfDataWordsNode == null)
			{
                if (value != MILSTD1553NumberOfDataWordsValues.Words_All)
                {
                    GetRootXidMLNode().AppendChild("NumberOfDataWords", MILSTD1553NumberOfDataWordsValueHelper.ConvertNumberOfDataWordsEnumeratedValueToAString(value));
                }
            }
            else if (value == MILSTD1553NumberOfDataWordsValues.Words_All)
            {
				// The parent is read before DeleteSelf so that it is still known once the node has
				// been removed.
				var parent = NumberOfDataWordsNode.ParentNode;
				NumberOfDataWordsNode.DeleteSelf();
				parent.SetValue("");                
			}
			else
			{
				NumberOfDataWordsNode.Value = MILSTD1553NumberOfDataWordsValueHelper.ConvertNumberOfDataWordsEnumeratedValueToAString(value);
			}

			// This runs after every branch, including the one that changes nothing, so the
			// delegate is called even for a set that has no effect.
			Update(this);
		}
		
		internal MILSTD1553NumberOfDataWordsValues GetNumberOfDataWords()
		{
            IXidMLNode NumberOfDataWordsNode = GetNodeAtXPath("./NumberOfDataWords");
            // A missing element reads as Words_All, matching how the setter stores that value.
            if (NumberOfDataWordsNode == null)
            {
                return MILSTD1553NumberOfDataWordsValues.Words_All;
            }

            // An element that is present but empty is rejected rather than read as Words_All.
            if (string.IsNullOrEmpty(NumberOfDataWordsNode.Value))
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Value expected for 'NumberOfDataWords'"));
            }

            return MILSTD1553NumberOfDataWordsValueHelper.ConvertNumberOfDataWordsStringValueToEnumeratedValue(NumberOfDataWordsNode.Value);
		}

        internal bool HasValueNumberOfDataWords()
		{
			return NodeExists("./NumberOfDataWords");
		}

		internal void SetModeCodeAsString(string modecode)
		{
			// An empty string is rejected with ArgumentNullException too, not only null.
			if (string.IsNullOrEmpty(modecode))
				throw new ArgumentNullException("modecode");

			SetModeCode(MILSTD1553ModeCodeValuesHelper.ConvertModeCodeStringValueToEnumeratedValue(modecode));
		}

		internal void SetModeCode(MILSTD1553ModeCodeValues modecode)
		{
            // Whatever element comes first under the root is removed, whatever its name. The new
            // Any or ModeCode element is then appended at the end, and both branches append in the
            // same way.
            IXidMLNode ModeCodeChildNode = GetNodeAtXPath("./*[1]");
            if (ModeCodeChildNode != null)
            {
				ModeCodeChildNode.DeleteSelf();
				if (modecode == MILSTD1553ModeCodeValues.ModeCode_Any)
				{
					GetRootXidMLNode().AppendChild("Any");
				}
				else
				{
					GetRootXidMLNode().AppendChild("ModeCode", MILSTD1553ModeCodeValuesHelper.ConvertModeCodeEnumeratedValueToAString(modecode));
				}
			}
			else
			{
				if (modecode == MILSTD1553ModeCodeValues.ModeCode_Any)
				{
					GetRootXidMLNode().AppendChild("Any");
				}
				else
				{
					GetRootXidMLNode().AppendChild("ModeCode", MILSTD1553ModeCodeValuesHelper.ConvertModeCodeEnumeratedValueToAString(modecode));
				}
			}

			Update(this);
		}

		internal MILSTD1553ModeCodeValues GetModeCode()
		{
            // ModeCode wins over Any when both exist. If neither exists, the value is required and
            // an exception is thrown.
            IXidMLNode ModeCodeNode = GetNodeAtXPath("./ModeCode");
			if (ModeCodeNode == null)
			{
				IXidMLNode AnyNode = GetNodeAtXPath("./Any");
				if (AnyNode == null)
				{
					throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Value expected for 'ModeCode' or 'Any' expected"));
				}

				return MILSTD1553ModeCodeValues.ModeCode_Any;
			}

            if (string.IsNullOrEmpty(ModeCodeNode.Value))
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Value expected for 'ModeCode'"));
            }

            return MILSTD1553ModeCodeValuesHelper.ConvertModeCodeStringValueToEnumeratedValue(ModeCodeNode.Value);
		}
        #endregion

        #region IPackageProperties Implementation
        /// <summary>
        /// This is null until the owner assigns a delegate; while it is null, Update does nothing.
        /// </summary>
        internal Package.PropertiesUpdateDelegate mPropertiesUpdateDelegate = null;

		internal Package.PropertiesUpdateDelegate UpdateDelegate
		{
			get
			{
				return mPropertiesUpdateDelegate;
			}
			set
			{
				mPropertiesUpdateDelegate = value;
			}
		}

		/// <summary>
		/// Passes the given properties object to the delegate; every setter here passes this.
		/// </summary>
		internal void Update(IPackageProperties properties)
		{
			if(UpdateDelegate != null)
			{
				UpdateDelegate(properties);
			}
		}
		#endregion

		#region Constructors

		protected MILSTD1553PackagePropertiesBase()
		{}
		#endregion
	}
	#endregion
}
