using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// A Simple rich text control with MEF attributes so it can be dropped into a tools menu.
    /// </summary>
    [Export(typeof(ISimpleControlButtonSelectorsType))]
    [Export(typeof(ISimpleControlType))]
    [PartCreationPolicy(CreationPolicy.Shared)] // no need to have more than one of these ever
    // WARNING: Change this value in the xxxData.cs file as well or your designer will be disconnected from your code
    [ExportMetadata("UniqueID", "RichText")] 
    public sealed class SimpleRichTextControlType : SimpleControlType<SimpleRichTextControl>, IProvideInitObject, ISimpleControlButtonSelectorsType
    {
        /// <summary>
        /// Weight 0 places the rich-text button first among the selector buttons, which are sorted
        /// ascending.
        /// </summary>
        public SimpleRichTextControlType()
        {
            this.Name = Localization.ActivityEditor.SimpleControlNameRichText;
            this.ContextHelpKey = "ContentEditorSlideTypePickerText";
            this.SelectorImagePath = "Resources/simple-control-text.png";
            this.Weight = 0;
        }

        /// <summary>
        /// Always returns the boxed integer 0, whatever the object's state.
        /// </summary>
        public object InitObject
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Explicit so the selector's ordering reads the inherited Weight set in the constructor.
        /// </summary>
        double ISimpleControlButtonSelectorsType.Weight
        {
            get { return this.Weight; }
        }
    }
}
