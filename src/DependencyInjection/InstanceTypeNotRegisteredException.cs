/*
 * Defines the exception the container throws when a lookup finds nothing registered, carrying the
 * type or instance name as its message. Each constructor hands its arguments to IXVIVELException
 * unchanged.
 */
namespace IXVIVEL.DependencyInjection
{
    using System;
    using System.Runtime.Serialization;

    using IXVIVEL.ExceptionHandling;

    [Serializable]
    public class InstanceTypeNotRegisteredException : IXVIVELException
    {
        public InstanceTypeNotRegisteredException()
        {
        }

        public InstanceTypeNotRegisteredException(string message)
            : base(message)
        {
        }

        public InstanceTypeNotRegisteredException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data so that the Serializable type can be
        /// deserialized.
        /// </summary>
        protected InstanceTypeNotRegisteredException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context)
        {
        }
    }
}
