/*
 * Carries a failed validation's status code, giving each new instance its own default StatusCode
 * object.
 */
using System.Xml.Serialization;

using IXVIVEL.Base;

namespace IXVIVEL.XidML
{
    public class DataValidateFailedInfo
    {
        public DataValidateFailedInfo()
        {
            if (StatusCode == null)
            {
                StatusCode = new StatusCode();
            }
        }
        /// <summary>
        /// Public setter lets callers replace the default, including with null.
        /// </summary>
        public StatusCode StatusCode { get; set; }
    }
}
