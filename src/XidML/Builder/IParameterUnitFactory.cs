/*
 * Factory with one parameterless method that returns a parameter unit.
 */
using IXVIVEL.XidML.Parameters;

namespace IXVIVEL.XidML.Builder
{
    public interface IParameterUnitFactory
    {
        IParameterUnit Create();
    }
}
