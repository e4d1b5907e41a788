/*
 * Two projects on one host feed a single image register. One project is left dirty and the other
 * is marked saved. An image is registered inside the dirty project's open transaction, while the
 * saved project runs a whole top-level transaction of its own inside it. Only the dirty project's
 * image must remain in the non-persisted list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// The shared image register of two projects: an image registered while each project's transaction is open is settled
    /// by the dirty state of its own project when that project's transaction ends, not by the other project's.
    /// </summary>
    public class ImageUsageRegisterMendTests
    {
        [Fact]
        public void AnImageRegisteredInOneProjectsTransactionIsSettledByThatProjectNotByAnotherThatEndsFirst()
        {
            var host = SystemDiagramPersistenceTests.NewHost();
            // Both projects share the host, and their paths differ only by file name.
            var saved = new Project(host, new FileStorageManager(), System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Saved.lvproject"));
            var edited = new Project(host, new FileStorageManager(), System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Edited.lvproject"));
            // Adding an envoy in a top-level transaction makes this project dirty, as the
            // assertion below checks.
            edited.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                var envoy = new SourceFileReference { ModelDefinitionType = SystemDesignDefinition.ModelDefinitionTypeKeyword };
                envoy.Name = new QualifiedName("System.gsd");
                edited.AddEnvoy(envoy);
            });
            // Marking the other project saved leaves it clean, so the two projects end in opposite
            // states.
            saved.TransactionManager.MarkSaved();
            Assert.True(edited.TransactionManager.IsDirty);

            var registerType = typeof(SystemDesignDefinition).Assembly.GetType("NationalInstruments.SystemDiagram.SourceModel.ImageUsageRegister", true);
            // Passing true lets Activator use a non-public constructor.
            var register = Activator.CreateInstance(registerType, true);
            Action<Project, string> registerImage = (project, path) =>
                registerType.GetMethod("RegisterImagePath").Invoke(register, new object[] { project, path });

            // This transaction stays open while the saved project's transaction starts and ends
            // inside it, so the saved project's transaction ends first.
            using (var transaction = edited.TransactionManager.BeginTransaction("Set image", TransactionPurpose.User))
            {
                registerImage(edited, "Edited.png");
                saved.TransactionManager.TransactTopLevel("Set image", TransactionPurpose.User, () => registerImage(saved, "Saved.png"));
                transaction.Commit();
            }

            var nonPersisted = (IEnumerable<string>)registerType.GetProperty("NonPersistedImagePaths").GetValue(register);
            // Saved.png is settled by its clean project and drops out; Edited.png is settled by
            // its dirty project and stays.
            Assert.Equal(new[] { "Edited.png" }, nonPersisted.ToArray());
        }
    }
}
