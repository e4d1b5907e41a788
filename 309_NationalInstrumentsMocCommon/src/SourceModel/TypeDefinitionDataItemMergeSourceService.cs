/*
 * Adds control-direction handling to data item merges for type definitions. When a merge script is
 * built, the control definition's default direction is recorded as "ControlDirection". When an
 * item is merged, that default is updated from the model if needed and then copied back onto the
 * model.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
	public class TypeDefinitionDataItemMergeSourceService : DataItemMergeSourceService
	{
		public override void AddFusedParameters(UIModel forModel, MergeScriptBuilder builder)
		{
			base.AddFusedParameters(forModel, builder);
			GTypeControlDefinition controlDefinition = GTypeControlDefinition.GetControlDefinition(forModel);
			// Models without a control definition get only the base parameters.
			if (controlDefinition != null)
			{
				_ = controlDefinition.DefaultDirection;
				builder.AddData("ControlDirection", controlDefinition.DefaultDirection.ToString());
			}
		}

		public override void ProcessItem(UIModel forModel, MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
		{
			base.ProcessItem(forModel, resolver, target, startingMergeLocation);
			GTypeControlDefinition controlDefinition = GTypeControlDefinition.GetControlDefinition(startingMergeLocation);
			if (controlDefinition != null)
			{
				// The default is settled first, so the value copied onto the model in the next
				// line is the updated one.
				controlDefinition.SetDefaultDirectionIfNecessary(forModel.ToBindable().Directionality);
				IPanelBindableExtensions.SetDirectionality(forModel, controlDefinition.DefaultDirection);
			}
		}
	}
}
