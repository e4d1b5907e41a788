/*
 * Supplies element names for front-panel XAML generation. The instance override delegates to a
 * static routine so that code without this context type can compute the same name. The name is
 * picked in priority order: a NativeFrontPanel's FrontPanelXName, else the compiled name of the
 * model's default property data item when one applies, else "e" followed by the model's identifier
 * string.
 */
using CM = NationalInstruments.CommonModel;
using System.Windows;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    public class FrontPanelXamlGenerationContext : XamlGenerationContext
    {
        public FrontPanelXamlGenerationContext(XamlGeneratingHints hints, CM.PanelIdGeneratorForRuntime idGeneratorForRuntime)
            : base(hints, idGeneratorForRuntime) { }

        public FrontPanelXamlGenerationContext(XamlGeneratingHints hints, XamlResourceHelper resourceHelper, NationalInstruments.DataTypes.ITargetTypeSerializer typeSerializer, CM.PanelIdGeneratorForRuntime idGeneratorForRuntime)
            : base(hints, resourceHelper, typeSerializer, idGeneratorForRuntime) { }

        public override string ComputeElementName(UIModel model)
        {
            return ComputeElementXamlName(model);
        }

        // shared to support helpers that can't reference this context type but need to compute the name
        public static string ComputeElementXamlName(UIModel model)
        {
            string name = string.Empty;
            // Computed before any branch, so the model must be Content even when the identifier
            // goes unused; otherwise the cast throws InvalidCastException.
            string identifier = ((Content)model).Identifier.IdToString();
            if (DataItemHelpers.ShouldGetDataItem(model))
            {
                DataItem pdi = model.ToBindable().GetDefaultPropertyDataItem();
                if (pdi != null)
                {
                    name = pdi.CompiledName;
                }
            }

            NativeFrontPanel fp = model as NativeFrontPanel;
            // Checked after the data-item lookup, so a front panel's own name replaces any data
            // item name, even an empty FrontPanelXName.
            if (fp != null)
            {
                // Built-in or type-defined FP
                name = fp.FrontPanelXName;
            }
            // Must prepend an alpha character
            else if (string.IsNullOrEmpty(name))
            {
                // If IdToString returned "42", the name would be "e42".
                name = "e" + identifier;
            }
            return name;
        }
    }
}
