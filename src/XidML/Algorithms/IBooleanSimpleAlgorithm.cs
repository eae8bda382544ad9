namespace IXVIVEL.XidML.Algorithms
{
    /// <summary>
    /// An algorithm with one boolean operator; the CreateAndAdd methods choose which kind that
    /// operator is.
    /// </summary>
    public interface IBooleanSimpleAlgorithm : IAlgorithm, IFtiComponent, IXidMLObject
    {
        /// <summary>
        /// Gets the boolean operator from the element node 'XidMLBooleanOperator'.
        /// </summary>
        /// <returns>Returns the boolean operator from the element node 'XidMLBooleanOperator'.</returns>
        IBooleanOperator GetOperator();

        /// <summary>
        /// Creates a new 'or' boolean operator.
        /// </summary>
        /// <returns>Returns the boolean 'or' operator.</returns>
        IBooleanOperator CreateAndAddOROperator();

        /// <summary>
        /// Creates a new 'and' boolean operator.
        /// </summary>
        /// <returns>Returns the boolean 'and' operator.</returns>
        IBooleanOperator CreateAndAddANDOperator();

        /// <summary>
        /// Creates a new 'nand' boolean operator.
        /// </summary>
        /// <returns>Returns the boolean 'nand' operator.</returns>
        IBooleanOperator CreateAndAddNANDOperator();

        /// <summary>
        /// Creates a new 'xor' boolean operator.
        /// </summary>
        /// <returns>Returns the boolean 'xor' operator.</returns>
        IBooleanOperator CreateAndAddXOROperator();

        /// <summary>
        /// Creates a new 'nor' boolean operator.
        /// </summary>
        /// <returns>Returns the boolean 'nor' operator.</returns>
        IBooleanOperator CreateAndAddNOROperator();

        /// <summary>
        /// Creates a new 'xnor' boolean operator.
        /// </summary>
        /// <returns>Returns the boolean 'xnor' operator.</returns>
        IBooleanOperator CreateAndAddXNOROperator();
    }
}
