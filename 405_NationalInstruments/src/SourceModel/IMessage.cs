namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (the commands' error behaviors and the later parts' message creators name it; no part holds it): a
    /// message reported about an element, as the shell shows it.
    /// </summary>
    public interface IMessage
    {
        /// <summary>Gets the category.</summary>
        string Category { get; }

        /// <summary>Gets what the message says.</summary>
        MessageDescriptor Descriptor { get; }

        /// <summary>Gets how severe the message is.</summary>
        MessageSeverity Severity { get; }
    }
}
