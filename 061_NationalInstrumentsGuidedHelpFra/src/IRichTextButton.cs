using System.Collections.ObjectModel;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Interface for rich text buttons.
    /// </summary>
    public interface IRichTextButton
    {
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        string Text { get; set; }

        /// <summary>
        /// Gets or sets the context help key.
        /// </summary>
        /// <value>
        /// The context help key.
        /// </value>
        string ContextHelpKey { get; set; }

        /// <summary>
        /// Gets or sets the default text.
        /// </summary>
        /// <value>
        /// The default text.
        /// </value>
        string DefaultText { get; set; }

        /// <summary>
        /// Gets or sets the root type name, also known as the "Tag" in the
        /// estr string.
        /// </summary>
        string BaseTag { get; set; }

        /// <summary>
        /// Gets the available argument names.
        /// </summary>
        ReadOnlyCollection<string> ArgumentNames { get; }

        /// <summary>
        /// Gets the watermark for specified arguments.
        /// If there are none available, return <c>NotAvailableWatermark</c>.
        /// </summary>
        ReadOnlyCollection<string> Watermarks { get; }
    }
}
