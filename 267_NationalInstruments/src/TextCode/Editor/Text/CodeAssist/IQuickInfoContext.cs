using System.ComponentModel;
using NationalInstruments.Core;

namespace NationalInstruments.TextCode.Editor.Text.CodeAssist
{
    /// <summary>
    /// exposes quick info data from the language service
    ///</summary>
    public interface IQuickInfoContext : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the content to be displayed
        /// </summary>
        object Content { get; }

        /// <summary>
        /// Gets the range of the content in the document
        /// </summary>
        TextOffsetRange ContentRange { get; }

        /// <summary>
        /// returns true if the other tooltip is equivalent to this one
        /// </summary>
        bool IsEquivalentTo(IQuickInfoContext other);
    }
}
