/*
 * Immutable description of a process algorithm step: a reference string, an optional mode and
 * algorithm object, and input and output argument arrays, all fixed at construction and exposed
 * through get-only properties.
 */
namespace IXVIVEL.XidML
{
    public class AlgorithmDetails : IAlgorithmDetails
    {
        internal AlgorithmDetails(string algorithmReference, string mode = null, IAlgorithm algorithm = null, IProcessAlgorithmArgument[] inputs = null, IProcessAlgorithmArgument[] outputs = null)
        {
            Mode = "";
            AlgorithmReference = "";
            Algorithm = null;

            // One zero-length array backs both Inputs and Outputs whenever the matching argument
            // is null, so neither property is ever null.
            IProcessAlgorithmArgument[] empty = new ProcessAlgorithmArgument[0];

            Inputs = empty;
            Outputs = empty;

            AlgorithmReference = algorithmReference;
            Mode = mode;
            Algorithm = algorithm;
            // Later assignments overwrite the defaults, but null inputs or outputs fall back to
            // empty arrays.
            Inputs = inputs ?? empty;
            Outputs = outputs ?? empty;
        }

        public string Mode { get; }
        public string AlgorithmReference { get; }

        public IAlgorithm Algorithm { get; }

        public IProcessAlgorithmArgument[] Inputs { get; }
        public IProcessAlgorithmArgument[] Outputs { get; }
    }
}
