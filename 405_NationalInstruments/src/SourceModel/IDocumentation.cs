namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The documentation of an element: its name, its description and the name of one instance of it.
    /// </summary>
    public interface IDocumentation
    {
        /// <summary>Gets the name.</summary>
        string Name { get; }

        /// <summary>Gets the description.</summary>
        string Description { get; }

        /// <summary>Gets the name of an instance.</summary>
        string InstanceName { get; }
    }
}
