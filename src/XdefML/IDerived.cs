namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml derived constraint
    /// </summary>
    public interface IDerived : IValueCoreConstraints, IConditionalSetting
    {
        /// <summary>
        /// Gets or sets the derived constraint's function name
        /// </summary>
        string FunctionName { get; set; }

        /// <summary>
        /// Gets arguments to the derived function
        /// </summary>
        ISimpleCollection<IFunctionArgument> Arguments { get; }
    }
}
