/*
 * Read-only view of a captured environment, so callers can read snapshot values without depending
 * on the serializable class.
 */
using System;

namespace IXVIVEL.Diagnostics
{
    public interface IEnvironmentSnapshot
    {
        string ApplicationDomainName { get; }
        string CallStack { get; }
        DateTime Date { get; }
        string MachineName { get; }
        string ThreadId { get; }
        string ThreadUser { get; }
    }
}
