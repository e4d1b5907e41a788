/*
 * Builds a project whose composition host gets only the composition host type and the theme
 * editor's index update service factory, adds envoys in top-level transactions, and asks the
 * project for envoys of kind and key ThemeEnvoy. The tests show that the project settings envoy
 * alone gets an index update service, that theme envoys are indexed through it, nested ones
 * included, and that without that envoy nothing is found. An entry added by hand is listed once
 * and leaves with its envoy.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Restricted.ThemeEditor.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The project's envoy index as the theme editor keeps it: its index update service binds to the project's settings
    // envoy, indexes the project's theme envoys, and the project finds them by kind and key.
    public class EnvoyIndexTests
    {
        /// <summary>
        /// Model definition type that marks an envoy as a theme; envoys of other types are indexed
        /// only when added by hand.
        /// </summary>
        private const string ThemeDefinitionType = "NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition";

        private static Project CreateProject()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ThemeEditorEnvoyIndexUpdateServiceFactory)));
            return new Project(host, null, null);
        }

        private static EmbeddedDefinitionReference AddEnvoy(Project project, Element parent, string name, string modelDefinitionType)
        {
            // The model definition type is set before the transaction; the name and the parent are
            // set inside it.
            var envoy = new EmbeddedDefinitionReference { ModelDefinitionType = (BindingKeyword)modelDefinitionType };
            project.TransactionManager.TransactTopLevel("Add " + name, TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName(name);
                // An envoy parent takes the new envoy as a child, which is how the folder nests a
                // theme; any other parent is cast to EnvoyManager, as the project is here.
                if (parent is Envoy owner)
                {
                    owner.AddEnvoy(envoy);
                }
                else
                {
                    ((EnvoyManager)parent).AddEnvoy(envoy);
                }
            });
            return envoy;
        }

        /// <summary>
        /// Blocks on the asynchronous lookup, so each assertion sees the index as it stands after
        /// the last transaction.
        /// </summary>
        private static Envoy[] Themes(Project project) =>
            project.GetEnvoysWithKindAndKeyAsync("ThemeEnvoy", "ThemeEnvoy").Result.ToArray();

        [Fact]
        public void TheProjectFindsItsThemeEnvoysThroughTheIndexOfItsSettingsEnvoy()
        {
            var project = CreateProject();
            // The ProjectSettings envoy is the one the index binds to.
            var settings = AddEnvoy(project, project, "ZProjectSettings", "ProjectSettings");
            var folder = AddEnvoy(project, project, "Folder", "Folder");
            // Placed inside the folder to show that nested themes are indexed too.
            var theme = AddEnvoy(project, folder, "Dark.theme", ThemeDefinitionType);
            AddEnvoy(project, project, "Main.gvi", "VirtualInstrument");

            Assert.Equal(new Envoy[] { theme }, Themes(project));
            Assert.Empty(project.GetEnvoysWithKindAndKeyAsync("ThemeEnvoy", "Other").Result);
            // Only the settings envoy answers with an update service; the folder and the theme
            // answer with none.
            Assert.Single(settings.QueryService<EnvoyIndexUpdateService>());
            Assert.Empty(folder.QueryService<EnvoyIndexUpdateService>());
            Assert.Empty(theme.QueryService<EnvoyIndexUpdateService>());
        }

        [Fact]
        public void AProjectWithoutASettingsEnvoyHasNoIndex()
        {
            var project = CreateProject();
            // The theme is added, but with no settings envoy there is no index to hold it.
            AddEnvoy(project, project, "Dark.theme", ThemeDefinitionType);

            Assert.Empty(Themes(project));
        }

        [Fact]
        public void AnEntryAddedByHandStandsOnceUntilTheEnvoyLeavesTheProject()
        {
            var project = CreateProject();
            AddEnvoy(project, project, "ZProjectSettings", "ProjectSettings");
            var theme = AddEnvoy(project, project, "Dark.theme", ThemeDefinitionType);
            var other = AddEnvoy(project, project, "Light.theme", "Unknown");
            // The theme offers no service through QueryService, yet this helper reaches the
            // service the settings envoy holds.
            var service = theme.GetEnvoyIndexUpdateService<ThemeEditorEnvoyIndexUpdateService>();
            Assert.Equal(new Envoy[] { theme }, Themes(project));

            service.AddEnvoyIndex(other);
            // The second add leaves the Unknown-typed envoy listed once, after the theme.
            service.AddEnvoyIndex(other);
            Assert.Equal(new Envoy[] { theme, other }, Themes(project));

            // Removing the envoy in a transaction also takes out its hand-added entry.
            project.TransactionManager.TransactTopLevel("Remove", TransactionPurpose.User, () => project.RemoveEnvoy(other));
            Assert.Equal(new Envoy[] { theme }, Themes(project));
        }
    }
}
