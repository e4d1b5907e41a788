using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// The system diagram's master rule runs the exported filtered rules bound to its definition, here the arrow anchoring
    /// rule: an arrow whose head is anchored to a device and that is dragged alone (its position moves, its size doesn't)
    /// lets go of the device.
    /// </summary>
    public class SystemHardwareArrowTests
    {
        [Fact]
        public void AnArrowDraggedAloneLetsGoOfTheDeviceItIsAnchoredTo()
        {
            var host = SystemDiagramPersistenceTests.NewHost();
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SystemDiagramPersistenceTests.CreateSystemDesignFile(host, definition);
            var facade = definition.SystemModelFacade;
            ISystemModelContent device, arrowContent;
            SystemHardwareArrow arrow;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                device = facade.Instantiate(TestDeviceCatalogItem.Name, facade.Instantiate(TestTargetCatalogItem.Name));
                arrowContent = facade.Instantiate(SystemHardwareArrowCatalogItem.Name);
                arrow = SystemHardwareArrow.CreateSystemHardwareArrow(arrowContent);
                ((ISystemDocumentContentContainer)definition.RootDiagram).AddSystemDocumentContent(arrow);
                transaction.Commit();
            }
            using (var transaction = facade.TransactionManager.BeginTransaction("Anchor", TransactionPurpose.User))
            {
                facade.SetValue(arrowContent, DecorationSymbols.HeadAttachedTo, device);
                transaction.Commit();
            }
            Assert.Same(device, arrowContent.GetValue(DecorationSymbols.HeadAttachedTo));

            using (var transaction = facade.TransactionManager.BeginTransaction("Move", TransactionPurpose.User))
            {
                arrow.Left += 30;
                transaction.Commit();
            }

            Assert.Null(arrowContent.GetValue(DecorationSymbols.HeadAttachedTo));
        }
    }
}
