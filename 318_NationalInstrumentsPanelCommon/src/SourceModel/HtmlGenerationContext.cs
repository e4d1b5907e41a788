using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Wraps the generation context for panel HTML generation.
    /// </summary>
    public class HtmlGenerationContext : HtmlGenerationContextBase
    {
        /// <summary>
        /// Constructs an instance of HtmlGenerationContext.
        /// </summary>
        /// <param name="hints">HTML generation hints.</param>
        /// <param name="idGeneratorForRuntime">The runtime id generator.</param>
        public HtmlGenerationContext(HtmlGenerationHints hints, PanelIdGeneratorForRuntime idGeneratorForRuntime)
            : base(hints, idGeneratorForRuntime)
        {
            // Checked so the identifier provider registered below always has a generator.
            Verifier.VerifyArgumentIsNotNull(idGeneratorForRuntime, nameof(idGeneratorForRuntime));

            SetService<IRuntimeIdentifierProvider>(new HtmlRuntimeIdentifierProvider(idGeneratorForRuntime));
        }

        /// <summary>
        /// Gets the HTML generator for the model.
        /// </summary>
        /// <param name="model">Model that needs a generator.</param>
        /// <returns>The HTML generator, or null if none is available.</returns>
        public override HtmlGenerator GetGenerationHelper(UIModel model)
        {
            // A panel-level generation root, when present, overrides the model's own generator and
            // receives it as input.
            IHtmlGeneratorProvider htmlGeneratorProvider = model.QueryService<IHtmlGeneratorProvider>().FirstOrDefault();

            var panel = model.GetPanel();

            if (panel != null)
            {
                var root = panel.QueryService<IHtmlGenerationRoot>().FirstOrDefault();
                if (root != null)
                {
                    return root.CreateHtmlGenerator(model, htmlGeneratorProvider);
                }
            }

            // Null when the model has neither a root on its panel nor a generator provider.
            return htmlGeneratorProvider?.HtmlGenerator;
        }
    }
}
