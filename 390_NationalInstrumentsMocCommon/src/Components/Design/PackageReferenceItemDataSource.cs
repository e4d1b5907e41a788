/*
 * Builds the rows of a package-reference table for a project: one row per referenced add-on, with
 * its name, version, company and whether the project has it enabled or disabled. The constructor
 * sets up four columns and an ascending sort on the add-on column, fills the rows, and then
 * registers the instance as an observer of the project. After that, a change to the project's
 * DisabledPackageReferences property triggers a check of every displayed row and, if any is stale,
 * a merge that updates existing rows and appends rows for references not yet shown.
 * GetProjectStateForAllPackages supplies the merge with a case-insensitive map from package URI to
 * state.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using SortDescription = NationalInstruments.Controls.Tables.Model.SortDescription;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Data source for an <see cref="PackageReferencesDefinition"/>.
    /// </summary>
    internal class PackageReferenceItemDataSource : ContentDataSource, IModelObserver
    {
        /// <summary>
        /// Gets the <see cref="ColumnDescriptor"/> for the name and provides columns.
        /// </summary>
        public static readonly ColumnDescriptor AddonColumnDescriptor = new ColumnDescriptor(
            new DataColumn(XName.Get("AddonColumn", "http://www.vendor.example/GComponent.xsd"),
            LocalizedStrings.PackageReferenceManagementControl_AddonColumnHeader,
            typeof(string), true));

        /// <summary>
        /// Gets the <see cref="ColumnDescriptor"/> for the version column.
        /// </summary>
        public static readonly ColumnDescriptor VersionColumnDescriptor = new ColumnDescriptor(
            new DataColumn(XName.Get("VersionColumn", "http://www.vendor.example/GComponent.xsd"),
            LocalizedStrings.PackageReferenceManagementControl_VersionColumnHeader,
            typeof(string), true));

        /// <summary>
        /// Gets the <see cref="ColumnDescriptor"/> for the company name column.
        /// </summary>
        public static readonly ColumnDescriptor CompanyColumnDescriptor = new ColumnDescriptor(
            new DataColumn(XName.Get("CompanyColumn", "http://www.vendor.example/GComponent.xsd"),
            LocalizedStrings.PackageReferenceManagementControl_CompanyColumnHeader,
            typeof(string), true));

        /// <summary>
        /// Gets the <see cref="ColumnDescriptor"/> for the project state column.
        /// </summary>
        public static readonly ColumnDescriptor ProjectStateColumnDescriptor = new ColumnDescriptor(
            new DataColumn(XName.Get("ProjectStateColumn", "http://www.vendor.example/GComponent.xsd"),
                LocalizedStrings.PackageReferenceManagementControl_ProjectStateColumnHeader,
                typeof(PackageReferenceProjectState), false)
            {
                IsBatchEditable = false
            });

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageReferenceItemDataSource"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public PackageReferenceItemDataSource(Project project)
        {
            // Rows are filled before the instance registers as an observer, so later notifications
            // only ever refresh a populated table.
            Initialize(project);
            project.AddObserver(this);
        }

        /// <inheritdoc/>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem? transactionItem)
        {
            // Any other property change on the project is ignored, including changes to the
            // enabled reference list.
            if (propertyName == "DisabledPackageReferences")
            {
                var project = Project.GetProject(modelElement);

                // The full merge runs only when at least one displayed row disagrees with the
                // project's current disabled list.
                if (IsAnyPackageReferenceProjectStateChanged(project))
                {
                    UpdateEntireDataSource(project);
                }
            }
        }

        /// <inheritdoc/>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem? transactionItem)
        {
        }

        /// <inheritdoc/>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem? transactionItem)
        {
        }

        /// <inheritdoc/>
        public bool ModelDetached(Element modelElement)
        {
            return true;
        }

        #region Initialization
        private void Initialize(Project project)
        {
            // Columns are added first because each new row sets values on these columns.
            InitializeColumns();
            // The sort description is registered before any rows exist, so the Sort call at the
            // end of the merge has an order to apply.
            AddSortDescription(new SortDescription(AddonColumnDescriptor, ListSortDirection.Ascending));
            UpdateEntireDataSource(project);
        }

        private void InitializeColumns()
        {
            AddColumn(AddonColumnDescriptor);
            AddColumn(VersionColumnDescriptor);
            AddColumn(CompanyColumnDescriptor);
            AddColumn(ProjectStateColumnDescriptor);
        }
        #endregion

        #region Update Methods
        private void UpdateEntireDataSource(Project project)
        {
            // Worked example: the project enables A and B and disables C, and the table holds one
            // row for A marked Disabled. The A row is set to Enabled and A is dropped from the
            // map, then rows for B and C are appended and the table is sorted.
            var projectStateForAllPackages = GetProjectStateForAllPackages(project);

            foreach (PackageReferenceItemRowContent rowContent in UnderlyingRows)
            {
                // The lookup uses the map's case-insensitive comparer, so a row path that differs
                // from the project URI only in letter case still matches.
                if (projectStateForAllPackages.TryGetValue(rowContent.PackagePath, out var projectState))
                {
                    // Change the project state in row content to what appears in the project
                    if (projectState != rowContent.ProjectState)
                    {
                        rowContent.SetValue(ProjectStateColumnDescriptor.Column, projectState);
                    }
                    // Removing each matched entry leaves only the references that have no row yet,
                    // and the next loop adds exactly those.
                    projectStateForAllPackages.Remove(rowContent.PackagePath);
                }
            }

            // The rest are those uninstalled packages that need to add to the row contents

            foreach (var projectStatePackage in projectStateForAllPackages)
            {
                AddNewRowContent(project, projectStatePackage.Key, projectStatePackage.Value);
            }

            // Sorting happens only when rows were appended, because changing a row's project state
            // does not affect the add-on column the table sorts by.
            if (projectStateForAllPackages.Any())
            {
                Sort();
            }
        }

        private bool IsPackageInstalled(Project project, string packagePath)
        {
            return project.Host.GetSharedExportedValue<IPackageLocator>().IsPackageInstalled(packagePath);
        }

        private void AddNewRowContent(Project project, string packagePath, PackageReferenceProjectState projectState)
        {
            // A path that cannot be parsed produces no row, and nothing is reported.
            if (AbstractedPackageReference.TryParse(packagePath, out AbstractedPackageReference packageReference))
            {
                AddNewRecord(project, packageReference, projectState);
            }
        }

        private void AddNewRecord(Project project, AbstractedPackageReference abstractedPackageReference,
            PackageReferenceProjectState projectState)
        {
            // Read the NIManifest to get more details
            var nimanifest = project.TryGetNIManifest(abstractedPackageReference);

            var version = abstractedPackageReference.Version.ToString();
            var provides = abstractedPackageReference.Provides;

            // A missing manifest yields an empty maintainer name, which sends the next line to the
            // fallback.
            var maintainerName = nimanifest is not null ? nimanifest.MaintainerName : string.Empty;
            var company = string.IsNullOrEmpty(maintainerName) ? abstractedPackageReference.Company : maintainerName;

            // The row is keyed by the parsed reference's Uri and receives the four column values
            // before it is added to the table.
            PackageReferenceItemRowContent rowContent = new PackageReferenceItemRowContent(abstractedPackageReference.Uri, project);
            rowContent.SetValue(AddonColumnDescriptor.Column, provides);
            rowContent.SetValue(VersionColumnDescriptor.Column, version);
            rowContent.SetValue(CompanyColumnDescriptor.Column, company);
            rowContent.SetValue(ProjectStateColumnDescriptor.Column, projectState);

            Add(rowContent);
        }

        /// <summary>
        /// Returns whether the project has been changed and the disabled project settings need to be compared to current displayed data in the management table.
        /// </summary>
        private bool IsAnyPackageReferenceProjectStateChanged(Project project)
        {
            // The disabled list is read once and shared by every row check.
            var disabledPackageReferenceUris = project.GetDisabledPackageReferenceUris();
            foreach (PackageReferenceItemRowContent rowContent in UnderlyingRows)
            {
                if (!PackageReferenceManagementControlHelper.IsRowContentProjectStateUpToDate(
                    rowContent, disabledPackageReferenceUris))
                {
                    // The scan stops at the first stale row; an empty table returns false without
                    // checking anything.
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Helper methods
        private Dictionary<string, PackageReferenceProjectState> GetProjectStateForAllPackages(Project project)
        {
            // Keys compare case-insensitively under the current culture, so two URIs that differ
            // only in letter case count as one package.
            var projectStateForAllPackages = new Dictionary<string, PackageReferenceProjectState>(StringComparer.CurrentCultureIgnoreCase);
            foreach (string packageUriInString in project.GetPackageReferenceUris())
            {
                // Every reference in the enabled list starts out as Enabled.
                projectStateForAllPackages.Add(packageUriInString, PackageReferenceProjectState.Enabled);
            }

            foreach (string packageUriInString in project.GetDisabledPackageReferenceUris())
            {
                // A URI found in both lists stays Enabled, and the conflict is only logged.
                if (!projectStateForAllPackages.ContainsKey(packageUriInString))
                {
                    projectStateForAllPackages.Add(packageUriInString, PackageReferenceProjectState.Disabled);
                }
                else
                {
                    // This should not happen...
                    Log.ReportErrorInternal($"Package {packageUriInString} has already existed in addon management table as an enabled package.");
                }
            }

            return projectStateForAllPackages;
        }
        #endregion
    }
}
