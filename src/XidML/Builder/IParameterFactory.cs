/*
 * Factory with one parameterless method that returns a parameter.
 */
using IXVIVEL.XidML.Parameters;

namespace IXVIVEL.XidML.Builder
{
    public interface IParameterFactory
    {
        IParameter Create();
    }
}
