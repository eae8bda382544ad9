using IXVIVEL.Common.DataTypes;
namespace IXVIVEL.XidML.Packages
{
    internal partial class ModeCode : XidMLObject
    {
        /// <summary>
        /// Forwards to generated mode-code accessors; there is no caching.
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
    }
}
