namespace System.Diagnostics.CodeAnalysis
{
    // Written new: net48 has no NotNullAttribute or NotNullWhenAttribute (the copies of 356 and 364 are internal to
    // them), and this assembly's nullable annotations use them.

    /// <summary>
    /// Says that a value is not null when the member returns.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, Inherited = false)]
    internal sealed class NotNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Says that a parameter is not null when the method returns <see cref="ReturnValue"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, Inherited = false)]
    internal sealed class NotNullWhenAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="NotNullWhenAttribute"/> class.</summary>
        /// <param name="returnValue">The return value for which the parameter is not null.</param>
        public NotNullWhenAttribute(bool returnValue)
        {
            ReturnValue = returnValue;
        }

        /// <summary>Gets the return value for which the parameter is not null.</summary>
        public bool ReturnValue { get; }
    }
}
