using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Represents a type that defines all the attributes of the
    /// Package Reference Item associated with the package located at
    /// <see cref="PackagePath"/>.
    /// </summary>
    internal class PackageReferenceItemRowContent : RowContent
    {
        #region Fields

        /// <summary>
        /// Represents the cell values keyed by column.
        /// </summary>
        private readonly Dictionary<IDataColumn, object> _values;

        /// <summary>
        /// Reference to the project this package is referenced by.
        /// </summary>
        private Project _project;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the path to the package this reference corresponds to.
        /// </summary>
        public string PackagePath { get; }

        /// <summary>
        /// Gets the state of the package reference.
        /// </summary>
        public PackageReferenceProjectState ProjectState
            => (PackageReferenceProjectState)GetValue(PackageReferenceItemDataSource.ProjectStateColumnDescriptor.Column);

        #endregion Properties

        #region Constructors

        /// <summary>
        /// A row's cells stay unset until first assigned; that first assignment is never
        /// transacted, so initial population does not touch the project.
        /// </summary>
        public PackageReferenceItemRowContent(string packagePath, Project project)
        {
            PackagePath = packagePath;
            _project = project;
            _values = new Dictionary<IDataColumn, object>();
        }

        #endregion Constructors

        #region RowContent Members

        /// <inheritdoc />
        public override IReadOnlyDictionary<IDataColumn, object> Values => _values;

        /// <inheritdoc />
        public override bool IsSet(IDataColumn column) => _values.ContainsKey(column);

        /// <inheritdoc />
        public override bool IsEditable(IDataColumn column) => IsProjectStateColumn(column);

        /// <inheritdoc/>
        public override bool SetValue(IDataColumn column, object newValue)
        {
            // A cell already holding a value counts as a user edit; only the project state column
            // accepts such edits, every other column keeps its first value.
            if (_values.TryGetValue(column, out object currentValue))
            {
                if (!IsProjectStateColumn(column))
                {
                    return false;
                }

                // Setting the same value again is a no-op and returns false, so no transaction or
                // conflict check runs.
                if (!currentValue.Equals(newValue))
                {
                    // we'll mark the cell's value modified once the state of the package reference has been transacted successfully
                    if (NeedTransactChanges((PackageReferenceProjectState)newValue))
                    {
                        // The cell is updated only after the async transaction finishes, so until
                        // then GetValue still returns the old state; the call is not awaited and
                        // any exception stays inside the task.
                        AsyncHelpers.IgnoreAwait(OnProjectStateCellValueChangedAsync(column, newValue));
                    }
                    else
                    {
                        // The project already holds the requested state, so only the cell is
                        // brought in line, without a transaction.
                        _values[column] = newValue;
                    }
                    // True is returned even when the change is still pending or is later rejected
                    // by the name conflict check.
                    return true;
                }
            }
            else
            {
                _values[column] = newValue;
                return true;
            }
            return false;
        }

        /// <inheritdoc />
        public override object GetValue(IDataColumn column)
        {
            _values.TryGetValue(column, out object value);
            return value;
        }

        #endregion RowContent Members

        #region Row Content Behavior

        /// <summary>
        /// Handles cell value modifications.
        /// Transacts the modifications and then modifies the underlying data source.
        /// </summary>
        /// <param name="column">Package Reference's state column.</param>
        /// <param name="newValue">New value of the cell.</param>
        private async Task OnProjectStateCellValueChangedAsync(IDataColumn column, object newValue)
        {
            if ((PackageReferenceProjectState)newValue == PackageReferenceProjectState.Enabled)
            {
                // Enabling is refused while any component name in the package clashes with one
                // already in the project; the cell then keeps its old value.
                var conflictedNames = _project.GetNameConflictComponentsFromPackage(PackagePath);
                if (conflictedNames.Any())
                {
                    string errorMessage = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PackageReferenceComponentNameConflictDialog_Message, string.Join(",", conflictedNames));
                    // The message box must be shown on the UI thread, since this continuation may
                    // run elsewhere.
                    await _project.Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync("Show error when failed to enable an add-on", () =>
                    {
                        NIMessageBox.Show(errorMessage, LocalizedStrings.PackageReferenceComponentNameConflictDialog_Title);
                    });
                    return;
                }
                else
                {
                    await _project.TransactAndDiscardEnablePackageReferenceFromProjectAsync(PackagePath);
                }
            }
            else
            {
                await _project.TransactAndDiscardDisablePackageReferenceFromProjectAsync(PackagePath);
            }

            // Reached only after a successful enable or disable, keeping the cell in step with the
            // project.
            _values[column] = newValue;
        }

        /// <summary>
        /// Verifies if the package reference requires to be transacted.
        /// </summary>
        /// <param name="newState">The desired new state for the package reference.</param>
        /// <returns>True if the package reference requires to be transacted and false otherwise.</returns>
        private bool NeedTransactChanges(PackageReferenceProjectState newState)
        {
            // A package counts as disabled when its path is in the project's disabled list,
            // compared case-insensitively under the current culture; any other path counts as
            // enabled.
            if (_project.GetDisabledPackageReferenceUris().Contains(PackagePath, StringComparer.CurrentCultureIgnoreCase))
            {
                // A transaction is needed only when the new state differs from the project's
                // current state.
                return newState == PackageReferenceProjectState.Enabled;
            }
            else
            {
                return newState == PackageReferenceProjectState.Disabled;
            }
        }

        /// <summary>
        /// Verifies if the column is the package reference state column.
        /// </summary>
        private bool IsProjectStateColumn(IDataColumn column) => column == PackageReferenceItemDataSource.ProjectStateColumnDescriptor.Column;

        #endregion
    }
}
