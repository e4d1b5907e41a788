/*
 * Registers the services that slot process kinds need, all through the helper passed to Build.
 * Plain slots and accessory slots each get their own hardware content service. Chassis and
 * accessory slots each get a table content service bound to their own kind. Plain slots also get
 * an icon service.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    ///     This builder registers the hardware, SCT and icon services for slots.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(@"http://www.ni.com/SystemDesigner/SystemModel")]
    internal sealed class SlotServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<ISystemHardwareContentService, SlotKind>(
                new SystemHardwareSlotContentService());

            // Accessory slots get a live variant, not the plain slot hardware service registered
            // just above.
            helper.RegisterService<ISystemHardwareContentService, AccessorySlotKind>(
                new SystemHardwareAccessorySlotLiveContentService());

            // Each SlotSctContentService gets its own kind's KindInfo. It creates a row for a slot
            // only when the slot has no subprocess that a slot row can adopt.
            helper.RegisterService<ISystemDocumentSctContentService, ChassisSlotKind>(
                new SlotSctContentService(helper.GetKind<ChassisSlotKind>()));

            helper.RegisterService<ISystemDocumentSctContentService, AccessorySlotKind>(
                new SlotSctContentService(helper.GetKind<AccessorySlotKind>()));

            // The resource URI is resolved against the assembly that holds SlotServiceBuilder, so
            // the icon file must live in that assembly.
            Uri smallImageUri = ResourceHelpers.MakeResourceUri(
                typeof(SlotServiceBuilder),
                $@"SystemDiagram/Design/Images/Sct/SlotSctIcon_16x16.xml");

            helper.RegisterService<SystemDiagramIconService, SlotKind>(new SystemDiagramIconService(smallImageUri));
        }
    }
}
