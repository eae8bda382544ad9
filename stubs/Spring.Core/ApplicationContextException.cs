// Stands in for Spring.NET's Spring.Context.ApplicationContextException (Spring.Core), which NuGet
// does not serve.

using System;

namespace Spring.Context
{
    /// <summary>
    /// Thrown when no application context can be had.
    /// </summary>
    [Serializable]
    public class ApplicationContextException : Exception
    {
        public ApplicationContextException(string message)
            : base(message)
        {
        }
    }
}
