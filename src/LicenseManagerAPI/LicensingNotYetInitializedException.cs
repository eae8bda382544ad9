using System.Runtime.Serialization;

using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.LicenseManagerAPI
{
    /// <summary>
    /// The protected serialization constructor below lets this exception be rebuilt after crossing
    /// a serialization boundary, which [Serializable] needs.
    /// </summary>
    [System.Serializable]
    public class LicensingNotYetInitializedException : IXVIVELException
    {
        public LicensingNotYetInitializedException() : base() { }

        public LicensingNotYetInitializedException(string message) : base(message) { }

        public LicensingNotYetInitializedException(string message, System.Exception inner) : base(message, inner) { }

        protected LicensingNotYetInitializedException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }
    } 
}
