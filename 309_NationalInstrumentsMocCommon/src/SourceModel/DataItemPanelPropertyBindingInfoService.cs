/*
 * Makes every UIModel's bindable a DataItemPanelBindable, so panel binding requests are served
 * through DataItems.
 */
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// IPanelPropertyBindingInfoService implementation for data item controls
    /// </summary>
    public class DataItemPanelPropertyBindingInfoService : PanelPropertyBindingInfoService
    {
        /// <inheritdoc/>
        public override IPanelBindable ToBindable(UIModel model)
        {
            // A new bindable wrapping the model is created on each call, with nothing cached.
            return new DataItemPanelBindable(model);
        }
    }
}
