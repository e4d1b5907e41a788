/*
 * Registers the webcam slide type as one shared MEF part, exported as both ISimpleControlType and
 * ISimpleControlButtonSelectorsType under the unique ID "Webcam", with SimpleWebcamControl as its
 * control. The constructor sets its name, context-help key, selector icon and weight.
 */
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using ResourceStrings = NationalInstruments.X3.Localization.ActivityEditor;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// Represents a type of SimpleWebcamControl
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ISimpleControlType))]
    [Export(typeof(ISimpleControlButtonSelectorsType))]
    [ExportMetadata("UniqueID", "Webcam")]
    public sealed class SimpleWebcamEditControlType : SimpleControlType<SimpleWebcamControl>, ISimpleControlButtonSelectorsType
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SimpleWebcamEditControlType()
        {
            Name = ResourceStrings.SimpleControlNameWebcam;
            ContextHelpKey = "ContentEditorSlideTypePickerWebcam";
            SelectorImagePath = "Resources/simple-control-webcam.png";
            Weight = 6d;
        }

        /// <summary>
        /// The explicit interface property returns the same Weight set in the constructor, so the
        /// button selector sees the value 6.
        /// </summary>
        double ISimpleControlButtonSelectorsType.Weight
        {
            get { return Weight; }
        }
    }
}
