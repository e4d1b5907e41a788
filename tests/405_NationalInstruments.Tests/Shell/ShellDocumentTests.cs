/*
 * Checks DocumentManager and ToastNotificationManager using projects created without a host or
 * storage. AddEnvoy adds a named EmbeddedDefinitionReference inside a top-level user transaction,
 * and the tests then bind, close and save documents through the manager while reading back
 * OpenDocuments and PropertyChanged. The toast test adds, closes and removes notifications and
 * checks that Toasts and Popups stay in step.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>
    /// The shell's bookkeeping: one document per envoy in the document manager, documents closed with their project,
    /// and toast notifications shown in popups until they are removed.
    /// </summary>
    public class ShellDocumentTests
    {
        private static Envoy AddEnvoy(Project project, string name)
        {
            var envoy = new EmbeddedDefinitionReference();
            // The name is set and the envoy is added within one transaction, so the change is
            // recorded like a user edit.
            project.TransactionManager.TransactTopLevel("Add " + name, TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName(name);
                project.AddEnvoy(envoy);
            });
            return envoy;
        }

        [Fact]
        public void AnEnvoyIsBoundToOneDocumentUntilItIsClosed()
        {
            var project = new Project(null, null, null);
            var manager = new DocumentManager { ActiveProject = project };
            var first = AddEnvoy(project, "First.gvi");
            var second = AddEnvoy(project, "Second.gvi");

            // Binding the same envoy twice gives the same document, another envoy gets its own,
            // and a null envoy gives null.
            var document = manager.BindDocument(first);
            Assert.Same(document, manager.BindDocument(first));
            Assert.NotSame(document, manager.BindDocument(second));
            // The title comes from the envoy's name.
            Assert.Equal("First.gvi", document.Title);
            Assert.Same(manager, document.DocumentManager);
            Assert.Null(manager.BindDocument(null));

            // Closing removes the document from OpenDocuments, and binding the envoy again
            // afterwards makes a new document instead of reusing the closed one.
            manager.CloseDocument(document);
            Assert.Equal(new[] { second }, manager.OpenDocuments.Select(d => d.Envoy));
            Assert.NotSame(document, manager.BindDocument(first));
        }

        [Fact]
        public void ChangingTheActiveProjectClosesTheDocumentsOfTheProjectLeft()
        {
            var oldProject = new Project(null, null, null);
            var newProject = new Project(null, null, null);
            var manager = new DocumentManager { ActiveProject = oldProject };
            manager.BindDocument(AddEnvoy(oldProject, "Old.gvi"));
            // This envoy belongs to newProject even though it is bound while oldProject is active.
            var kept = manager.BindDocument(AddEnvoy(newProject, "New.gvi"));
            var changes = new List<string>();
            // Subscribed after setup, so the ActiveProject assignment in the initializer is not
            // counted.
            manager.PropertyChanged += (sender, e) => changes.Add(e.PropertyName);

            manager.ActiveProject = newProject;
            // The repeated assignment of the same project is expected to raise no second
            // ActiveProject change.
            manager.ActiveProject = newProject;

            // Only the document of the project left is closed.
            Assert.Equal(new[] { kept }, manager.OpenDocuments);
            Assert.Equal(1, changes.Count(name => name == "ActiveProject"));
        }

        [Fact]
        public void SavingWithoutAnActiveProjectReportsNothingSaved()
        {
            // saved starts as null, so the assertion proves the callback ran and reported no
            // success.
            bool? saved = null;
            new DocumentManager().SaveProject((done, error) => saved = done && error == null);
            Assert.False(saved);

            // A project with no storage to be written to is not saved; its error is told.
            System.Exception failure = null;
            // This project has neither a storage manager nor a path.
            var manager = new DocumentManager { ActiveProject = new Project(null, null, null) };
            manager.SaveProject((done, error) => { saved = done; failure = error; });
            Assert.False(saved);
            Assert.NotNull(failure);
        }

        [Fact]
        public void ToastsShowInPopupsUntilRemovedOrClosed()
        {
            var manager = new ToastNotificationManager();
            var saved = new ToastNotification("Saved", "The project was saved.", StatusType.Success);
            var failed = new ToastNotification("Failed", "The build failed.", StatusType.Error);

            // The duplicate saved is dropped: each toast appears once, in the order added, with
            // one popup per toast.
            manager.AddToasts(new[] { saved, failed, saved });
            Assert.Equal(new[] { saved, failed }, manager.Toasts);
            Assert.Equal(new[] { saved, failed }, manager.Popups.Select(p => p.Toast));

            var failedPopup = manager.Popups.Last();
            // Closing a popup shuts it and also removes its toast from Toasts.
            failedPopup.Close();
            Assert.False(failedPopup.IsOpen);
            Assert.Equal(new[] { saved }, manager.Toasts);

            var savedPopup = manager.Popups.Single();
            // Removing a toast closes its popup and drops it from Popups.
            manager.RemoveToasts(new[] { saved });
            Assert.False(savedPopup.IsOpen);
            Assert.Empty(manager.Popups);
        }
    }
}
