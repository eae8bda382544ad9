/*
 * Creates an algorithm object for the requested algorithm type.
 */
namespace IXVIVEL.XidML.Builder
{
    public interface IAlgorithmFactory
    {
        IAlgorithm Create(XidMLAlgorithmTypes algorithmType);
    }
}
