/*
 * Maintains a sorted four-column table of a project's package references, showing add-on name,
 * version, company and enabled or disabled state, and keeps it in step with the project. The
 * constructor adds the columns, registers an ascending sort on the add-on column, fills the rows,
 * and only then observes the project. When the project's disabled-reference list changes, each row
 * is checked against that list. If any row is stale, the whole table is reconciled: existing rows
 * get their state updated in place, references without a row get new rows, and the table is
 * re-sorted once. This reconciliation never removes a row.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Project = NationalInstruments.SourceModel.Envoys.Project;

namespace NationalInstruments.ComponentEditor.Design
{
    internal class PackageReferenceItemDataSource : ContentDataSource, IModelObserver
    {
        public static readonly ColumnDescriptor AddonColumnDescriptor =
            new ColumnDescriptor(new DataColumn(XName.Get("AddonColumn", "http://www.ni.com/GComponent.xsd"),
                LocalizedStrings.PackageReferenceManagementControl_AddonColumnHeader, typeof(string), true));


        public static readonly ColumnDescriptor VersionColumnDescriptor =
            new ColumnDescriptor(new DataColumn(XName.Get("VersionColumn", "http://www.ni.com/GComponent.xsd"),
                LocalizedStrings.PackageReferenceManagementControl_VersionColumnHeader, typeof(string), true));

        public static readonly ColumnDescriptor CompanyColumnDescriptor =
            new ColumnDescriptor(new DataColumn(XName.Get("CompanyColumn", "http://www.ni.com/GComponent.xsd"),
                LocalizedStrings.PackageReferenceManagementControl_CompanyColumnHeader, typeof(string), true));

        /// <summary>
        /// Unlike the three text columns, this column holds a PackageReferenceProjectState value
        /// and passes false as the final constructor argument.
        /// </summary>
        public static readonly ColumnDescriptor ProjectStateColumnDescriptor =
            new ColumnDescriptor(new DataColumn(XName.Get("ProjectStateColumn", "http://www.ni.com/GComponent.xsd"),
                LocalizedStrings.PackageReferenceManagementControl_ProjectStateColumnHeader, typeof(PackageReferenceProjectState),
                false));

        public PackageReferenceItemDataSource(Project project)
        {
            // Populating before AddObserver means the table is complete before any change
            // notification can reach ModelPropertyChanged.
            Initialize(project);
            
            project.AddObserver(this);
        }

        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only changes to the disabled-reference list trigger work. The full reconciliation is
            // skipped when every existing row already matches that list.
            if (propertyName == "DisabledPackageReferences")
            {
                var project = Project.GetProject(modelElement);
                if (IsAnyPackageReferenceProjectStateChanged(project))
                    UpdateEntireDataSource(project);
            }
        }

        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // no-op
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // no-op
        }

        public bool ModelDetached(Element modelElement)
        {
            return true;
        }

        private void Initialize(Project project)
        {
            InitializeColumns();
            // Sort in UpdateEntireDataSource relies on this single sort description registered
            // here.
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

        private void UpdateEntireDataSource(Project project)
        {
            // The dictionary works as a to-do list: each reference that already has a row is
            // removed once matched, so whatever remains needs a new row. Keys compare
            // case-insensitively, so a row path "A/B" matches a reference "a/b".
            var unvisitedPackageReferenceUris = GetProjectStateForAllPackages(project);

            foreach (var rowContent in UnderlyingRows)
            {
                var packagePath = ((PackageReferenceItemRowContent)rowContent).PackagePath;

                if (unvisitedPackageReferenceUris.TryGetValue(packagePath, out var projectState))
                {
                    // The state is written only when it differs. Rows whose path is no longer in
                    // the dictionary are left as they are.
                    if (projectState != ((PackageReferenceItemRowContent)rowContent).ProjectState)
                    {
                        rowContent.SetValue(ProjectStateColumnDescriptor.Column, projectState);
                    }

                    unvisitedPackageReferenceUris.Remove(packagePath);
                }
            }

            // Example: the project has X enabled and Y disabled, and the table has a row only for
            // X. X's row is checked and X is removed from the dictionary, leaving Y→Disabled. One
            // row is added for Y and the table is sorted once.
            foreach (var unvisitedPackage in unvisitedPackageReferenceUris)
            {
                AddNewRowContent(project, unvisitedPackage.Key, unvisitedPackage.Value);
            }

            // Do not sort again if no row is added
            if (unvisitedPackageReferenceUris.Any())
                Sort();
        }

        private bool IsPackageInstalled(Project project, string packagePath)
        {
            return project.Host.GetSharedExportedValue<IPackageLocator>().IsPackageInstalled(packagePath);
        }

        private void AddNewRowContent(Project project, string packagePath, PackageReferenceProjectState projectState)
        {
            // A path that fails to parse gets no row and no log entry. Because it is still absent
            // from the table, it is tried again on the next reconciliation.
            if (AbstractedPackageReference.TryParse(packagePath, out var abstractedPackageReference))
            {
                AddNewRecord(project, abstractedPackageReference, projectState);
            }
        }

        private void AddNewRecord(Project project, AbstractedPackageReference abstractedPackageReference,
            PackageReferenceProjectState projectState)
        {
            // Each shown value prefers the manifest's field when a manifest exists and that field
            // is non-empty. Otherwise it falls back to the parsed reference. For example, a
            // manifest with an empty DisplayVersion shows the parsed Version's ToString().
            var manifest = project.TryGetNIManifest(abstractedPackageReference);
            var displayName = manifest != null && !string.IsNullOrEmpty(manifest.DisplayName)
                ? manifest.DisplayName
                : abstractedPackageReference.Provides;
            var displayVersion = manifest != null && !string.IsNullOrEmpty(manifest.DisplayVersion)
                ? manifest.DisplayVersion
                : abstractedPackageReference.Version.ToString();
            var company = manifest != null && !string.IsNullOrEmpty(manifest.MaintainerName)
                ? manifest.MaintainerName
                : abstractedPackageReference.Company;
            var rowContent = new PackageReferenceItemRowContent(abstractedPackageReference.Uri, project);
            rowContent.SetValue(AddonColumnDescriptor.Column, displayName);
            rowContent.SetValue(VersionColumnDescriptor.Column, displayVersion);
            rowContent.SetValue(CompanyColumnDescriptor.Column, company);
            rowContent.SetValue(ProjectStateColumnDescriptor.Column, projectState);
            Add(rowContent);
        }

        private bool IsAnyPackageReferenceProjectStateChanged(Project project)
        {
            // The disabled list is fetched once and reused for every row. The method returns true
            // at the first stale row; with no rows it returns false.
            var disabledPackageReferenceUris = project.GetDisabledPackageReferenceUris();

            foreach (var rowContent in UnderlyingRows)
            {
                if (!PackageReferenceManagementControlHelper.IsRowContentProjectStateUpToDate((PackageReferenceItemRowContent) rowContent,
                    disabledPackageReferenceUris))
                    return true;
            }

            return false;
        }

        private Dictionary<string, PackageReferenceProjectState> GetProjectStateForAllPackages(Project project)
        {
            // Keys are matched ignoring case under the current culture, and the same comparer is
            // used for the lookups in UpdateEntireDataSource.
            var allPackageReferences = new Dictionary<string, PackageReferenceProjectState>(System.StringComparer.CurrentCultureIgnoreCase);
            foreach (var packageReferenceUri in project.GetPackageReferenceUris())
            {
                // Dictionary.Add throws ArgumentException if the enabled list holds two URIs that
                // are equal ignoring case.
                allPackageReferences.Add(packageReferenceUri, PackageReferenceProjectState.Enabled);
            }

            foreach (var disabledPackageReferenceUri in project.GetDisabledPackageReferenceUris())
            {
                // A URI found in both lists keeps its Enabled state, and an internal error is
                // logged instead of an exception being thrown.
                if (!allPackageReferences.ContainsKey(disabledPackageReferenceUri))
                    allPackageReferences.Add(disabledPackageReferenceUri, PackageReferenceProjectState.Disabled);
                else
                    Log.ReportErrorInternal(735435255u, $"Package {disabledPackageReferenceUri} has already existed in addon management table as an enabled package.");  
            }

            return allPackageReferences;
        }
    }
}
