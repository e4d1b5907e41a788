/*
 * Checks two things about a project. First, it gets a user setting from the only initializer
 * factory in its composition catalog, and a setting set later is merged into the kept one. Second,
 * linking a second envoy of the same name raises the project's linked-envoys event. `AddEnvoy`
 * builds each named envoy inside a top-level user transaction, and both tests run through it.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    // A project keeps one setting of each exported project user setting initializer (as 309's probe and breakpoint
    // managers are kept); a setting set in its place takes over the one kept before; linking an envoy to the envoys of
    // its name tells the project's listeners.
    public class ProjectUserSettingsTests
    {
        /// <summary>
        /// A user setting that carries a plain count, so merging can be checked by arithmetic.
        /// </summary>
        public sealed class CountSetting : UserSetting
        {
            public CountSetting(Element element)
                : base(element)
            {
            }

            public int Count { get; set; }

            public override void MergePersistedSettings(IUserSetting persistedSetting)
            {
                // Merging adds the incoming count to this one, so the 1 from the initializer and
                // the 2 that is set give the 3 the first test expects. The cast throws if a
                // setting of another type is passed in.
                Count += ((CountSetting)persistedSetting).Count;
            }
        }

        [ExportProjectUserSettingsManagerInitializerFactory]
        public sealed class CountSettingInitializer : ProjectUserSettingInitializerFactory<CountSetting>
        {
            /// <summary>
            /// The setting made for any envoy belongs to the envoy's project, not to the envoy, and
            /// it always starts at a count of 1.
            /// </summary>
            protected override CountSetting CreateUserSetting(Envoy associatedEnvoy) => new CountSetting(associatedEnvoy.Project) { Count = 1 };
        }

        private static EmbeddedDefinitionReference AddEnvoy(Project project, string name)
        {
            var envoy = new EmbeddedDefinitionReference();
            // Naming the envoy, giving it an embedded test definition and adding it to the project
            // all happen in one top-level user transaction.
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName(name);
                envoy.SetEmbeddedDefinition(TestDefinition.Create(ElementCreateInfo.ForNew));
                project.AddEnvoy(envoy);
            });
            return envoy;
        }

        [Fact]
        public void AProjectKeepsItsInitializedSettingsAndASettingSetInTheirPlaceTakesThemOver()
        {
            // The catalog holds only the composition host and `CountSettingInitializer`, so this
            // factory is the only one the project can draw on.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(CountSettingInitializer)));
            var project = new Project(host, null, null);
            AddEnvoy(project, "Item");

            // A project user setting is looked up by its type's name.
            var initialized = (CountSetting)project.GetUserSetting(nameof(CountSetting));
            Assert.Equal(1, initialized.Count);
            Assert.Same(project, initialized.Element);

            // The new setting has a null element. After it is set, the test expects a count of 3
            // (1 from the initializer plus 2), the project as the element, and still exactly one
            // setting in the manager.
            project.SetUserSetting(new CountSetting(null) { Count = 2 });
            var kept = (CountSetting)project.GetUserSetting(nameof(CountSetting));
            Assert.Equal(3, kept.Count);
            Assert.Same(project, kept.Element);
            Assert.Single(project.ProjectUserSettingsManager.Settings);
        }

        [Fact]
        public void LinkingAnEnvoyToTheEnvoysOfItsNameTellsTheProject()
        {
            // This project has no composition host at all, which linking envoys does not need.
            var project = new Project(null, null, null);
            var reasons = new System.Collections.Generic.List<LinkedEnvoysUpdatedReason>();
            project.LinkedEnvoysUpdated += (sender, e) => reasons.Add(e.Reason);
            var first = AddEnvoy(project, "Item");
            project.AddLinkedEnvoy(first);
            // Linking the first envoy of a name raises no event. Only linking a second envoy of
            // that name raises one.
            Assert.Empty(reasons);

            var second = AddEnvoy(project, "Item");
            project.AddLinkedEnvoy(second);
            project.RemoveLinkedEnvoy(second);
            // One event for the link and one for the removal, in that order.
            Assert.Equal(new[] { LinkedEnvoysUpdatedReason.DebuggingEditorLinkAdded, LinkedEnvoysUpdatedReason.LinkRemoved }, reasons.ToArray());
        }
    }
}
