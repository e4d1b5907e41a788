namespace NationalInstruments.Conversion.Classic.Heap
{
    using System;

    /// <summary>
    /// Used to denote a <see cref="ISpecialParserProvider"/> type export to be used to not parse the specified <see cref="HeapTagName"/> property. These should be using with caution and used to handle exceptions in the
    /// data records against the documented specification
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class SpecialParserTypeAttribute : Attribute
    {
        /// <summary>
        /// The type export contract name to use for special parsing
        /// Types claiming the corresponding contract need to implement <see cref="ISpecialParserProvider" />
        /// </summary>
        public string SpecialParserContractName { get; private set; }

        /// <summary>
        /// SpecialParserTypeAttribute constructor
        /// </summary>
        /// <param name="specialParserContractName">The contract name of the parser</param>
        public SpecialParserTypeAttribute(string specialParserContractName)
        {
            // The name is matched against an exported contract whose type implements
            // ISpecialParserProvider, which parses the property in place of the normal tag
            // parsing.
            this.SpecialParserContractName = specialParserContractName;
        }
    }
}
