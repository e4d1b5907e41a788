namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Describes exported property symbols.
    /// </summary>
    internal interface IExposeExportedPropertySymbols
    {
        /// <summary>
        /// Gets the binding keyword.
        /// </summary>
        string BindingKeyword { get; }

        /// <summary>
        /// Gets the assembly qualified name of the type that defines the symbols.
        /// </summary>
        string AssemblyQualifiedTypeName { get; }
    }
}
