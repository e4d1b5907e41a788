namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The documentation of an element, as values that can be changed: a copy of another documentation with some of its
    /// values replaced (a type definition's name shown instead of its type's, for instance).
    /// </summary>
    public class Documentation : IDocumentation
    {
        /// <summary>
        /// Initializes an empty documentation.
        /// </summary>
        public Documentation()
        {
        }

        /// <summary>
        /// Initializes a copy of a documentation.
        /// </summary>
        /// <param name="documentation">The documentation copied, or null.</param>
        public Documentation(IDocumentation documentation)
        {
            Name = documentation?.Name;
            Description = documentation?.Description;
            InstanceName = documentation?.InstanceName;
        }

        /// <inheritdoc />
        public string Name { get; set; }

        /// <inheritdoc />
        public string Description { get; set; }

        /// <inheritdoc />
        public string InstanceName { get; set; }
    }
}
