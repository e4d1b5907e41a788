using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Interfaces;


namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// Simple control type that overrides rich text box type
    /// for titles in instructions overlays.
    /// </summary>
    [ExportMetadata("UniqueID", "RichTextTitle")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ISimpleControlType))]
    public sealed class SimpleRichTextBoxTitleType : SimpleControlType<SimpleRichTextControl>, IProvideInitObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleRichTextBoxTitleType"/> class.
        /// </summary>
        public SimpleRichTextBoxTitleType()
        {
        }

        #region IProvideInitObject Members

        /// <summary>
        /// Gets the number of lines of overlay title text for which 
        /// to initialize the title rich text box
        /// </summary>
        public object InitObject
        {
            // The getter builds no new state and always returns the same value, so sharing one
            // instance across imports through CreationPolicy.Shared has no effect on it.
            get
            {
                // The value is boxed as an int because InitObject is typed object. A title starts
                // as a single line, unlike a general rich text box, which is why this type
                // replaces the rich text box type for overlay titles.
                return 1;
            }
        }

        #endregion
    }
}
