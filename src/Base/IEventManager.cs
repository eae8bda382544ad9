/*
 * Declares a contract for registering and removing event handler delegates.
 */
using System;

namespace IXVIVEL.Base
{
    public interface IEventManager
    {
        void Subscribe(Delegate eventHandler);
        void UnSubscribe(Delegate eventHandler);
    }
}
