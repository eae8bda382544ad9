/*
 * Declares a boolean operator whose inputs are addressed by a name plus a bit index. The name is
 * either an input parameter name or an argument name, and each kind of address has its own lookup,
 * existence check, creation and removal members.
 */
namespace IXVIVEL.XidML.Algorithms
{
    public interface IBooleanOperator
    {
        IBooleanOperatorInputCollection Inputs { get; }

        IBooleanOperatorInput GetInput(string inputParameterName, int bitIndex);
        IBooleanOperatorInput GetInputArgument(string argumentName, int bitIndex);

        bool InputExists(string inputParameterName, int bitIndex);
        bool InputArgumentExists(string argumentName, int bitIndex);

        IBooleanOperatorInput CreateAndAddInput(string inputParameterName, int bitIndex);
        /// <summary>
        /// Overload that also sets the input's Invert flag when it is created.
        /// </summary>
        IBooleanOperatorInput CreateAndAddInput(string inputParameterName, int bitIndex, bool invert);
        IBooleanOperatorInput CreateAndAddInputArgument(string argumentName, int bitIndex);

        void RemoveInput(string inputParameterName, int bitIndex);
        void RemoveInput(IBooleanOperatorInput input);
        void RemoveInputArgument(string argumentName, int bitIndex);
    }
}
