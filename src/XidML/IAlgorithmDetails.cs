using System;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Provides read-only access to data within an acrOutputDetails element of a XidML document.
    /// </summary>
    public interface IAlgorithmDetails
    {
        /// <summary>
        /// Gets the value of the Mode attribute.  Null is returned if the attribute is unspecified.
        /// </summary>
        String Mode { get; }

        /// <summary>
        /// Gets the value of the algorithmReference attribute. Null is returned if the attribute is unspecified.
        /// </summary>
        String AlgorithmReference { get; }

        /// <summary>
        /// Gets the algorithm that is described by this algorithm details instance.  Null is returned if an algorithm
        /// is not referenced.
        /// </summary>
        IAlgorithm Algorithm { get; }

        /// <summary>
        /// Gets an array containing all acrOutput elements.
        /// </summary>
        IProcessAlgorithmArgument[] Inputs { get; }

        /// <summary>
        /// Gets an array containing all acrOutput elements.
        /// </summary>
        IProcessAlgorithmArgument[] Outputs { get; }
    }
}
