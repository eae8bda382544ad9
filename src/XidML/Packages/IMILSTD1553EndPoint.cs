/*
 * Declares a MIL-STD-1553 endpoint with remote terminal and subaddress values. Each value has a
 * HasValue flag and a flag that tells whether it can be changed. The subaddress map and the cycle
 * number are created through Add methods, and each has its own HasValue flag.
 */
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML.Packages
{
    public interface IMILSTD1553EndPoint
    {
        MILSTD1553RemoteTerminalValues RemoteTerminal { get; set; }
        bool HasValueRemoteTerminal { get; }
        bool CanChangeRemoteTerminalValue { get; }

        MILSTD1553SubAddressValues SubAddress { get; set; }
        bool HasValueSubAddress { get; }
        bool CanChangeSubAddressValue { get; }

        //construct
        ISubAddressMap SubAddressMap { get; }
        ISubAddressMap AddSubAddressMap();
        bool HasValueSubAddressMap { get; }
        
        //construct optional 
        ICycleNumber CycleNumber { get; }
        ICycleNumber AddCycleNumber();
        bool HasValueCycleNumber { get; }
    }
}
