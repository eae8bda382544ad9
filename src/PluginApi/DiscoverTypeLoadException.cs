/*
 * Defines a serializable exception type derived from IXVIVELException, whose four constructors
 * each pass their arguments straight to the base.
 */
using System;
using System.Runtime.Serialization;

using IXVIVEL.ExceptionHandling;

using JetBrains.Annotations;

namespace IXVIVEL.PluginApi
{
    [Serializable]
    public class DiscoverTypeLoadException : IXVIVELException
    {
      public DiscoverTypeLoadException()
      {
      }

      public DiscoverTypeLoadException(string message)
        : base(message)
      {
      }

      public DiscoverTypeLoadException(string message, Exception inner)
        : base(message, inner)
      {
      }

      /// <summary>
      /// Rebuilds the exception from serialized data during deserialization.
      /// </summary>
      protected DiscoverTypeLoadException([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
      {
      }
    }
}
