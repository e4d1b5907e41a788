using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Represents the context used when generating XAML.
    /// </summary>
    public class CommonXamlGenerationContext : XamlGenerationContext
    {
        /// <summary>
        /// Constructs a new instance of CommonXamlGenerationContext.
        /// </summary>
        public CommonXamlGenerationContext(XamlGeneratingHints hints) : base(hints)
        {
        }

        /// <summary>
        /// Constructs a new instance of CommonXamlGenerationContext.
        /// </summary>
        public CommonXamlGenerationContext(XamlGeneratingHints hints, XamlHelperFactory helperFactory)
            : base(hints, helperFactory)
        {
        }

        /// <summary>
        /// Constructs a new instance of CommonXamlGenerationContext.
        /// </summary>
        public CommonXamlGenerationContext(XamlGeneratingHints hints, XamlHelperFactory helperFactory,
            XamlResourceHelper resourceHelper, ITargetTypeSerializer typeSerializer) :
            base(hints, helperFactory, resourceHelper,typeSerializer)
        {
        }

        /// <inheritdoc />
        public override string ComputeElementName(UIModel model)
        {
            // Element names follow the model identifier, so two models with the same identifier
            // get the same name. The "e" prefix keeps the generated name from starting with
            // whatever leading character the identifier string has, and it ties the name to the
            // model rather than to its position.
            var idString = model.Identifier.IdToString();
            return "e" + idString;
        }
    }
}
