using System.Runtime.Serialization;

using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.LicenseManagerAPI
{
    /// <summary>
    /// The protected serialization constructor below lets this exception be rebuilt after crossing
    /// a serialization boundary, which [Serializable] needs.
    /// </summary>
    [System.Serializable]
    public class LicenseAuthorizationFailedException : IXVIVELException
    {
        public LicenseAuthorizationFailedException() : base() { }

        public LicenseAuthorizationFailedException(string message) : base(message) { }

        public LicenseAuthorizationFailedException(string message, System.Exception inner) : base(message, inner) { }

        protected LicenseAuthorizationFailedException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }
    } 
}
