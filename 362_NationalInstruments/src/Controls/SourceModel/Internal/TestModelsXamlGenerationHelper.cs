/*
 * Sets the WPF AutomationProperties.Name attribute on a model's generated XAML. The name defaults
 * to the model's identifier string. When a data item is expected, the owner chain is walked up to
 * the first model that has a default-property data item, and that item's compiled name is suffixed
 * with the bindable names passed along the way.
 */
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel.Internal
{
    internal static class TestModelsXamlGenerationHelper
    {
        public static void GenerateAutomationProperties(UIModel model, TypelessXamlElement xaml)
        {
            string automationName = model.Identifier.IdToString();
            if (model.ShouldGetDataItem())
            {
                UIModel parentModel = model;
                var namePrefix = string.Empty;
                var dataItem = parentModel.ToBindable().GetDefaultPropertyDataItem();
                // For example, if model m and its owner p have no data item but p's owner q has
                // one compiled as "q", the result is "q_m_p"; the walk stops at a missing or
                // non-UIModel owner, and the identifier is then kept.
                while (dataItem == null && parentModel.HasOwner && parentModel.Owner is UIModel)
                {
                    namePrefix += '_' + parentModel.ToBindable().Name;
                    parentModel = (UIModel)parentModel.Owner;
                    dataItem = parentModel.ToBindable().GetDefaultPropertyDataItem();
                }

                if (dataItem != null)
                {
                    automationName = dataItem.CompiledName + namePrefix;
                }
            }

            xaml.AttributePropertyValues.Add(
                new NameWithNamespace("AutomationProperties.Name", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
                automationName);
        }
    }
}
