using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ProjectCompare
{
    /// <summary>
    /// This is a class that represents the project explorer compare results" for the comparison.
    /// </summary>
    public class ProjectCompareResult : IDefinitionCompareResult
    {
        #region Public Members / Get-Only Properties

        /// <summary>
        /// Gets the untyped collection of all result groups.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ResultGroup> ResultGroups
        {
            get
            {
                // Nothing is cached. Every read groups all results again.
                return ProjectCompareEngine.GroupAllCompareResults(this);
            }
        }
        /// <summary>
        /// Get's the match set based on the files compare engine.
        /// </summary>
        /// <param name="rootComponentType">The root component of the set, we ignore it in this implementation.</param>
        /// <returns></returns>
        public IMatchResultSet GetMatchResultSet(System.Type rootComponentType)
        {
            // The root component type is ignored. The files engine's match set is always returned.
            return this.FilesCompareEngine.MatchSet;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Given the filter, return the proper set of results to display.
        /// </summary>
        public IEnumerable<ResultGroup> GetFilteredResultGroups(DocumentCompareResultFilter filter)
        {
            // The filter is ignored, so this always returns the same groups as ResultGroups.
            return ResultGroups;
        }

        /// <summary>
        /// Gets all of the result groups even if the result group doesn't have changes in contents.
        /// </summary>
        /// <remarks>The original behavior only displayed those result group that have contents changes i.e. shows all of those result groups that has Different or Same Contents in it.
        /// In the new VM based UI we want to display all of the result groups regardless of contents changes.</remarks>
        public IEnumerable<ResultGroup> GetAllProjectCompareResultGroups()
        {
            // Does the same computation as ResultGroups.
            return ProjectCompareEngine.GroupAllCompareResults(this);
        }

        #endregion

        #region Private and Internal members

        /// <summary>
        /// the previous content or the left file to compare.
        /// </summary>
        public NationalInstruments.SourceModel.Definition Source { get; }

        /// <summary>
        /// the new version or the right file to compare.
        /// </summary>
        public NationalInstruments.SourceModel.Definition Target { get; }

        /// <summary>
        /// the typed source.
        /// </summary>
        public Project SourceProject => (Project)Source;

        /// <summary>
        /// the typed target of the left file to compare.
        /// </summary>
        public Project TargetProject => (Project)Target;

        /// <summary>
        /// the project file compare engine used to get the changes under the files tree components.
        /// </summary>
        public FilesCompareEngine FilesCompareEngine { get; }

        /// <summary>
        /// the project properties compare engine used to get the changes under the properties this is a developer or realized/built property.
        /// </summary>
        public ProjectInformationCompareEngine ProjectInformationCompareEngine { get; }

        /// <summary>
        /// the data management compare engine used to get the changes under the data sources components.
        /// </summary>
        public DataManagementCompareEngine DataManagementCompareEngine { get; }

        /// <summary>
        /// the Package Settings compare engine to get the changes.
        /// </summary>
        public PackageReferencesCompareEngine PackageReferencesCompareEngine { get; }

        /// <summary>
        /// the system designer compare engine to get the changes.
        /// </summary>
        public SystemDesignerCompareEngine SystemDesignerCompareEngine { get; }

        /// <summary>
        /// does this compare result has changes in the properties section.
        /// </summary>
        public bool HasPropertyChanges
        {
            get
            {
                // Only the four property-related engines are checked. File additions and removals
                // do not count as property changes. The checks short-circuit at the first engine
                // that has results.
                return ProjectInformationCompareEngine.CompareResults.Any()
                       || PackageReferencesCompareEngine.CompareResults.Any()
                       || SystemDesignerCompareEngine.CompareResults.Any()
                       || DataManagementCompareEngine.CompareResults.Any();
            }
        }

        /// <summary>
        /// Returns a string for the tooltip about the Other Changes (aka developer and realized mode properties changes).
        /// </summary>
        public string PackageReferencesChangesInfoTip
        {
            get
            {
                // Stays empty when the package references engine has no results.
                string infoTip = string.Empty;
                if (PackageReferencesCompareEngine.CompareResults.Any())
                {
                    var sourceDisabledPackages = SourceProject.GetDisabledPackageReferences();
                    var targetDisabledPackages = TargetProject.GetDisabledPackageReferences();
                    // Counts as a toggle when a package disabled on one side still has a reference
                    // on the other side. Example: source disables uri A and the target has a
                    // reference for A, so the result is true. A disabled uri with no reference on
                    // the other side does not count.
                    var hasPackagesBeingToggled =
                        sourceDisabledPackages.Any(uri => TargetProject.GetPackageReferenceForUri(uri) != null) ||
                        targetDisabledPackages.Any(uri => SourceProject.GetPackageReferenceForUri(uri) != null);

                        // Toggled packages get the disable tooltip. Any other package reference
                        // change gets the general one.
                        infoTip = hasPackagesBeingToggled
                            ? LocalizedStrings.ProjectPropertiesPopup_OtherChanges_AddonsToolTip_Disable
                            : LocalizedStrings.ProjectPropertiesPopup_OtherChanges_AddonsToolTip;
                }
                return infoTip;
            }
        }

        #endregion

        #region Constructor

        /// <param name="filesCompareEngine"> the project file compare engine used to get the changes under the files tab</param>
        /// <param name="projectInformationCompareEngine"> the project properties compare engine used to get the changes under the Other Changes tab this is a developer or realized/built property</param>
        /// <param name="packageReferencesCompareEngine">The package settings compare engine used to get the changes under the Package Dependecies tab</param>
        /// <param name="systemDesignerCompareEngine"> the system designer compare engine used to get the changes under the System Designer tab</param>
        /// <param name="dataManagementCompareEngine"> the data management compare engine used to get the changes under the operator attached page in the Data Sources tab</param>
        /// <param name="source"> the source or old version project</param>
        /// <param name="target"> the target or new version project</param>
        public ProjectCompareResult(FilesCompareEngine filesCompareEngine,
                                    ProjectInformationCompareEngine projectInformationCompareEngine,
                                    PackageReferencesCompareEngine packageReferencesCompareEngine,
                                    SystemDesignerCompareEngine systemDesignerCompareEngine,
                                    DataManagementCompareEngine dataManagementCompareEngine,
                                    Definition source,
                                    Definition target)
        {
            // No argument is checked for null, but HasPropertyChanges and
            // PackageReferencesChangesInfoTip dereference all of these engines.
            FilesCompareEngine = filesCompareEngine;
            ProjectInformationCompareEngine = projectInformationCompareEngine;
            PackageReferencesCompareEngine = packageReferencesCompareEngine;
            SystemDesignerCompareEngine = systemDesignerCompareEngine;
            DataManagementCompareEngine = dataManagementCompareEngine;

            // SourceProject and TargetProject cast these values, so both must be Project instances
            // for those properties to work.
            Source = source;
            Target = target;
        }

        #endregion
    }
}
