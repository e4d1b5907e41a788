using System.Threading.Tasks;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Path = NationalInstruments.Controls.Tables.Model.PathData;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Base class for row content of External Library entry points. External libraries can have different kinds of
    /// entry points depending on their type.
    /// </summary>
    public abstract class ExternalLibraryEntryPointRowContent : ExternalLibraryTableRowContent
    {
        /// <summary>
        /// Model element
        /// </summary>
        public ExternalLibraryEntryPoint EntryPoint => (ExternalLibraryEntryPoint)Model;

        /// <summary>
        /// Row contents of the parameters of the entry point.
        /// </summary>
        public IList<ExternalLibraryParameterRowContent> ParameterRowContents { get; set; }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only a change to UserFacingName touches this row; other property changes leave the
            // name cell and path untouched.
            if (propertyName.Equals(nameof(EntryPoint.UserFacingName)))
            {
                SetAndNotifyRowValueChanged(ExternalLibraryDataSource.NameTreeColumnDescriptor.Column, EntryPoint.UserFacingName);
                // The path object keeps its index segment and takes only the new display name, so
                // the parameter paths built on it keep pointing at this row.
                Path.DisplayName = EntryPoint.UserFacingName;
            }
        }

        /// <inheritdoc />
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Only components added directly under this entry point count; index-based paths
            // shift, so this row's path and every parameter path under it are rebuilt.
            if (ReferenceEquals(owner, EntryPoint))
            {
                // no need to collect event when we set the path here, since there is no need to keep a transaction item
                // for an event that only recomputes a path
                SetPathAndNotifyRowValueChanged();
            }
        }

        /// <inheritdoc />
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Only parameter removals are handled here; other removed components leave the row set
            // as it is.
            if (ReferenceEquals(owner, EntryPoint) && oldComponent is ExternalLibraryParameter)
            {
                // we use DeleteRowContent to update both the list of parameters and the  grid
                ParameterRowContents.FirstOrDefault(item => item.Parameter == oldComponent)?.DeleteRowContent();
            }
        }

        /// <inheritdoc />
        public override bool ModelDetached(Element modelElement)
        {
            return true;
        }

        /// <summary>
        /// Constructor used by subclasses to initialize the row content for External header entry points.
        /// </summary>
        /// <param name="dataSource">DataSource</param>
        /// <param name="entryPoint">Entry point model element</param>
        protected ExternalLibraryEntryPointRowContent(ExternalLibraryDataSource dataSource, ExternalLibraryEntryPoint entryPoint) : base(dataSource, entryPoint)
        {
            ParameterRowContents = new List<ExternalLibraryParameterRowContent>();
            // ParameterRowContents must exist before ComputePath and before any parameter row is
            // built, because parameter rows read this row's Path in their own constructors.
            Path = ComputePath();
        }

        /// <inheritdoc />
        protected override void UpdateModelOnCellValueSet(IDataColumn column, object newValue)
        {
            if (ExternalLibraryDataSource.NameTreeColumnDescriptor.Column == column)
            {
                var newName = (string)newValue;
                // A different name goes through the confirmed rename and refactor path; the model
                // is not written here.
                if (EntryPoint.UserFacingName != newName)
                {
                    var editSite = DocumentEditSite.GetEditSite(DesignerEditControl.GetActiveDesigner(EntryPoint.Host)?.EditControl);
                    // The edit is fire-and-forget: the cell keeps its old value until the model
                    // reports the new UserFacingName back through ModelPropertyChanged.
                    RenameEntryPointAndRefactorAsync(newName, editSite).IgnoreAwait();
                }
                else
                {
                    // The same name only refreshes the cached cell value, with no transaction and
                    // no notification.
                    _values[column] = newName;
                }
            }
        }

        /// <summary>
        /// Renames and refactors an entry point. We use a work around in order to reuse PE infrastructure.
        /// </summary>
        /// <param name="newUserFacingName">The new user facing name for the entry point.</param>
        /// <param name="editSite">The DocumentEditSite that is currently active.</param>
        internal async Task RenameEntryPointAndRefactorAsync(string newUserFacingName, DocumentEditSite editSite)
        {
            // A null edit site skips the busy state, since using accepts a null resource.
            using (editSite?.SetBusy())
            {
                try
                {
                    // An invalid name stops the rename here, before the user is asked to confirm
                    // and before dependencies are searched.
                    ExternalLibraryEntryPoint.ValidateName(newUserFacingName);
                }
                catch (UserVisibleException ex)
                {
                    NIMessageBox.Show(ex.UserVisibleMessage, LocalizedStrings.NationalInstruments_ExternalCode_SourceModel_InvalidCharactersMessageBoxTitle);
                    return;
                }

                var envoy = EntryPoint.ReferencingEnvoy;
                var host = ((Element)envoy).Host;
                // A declined confirmation leaves the model and every dependent unchanged.
                if (RenameHelpers.AskUserToConfirmRenameOperation(host, newUserFacingName, EntryPoint.UserFacingName))
                {
                    // The dependency update runs on the envoy that references the entry point, so
                    // callers across indirect containers get refactored together with the rename.
                    await new RefactorProgressDialog(envoy.Project).UpdateDependenciesAndRefactorAsync(
                        envoy,
                        FindDependencyFlags.FindCorrespondencesAcrossIndirectContainers,
                        editSite,
                        (dependencies, progress, results) => TransactRenameEntryPointAsync(EntryPoint, newUserFacingName));
                }
            }
        }

        /// <summary>
        /// Model transaction in RenameEntryPoint workaround
        /// </summary>
        /// <param name="entryPoint">The entry point being renamed</param>
        /// <param name="newAliasName">New user facing name</param>
        /// <returns>
        /// A task containing the collection of source files that were locked.
        /// </returns>
        private static Task<IEnumerable<ILockedSourceFile>> TransactRenameEntryPointAsync(
            ExternalLibraryEntryPoint entryPoint, string newAliasName)
        {
            // The rename is a single user transaction, so undo reverts it in one step.
            using (var transaction = ((Element)entryPoint).TransactionManager.BeginTransaction("Set entry point name", TransactionPurpose.User))
            {
                entryPoint.UserFacingName = newAliasName;
                transaction.Commit();
            }

            // No source files are locked by this step, so an empty collection is returned
            // synchronously.
            return Task.FromResult(Enumerable.Empty<ILockedSourceFile>());
        }

        /// <summary>
        /// Sets the row path value
        /// </summary>
        internal void SetPathAndNotifyRowValueChanged()
        {
            Path path = ComputePath();
            // This row's path has to be set before the parameter paths are rebuilt, because each
            // parameter path is built from this row's Path.
            SetAndNotifyRowValueChanged(ExternalLibraryDataSource.MemberPathColumnDescriptor.Column, path);

            // recompute parameter rows paths
            foreach (var parameterRowContent in ParameterRowContents)
            {
                parameterRowContent.SetPathAndNotifyRowValueChanged();
            }
        }

        /// <summary>
        /// Computes row content path
        /// </summary>
        private Path ComputePath()
        {
            // The path segment is the entry point's position among the loaded entry points, for
            // example "2" for the third one; it goes stale when entry points are reordered until
            // the path is recomputed.
            var entryPointIndex = EntryPoint.LibraryDefinition.LoadedEntryPoints.IndexOf(EntryPoint);
            return new Path(Convert.ToString(entryPointIndex, CultureInfo.InvariantCulture))
            {
                DisplayName = EntryPoint.UserFacingName
            };
        }
    }
}
