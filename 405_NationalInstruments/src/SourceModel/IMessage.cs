using System.Collections.Generic;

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

        /// <summary>Gets the element the problem was found on.</summary>
        Element ReportingElement { get; }

        /// <summary>Gets the element whose compile reported the message (a build's source), or null.</summary>
        Element OriginatingSource { get; }

        /// <summary>Gets the element the message points the user at.</summary>
        Element HintElement { get; }

        /// <summary>Gets the name of the source that reported the message.</summary>
        string OriginatingSourceName { get; }

        /// <summary>Gets the arguments of the message's text.</summary>
        IReadOnlyList<string> Arguments { get; }

        /// <summary>Gets the text of the message as it is shown.</summary>
        string FormattedText { get; }

        /// <summary>Gets or sets whether the message is stale: what reported it has changed since and not reported again yet.</summary>
        bool OutOfDate { get; set; }
    }
}
