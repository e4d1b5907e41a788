using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Represents an attribute specific to a message.  In LabVIEW, this is a typical "when &lt;attribute only&gt;" attribute.  Name must be a non-localized string.
	/// </summary>
	public interface IMessageAttribute : IEquatable<IMessageAttribute>, IQueryService
    {
		/// <summary>
		/// The non-localized name for the attribute.
		/// </summary>
		string Name { get; }

        /// <summary>
        /// The value for the attribute.
        /// </summary>
        object Value { get; }

        /// <summary>
        /// If we're showing the message in a user interface, should we show the attribute.
        /// A debug event picking message type may wish to hide some messages where a general customer event picking
        /// message may wish to show them.
        /// </summary>
        bool IsUserVisible { get;  }
    }
}
