/*
 * Describes the build instructions simple control to MEF. It is exported both as a control type
 * and as a button selector under the unique ID "BuildInstructions". NonShared gives each import
 * its own instance.
 */
using NationalInstruments.GuidedHelpFramework.Interfaces;
using System.ComponentModel.Composition;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    [Export(typeof(ISimpleControlType)), Export(typeof(ISimpleControlButtonSelectorsType))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportMetadata("UniqueID", "BuildInstructions")]
    public sealed class SimpleBuildInstructionsControlType : SimpleControlType<SimpleBuildInstructionsControl>, ISimpleControlButtonSelectorsType
    {
        public SimpleBuildInstructionsControlType()
        {
            this.Name = Localization.ActivityEditor.SimpleControlNameBuildInstructions;
            this.ContextHelpKey = "ContentEditorSlideTypePickerBuildingInstruction";
            this.SelectorImagePath = "Resources/simple-control-build-instructions.png";
            this.Weight = 2.0;
        }

        /// <summary>
        /// The explicit interface member passes the base class's Weight through, so selector
        /// consumers read the 2.0 set above.
        /// </summary>
        double ISimpleControlButtonSelectorsType.Weight
        {
            get { return Weight; }
        }
    }
}
