/*
 * The project's top data item, built with a null parent so it joins no item's Children. It adds
 * itself to the data manager's Children instead, which is where ProjectDataManager.Root looks for
 * the first ProjectRootDataItem.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.ProjectExplorer.Modeling
{
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
	internal class ProjectRootDataItem : ProjectDataItem
	{
		#region Constructor

		internal ProjectRootDataItem(QualifiedName itemName, ProjectDataManager dataManager)
			: base(itemName, dataManager, null)
		{
			this.ProjectDataManager.Children.Add(this);
		}

		#endregion
	}
}
