/*
 * Enumerates the six kinds of XidML component set, numbered zero through five.
 */
namespace IXVIVEL.XidML
{
    public enum ComponentTypes
    {
        ParameterSet = 0,
        ParameterTypeSet = 1,
        InstrumentSet = 2,
        PackageSet = 3,
        DataLinkSet = 4,
        AlgorithmSet = 5
    }
}
