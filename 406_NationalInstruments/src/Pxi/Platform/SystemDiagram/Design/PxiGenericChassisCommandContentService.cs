/*
 * Sets up the configuration pane for a generic PXIe chassis. It removes the read-only slot count
 * command, then adds two commands to the identity group. The editable design slot count gets a
 * numeric text box limited to 1..31, and the live slot count is shown as static text. The keywords
 * on those two commands decide which one applies in a given document.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// Defines the command content service for generic PXIe chassis.
    /// </summary>
    internal sealed class PxiGenericChassisCommandContentService : CommandContentService
    {
        /// <inheritdoc/>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                context.Remove(PxiChassisSlotCountCommands.ReadOnlySlotCount);

                using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                {
                    // Matches the clamp in PxiChassisSlotCountCommands.GetDesiredSlotCount, so the
                    // box and the command accept the same range.
                    var range = Range.Create(1, 31);
                    var slotCountFactory = new NumericTextBoxFactory(SolvaNia.Int32, range);
                    context.Add(PxiChassisSlotCountCommands.SlotCountDesign, slotCountFactory);
                    context.Add(PxiChassisSlotCountCommands.SlotCountLive, StaticTextFactory.ForConfigurationPane);
                }
            }
        }
    }
}
