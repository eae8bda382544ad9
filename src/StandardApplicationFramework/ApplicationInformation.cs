using System;
using System.Linq;

namespace IXVIVEL.StandardApplicationFramework
{
    /// <summary>
    /// Application info. The information stored here is obtained from the
    /// CmdML <APPLICATION> element. The XSD is located within this module
    /// as an embedded resource and contains comments for assistance in 
    /// understanding each element.
    /// </summary>
    public class ApplicationInformation : IApplicationInformation
    {
        /// <summary>
        /// Name of the application
        /// </summary>
        public string ApplicationName { get; set; }

        /// <summary>
        /// Version of the application
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Description of the purpose of the application
        /// </summary>
        public string ShortDescription { get; set; }

        /// <summary>
        /// The year the release version was created
        /// </summary>
        public string ReleaseYear { get; set; }

        /// <summary>
        /// Email address to contact for support
        /// </summary>
        public string EmailAddress { get; set; }

        /// <summary>
        /// Telephone number to contact for support
        /// </summary>
        public string TelephoneNumber { get; set; }

        /// <summary>
        /// Stored as given from the application element; nothing in this class validates or loads
        /// it.
        /// </summary>
        public string ApplicationIcon { get; set; }
    }
}
