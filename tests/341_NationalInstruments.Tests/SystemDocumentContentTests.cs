using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// The system diagram's document content rule (run by its definition's composited master rule): hardware placed on the
    /// system model gets its node on the root diagram, and removing the hardware takes the node off again.
    /// </summary>
    public class SystemDocumentContentTests
    {
        [Fact]
        public void PlacingATargetOnTheSystemModelGivesItsNodeOnTheRootDiagramAndRemovingItTakesItOff()
        {
            var host = SystemDiagramPersistenceTests.NewHost();
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SourceFile.Create(host, definition, SystemDiagramPersistenceTests.AddSystemDesignEnvoy(host));
            var facade = definition.SystemModelFacade;
            var env = NationalInstruments.SourceModel.Envoys.Envoy.GetEnvoy(definition.RootDiagram);
            System.IO.File.WriteAllText("/tmp/h341b_dbg.txt", (env == null ? "noenvoy" : env.GetType().FullName + " " + env.Name + " [" + env.ModelDefinitionType + "] " + SystemDesignDefinition.ModelDefinitionTypeKeyword) + " | " + string.Join(",", env.QueryService<IDiagramAutoLayoutFacade>().Select(f => f.GetType().FullName)) + " | loadable: " + SystemDiagramPersistenceTests.LoadableTypes(typeof(SystemDesignDefinition).Assembly).Any(t => t.Name == "DesignSystemDiagramAutoLayoutFacadeFactory"));
            IProcess target;
            using (var transaction = facade.TransactionManager.BeginTransaction("Place", TransactionPurpose.User))
            {
                target = facade.Instantiate(TestTargetCatalogItem.Name);
                try { transaction.Commit(); } catch (System.Exception e) { System.IO.File.WriteAllText("/tmp/h341b_err.txt", e.ToString()); throw; }
            }

            var node = definition.RootDiagram.Components.OfType<ISystemDocumentContent>().Single();
            Assert.Same(target, node.SystemModelContent);
            Assert.True(definition.TryGetSystemDocumentContent(target, out var mapped));
            Assert.Contains(node, mapped);

            using (var transaction = facade.TransactionManager.BeginTransaction("Remove", TransactionPurpose.User))
            {
                facade.RemoveContent(target);
                transaction.Commit();
            }

            Assert.Empty(definition.RootDiagram.Components.OfType<ISystemDocumentContent>());
        }
    }
}
