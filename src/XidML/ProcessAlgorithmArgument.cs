/*
 * Immutable pairing of a package reference and an argument name; its only constructor is private,
 * so instances can be made only from inside this class.
 */
using IXVIVEL.XidML.Common;

namespace IXVIVEL.XidML
{
    internal class ProcessAlgorithmArgument : IProcessAlgorithmArgument
    {
        public string PackageReference { get; } = "";
        public string ArgumentName { get; } = "";

        private ProcessAlgorithmArgument(string packageReference, string argumentName)
        {
            PackageReference = packageReference;
            ArgumentName = argumentName;
        }
    }
}
