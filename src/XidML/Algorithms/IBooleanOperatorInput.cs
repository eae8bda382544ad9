/*
 * One operator input: a parameter reference or an argument name, a bit index and an invert flag.
 */
namespace IXVIVEL.XidML.Algorithms
{
    public interface IBooleanOperatorInput
    {
        string ParameterReference { get; set; }
        string ArgumentName { get; set; }
        int BitIndex { get; set; }
        bool Invert { get; set; }
    }
}
