/*
 * Reads and writes a MIL-STD-1553 mode code kept as the text of this object's element, converting
 * through MILSTD1553ModeCodeValuesHelper in both directions.
 */
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;
namespace IXVIVEL.XidML.Packages
{
    internal partial class ModeCode : XidMLObject
    {
        /// <summary>
        /// Declared without an access modifier, so it is private and used only inside this partial
        /// class.
        /// </summary>
        MILSTD1553ModeCodeValues Value
        {
            get
            {
                return GetModeCode();
            }
            set
            {
                SetModeCode(value);
            }
        }

        /// <summary>
        /// The mode code is the text of this element, written as MILSTD1553ModeCodeValuesHelper
        /// writes it.
        /// </summary>
        private MILSTD1553ModeCodeValues GetModeCode()
        {
            return MILSTD1553ModeCodeValuesHelper.ConvertModeCodeStringValueToEnumeratedValue(GetValueAtXPath("."));
        }

        private void SetModeCode(MILSTD1553ModeCodeValues value)
        {
            GetNodeAtXPath(".").Value = MILSTD1553ModeCodeValuesHelper.ConvertModeCodeEnumeratedValueToAString(value);
        }
    }
}
