using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Useful extension methods for the <see cref="DataItemControlPanelModel"/>
    /// </summary>
    public static class DataItemControlPanelModelExtensions
    {
        /// <summary>
        /// Will generate the HTML for a given Panel given the necessary data item information
        /// </summary>
        /// <param name="panel">The panel to generate the HTML for</param>
        /// <returns>The <see cref="TypelessHtmlElement"/> instance that represents the root HTML element that represents
        /// the Panel</returns>
        public static TypelessHtmlElement GenerateHtml(this DataItemControlPanelModel panel)
        {
            // We know for sure that there would be a PanelIdGeneratorProvider because the Panel would have registered it
            var panelIdGeneratorProvider = panel.QueryService<IPanelIdGeneratorProvider>().FirstOrDefault();
            // This throws a NullReferenceException if no IPanelIdGeneratorProvider was registered,
            // because FirstOrDefault then yields null.
            return GenerateHtml(panel, panelIdGeneratorProvider.PanelIdGenerator);
        }

        /// <summary>
        /// Will generate the HTML for a given Panel given the necessary data item information and the generator for the runtime
        /// </summary>
        /// <remarks>This overload is here to enable compat with MOC</remarks>
        /// <param name="panel">The panel to generate the HTML for</param>
        /// <param name="idGeneratorForRuntime">The generator instance for the runtime</param>
        /// <returns>The <see cref="TypelessHtmlElement"/> instance that represents the root HTML element that represents
        /// the Panel</returns>
        public static TypelessHtmlElement GenerateHtml(this DataItemControlPanelModel panel, PanelIdGeneratorForRuntime idGeneratorForRuntime)
        {
            var generationContext = new HtmlGenerationContext(HtmlGenerationHints.Runtime, idGeneratorForRuntime);
            // Every data item of the owner is mapped, not only the bound ones, so the generator
            // can resolve any binding on the panel.
            IEnumerable<DataItem> allDataItems = panel.GetDataItemOwner().DataItems;
            generationContext.AttachService(new HtmlDataItemMap(allDataItems));
            return HtmlGenerator.GenerateHtmlForModel(panel, generationContext);
        }
    }
}
