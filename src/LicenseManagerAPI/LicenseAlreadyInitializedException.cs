using System.Runtime.Serialization;

using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.LicenseManagerAPI
{
    /// <summary>
    /// The protected serialization constructor below lets this exception be rebuilt after crossing
    /// a serialization boundary, which [Serializable] needs.
    /// </summary>
    [System.Serializable]
    public class LicenseAlreadyInitializedException : IXVIVELException
    {
        public LicenseAlreadyInitializedException() : base() { }

        public LicenseAlreadyInitializedException(string message) : base(message) { }

        public LicenseAlreadyInitializedException(string message, System.Exception inner) : base(message, inner) { }

        protected LicenseAlreadyInitializedException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }
    } 
}
