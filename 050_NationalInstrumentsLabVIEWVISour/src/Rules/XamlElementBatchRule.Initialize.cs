namespace NationalInstruments.LabVIEW.VI.SourceModel.Rules
{
	using NationalInstruments.Composition;

	/// <summary>
	/// The batch rule's initialization step of a front-panel object placed on a VI's panel (an add outside parsing, or
	/// a reorder): it gets its label and a data item bound to its default property, which nothing else makes for a new
	/// control (FrontPanelModelElementHelper.MakeLabel and DataItemHelpers.TryMakeDefaultDataItem).
	/// </summary>
	public partial class XamlElementBatchRule
	{
		private static void InitializeFrontPanelObject(FrontPanelModelElement frontPanelObject, ICompositionHost host, bool isTopLevelPanel)
		{
			// A label is a buddy of its owner and gets neither a label nor a data item of its own.
			if (frontPanelObject.GetOwnerElement() != null)
			{
				return;
			}

			// Shown only where children of the parent get a label; a label made elsewhere (e.g. in a grid) stays hidden.
			// MakeLabel does nothing when the object already has one, so a reorder keeps the label it has.
			FrontPanelModelElementHelper.MakeLabel(frontPanelObject, isTopLevelPanel);

			// As DataItemBatchRule does when a default binding goes: only a control with no default-property data item gets one.
			if (DataItemHelpers.GetDefaultPropertyDataItem(frontPanelObject) == null)
			{
				DataItemHelpers.TryMakeDefaultDataItem(frontPanelObject);
			}
		}
	}
}
