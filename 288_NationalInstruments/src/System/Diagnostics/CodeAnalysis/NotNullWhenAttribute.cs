namespace System.Diagnostics.CodeAnalysis
{
    // Written new: net48 has no NotNullWhenAttribute (356's copy is internal to it), and this assembly's nullable
    // annotations use it, as Polyfills.cs supplies the compiler's nullable attributes.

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
