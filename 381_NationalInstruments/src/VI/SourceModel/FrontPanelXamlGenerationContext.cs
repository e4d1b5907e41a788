using NationalInstruments.Design;
using NationalInstruments.Diagrams.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.Diagram.Design;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a XamlGenerationContext for the FrontPanel
    /// </summary>
    public class FrontPanelXamlGenerationContext : CommonXamlGenerationContext
    {
        /// <summary>
        /// Constructor for FrontPanelXamlGenerationContext
        /// </summary>
        /// <param name="hints"><see cref="XamlGeneratingHints"/></param>
        public FrontPanelXamlGenerationContext(XamlGeneratingHints hints)
            : base(hints)
        {
        }

        /// <summary>
        /// Constructor specifying custom Helper Factory.
        /// </summary>
        /// <param name="hints"><see cref="XamlGeneratingHints"/></param>
        /// <param name="helperFactory"><see cref="XamlHelperFactory"/></param>
        public FrontPanelXamlGenerationContext(XamlGeneratingHints hints, XamlHelperFactory helperFactory)
            : base(hints, helperFactory)
        {
        }

        /// <summary>
        /// Constructor specifying custom Helper Factory.
        /// </summary>
        /// <param name="hints"><see cref="XamlGeneratingHints"/></param>
        /// <param name="helperFactory"><see cref="XamlHelperFactory"/></param>
        /// <param name="resourceHelper"></param>
        /// <param name="typeSerializer"></param>
        public FrontPanelXamlGenerationContext(XamlGeneratingHints hints, XamlHelperFactory helperFactory, XamlResourceHelper resourceHelper, ITargetTypeSerializer typeSerializer)
            : base(hints, helperFactory, resourceHelper, typeSerializer)
        {
        }
        
        /// <summary>
        /// Compute suitable name to be used for given model.
        /// </summary>
        /// <param name="model"></param>
        public override string ComputeElementName(UIModel model)
        {
            // Delegates to the static method so callers without a context instance get the same
            // name.
            return ComputeElementXamlName(model);
        }

        /// <summary>
        /// Compute suitable name to be used for given model.
        /// </summary>
        /// <param name="model"></param>
        public static string ComputeElementXamlName(UIModel model)  
        {
            // Starting empty is what makes the fallback apply when no data item name is found.
            string xamlName = string.Empty;

            // The identifier string is used only by the fallback, e.g. "12" becomes "e12".
            string modelId = model.Identifier.IdToString();
            if (DataItemHelpers.ShouldGetDataItem(model))
            {
                DataItem defaultItem = DataItemHelpers.GetDefaultPropertyDataItem(model.ToBindable());
                // A missing default data item leaves the name empty, so the identifier-based name
                // is used.
                if (defaultItem != null)
                {
                    // A null or empty CompiledName still falls through to the identifier-based
                    // name below, because that check tests the result rather than whether a data
                    // item was found.
                    xamlName = defaultItem.CompiledName;
                }
            }

            //Note: XamlName must be valid .NET identifier. See https://msdn.microsoft.com/en-us/library/ms586897.aspx. However
            //apparently XamlName must start with letter, at least that's how downstream flattening code uses it.
            //Especially if this returns numeric-only alias, that will fail in WPF and all the elements will end up in main window.

            if (string.IsNullOrEmpty(xamlName))
                xamlName = "e" + modelId;

            return xamlName;
        }
    }
}
