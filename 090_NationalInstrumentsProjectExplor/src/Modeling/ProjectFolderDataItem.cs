/*
 * A data item for a folder that takes the base constructor's registration in the map and its
 * parent's children.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.ProjectExplorer.Modeling
{
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
	internal class ProjectFolderDataItem : ProjectDataItem
	{
		#region Constructors

		internal ProjectFolderDataItem(QualifiedName itemName, ProjectDataManager dataManager, ProjectDataItem parent)
			: base(itemName, dataManager, parent)
		{
			// This runs after the base constructor. It makes the generator omit SortType until
			// ParseSortType or a caller sets another value.
			this.SortType = ContainerSortType.SameAsParent;
		}
		#endregion
	}
}
