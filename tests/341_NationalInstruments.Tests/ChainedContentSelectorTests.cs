using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// A system design command whose content selector picks the content from the selection, followed by a selector that
    /// transforms that content: the command acts on what the first selector picked, transformed, not on the first
    /// selected item.
    /// </summary>
    public class ChainedContentSelectorTests
    {
        [Fact]
        public void AContentTransformActsOnTheContentTheEarlierSelectorPicked()
        {
            var host = SystemDiagramPersistenceTests.NewHost();
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SystemDiagramPersistenceTests.CreateSystemDesignFile(host, definition);
            var facade = definition.SystemModelFacade;
            IProcess device;
            using (var transaction = facade.TransactionManager.BeginTransaction("Place", TransactionPurpose.User))
            {
                device = facade.Instantiate(TestDeviceCatalogItem.Name, facade.Instantiate(TestTargetCatalogItem.Name));
                transaction.Commit();
            }
            ISystemModelContent actedOn = null;
            var command = new ContentActionCommandBuilder()
                .WithUniqueId("Tests", "Act")
                .WithContentSelector((IEnumerable<IViewModel> _) => device)
                .WithContentSelector((ISystemModelContent content) => content)
                .WithCommandAction((content, _, __) => actedOn = content)
                .ToCommand();

            ((ShellSelectionRelayCommand)command).Execute(null, Enumerable.Empty<IViewModel>(), host, null);

            Assert.Same(device, actedOn);
        }
    }
}
