using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Hosting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// The manager control for package reference library
    /// </summary>
    public partial class PackageReferenceManagementControl : ContentControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PackageReferenceManagementControl"/> class.
        /// </summary>
        /// <param name="project">The current project.</param>
        public PackageReferenceManagementControl(Project project)
        {
            // InitializeComponent must run before the named table field is used on the next lines.
            InitializeComponent();
            var sourceTableViewModel = new PackageReferencesSourceTableViewModel(new PackageReferenceItemDataSource(project));
            // The table gets its own view model, and the control's DataContext is the management
            // view model that wraps it.
            this._sctAddonEditor.DataContext = sourceTableViewModel;

            var viewModel = new PackageReferenceManagementControlViewModel(sourceTableViewModel);
            viewModel.BindToView(this);
            // The factory reads this DataContext back as its view model, so it must stay of this
            // type.
            this.DataContext = viewModel;
        }
    }

    /// <summary>
    /// Helper utilities for <see cref="PackageReferenceManagementControl"/>.
    /// </summary>
    internal static class PackageReferenceManagementControlHelper
    {
        /// <summary>
        /// Checks if the project property of the provided source table row is consistent.
        /// </summary>
        /// <param name="rowContent">The source table row content.</param>
        /// <param name="disabledPackagePath">The disabled package path to check against.</param>
        /// <returns>the project property indicated whether the package is consistent with installed package state</returns>
        internal static bool IsRowContentProjectStateUpToDate(this PackageReferenceItemRowContent rowContent, ISet<string> disabledPackagePath)
        {
            // The path match ignores case. A row is up to date when a listed path is Disabled, or
            // when an unlisted path is Enabled.
            if (disabledPackagePath.Contains(rowContent.PackagePath, StringComparer.CurrentCultureIgnoreCase))
            {
                return rowContent.ProjectState == PackageReferenceProjectState.Disabled;
            }
            else
            {
                return rowContent.ProjectState == PackageReferenceProjectState.Enabled;
            }
        }
    }
}
