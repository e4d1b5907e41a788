using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary> SimpleVideoControlType class
    /// 
    /// </summary>
    [Export(typeof(ISimpleControlButtonSelectorsType))]
    [Export(typeof(ISimpleControlType))]
    [ExportMetadata("UniqueID", "Video")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class SimpleVideoControlType : SimpleControlType<SimpleVideoControl>, ISimpleControlButtonSelectorsType
    {
        /// <summary>
        /// Initializes a new instance of the SimpleVideoControlType class.
        /// </summary>
        public SimpleVideoControlType()
        {
            // The ContextHelpKey and image path are resource keys, so they must match existing
            // help and image entries.
            Name = Localization.ActivityEditor.SimpleControlNameVideo;
            ContextHelpKey = "ContentEditorSlideTypePickerVideo";
            SelectorImagePath = "Resources/simple-control-video.png";
            // The weight orders this control within its control group; this Weight is what the
            // explicit interface property returns.
            Weight = 3.0f;
        }

        /// <summary>
        /// The weight of the control within its control group.
        /// </summary>
        double ISimpleControlButtonSelectorsType.Weight
        {
            get
            {
                // The interface member exposes the base Weight, so both views of this type always
                // give the same value.
                return base.Weight;
            }
        }
    }
}
