using NationalInstruments.Controls;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// BatchRuleFactory for <see cref="HyperlinkControlModelBatchRule"/>
    /// </summary>
    [ExportBatchRuleFactory(typeof(Definition))]
    public sealed class HyperlinkControlModelBatchRuleFactory : BatchRuleFactory<HyperlinkControlModelBatchRule>
    {
    }

    /// <summary>
    /// Batch Rule class for Hyperlink.
    /// </summary>
    public class HyperlinkControlModelBatchRule : BatchRule
    {
        /// <inheritdoc/>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            HandlePropertyChanged(item);
        }

        private static void HandlePropertyChanged(TransactionItem item)
        {
            // Only hyperlink models are handled; every other element is left alone.
            if (!(item.TargetElement is HyperlinkControlModel targetModel))
            {
                return;
            }

            //Checking whether there is a difference in Url and Content properties, because this is the only case when
            //the control can be in inconsistent state. (Can happen when you break the link in diagram)
            if (targetModel.IsUrlSameAsContent && targetModel.TargetUrl != targetModel.Content)
            {
                // Whichever property was just edited wins: changing the URL or the link flag
                // copies the URL into the text, changing the text copies it into the URL. Either
                // way both end equal, so the rule does not trigger again.
                if (item.PropertyName == HyperlinkControlModel.IsUrlSameAsContentName)
                {

                    targetModel.Content = targetModel.TargetUrl;
                }
                else if (item.PropertyName == HyperlinkControlModel.TargetUrlName)
                {
                    // The default value is updated before the content so the stored default
                    // follows the new URL.
                    var targetDefaultValueProvider = targetModel.GetDefaultValueProvider();
                    if (targetDefaultValueProvider != null)
                    {
                        targetDefaultValueProvider.DefaultValue = targetModel.TargetUrl;
                    }
                    targetModel.Content = targetModel.TargetUrl;
                }
                else if (item.PropertyName == HyperlinkControlModel.ContentName)
                {
                    var targetDefaultValueProvider = targetModel.GetDefaultValueProvider();
                    if (targetDefaultValueProvider != null)
                    {
                        targetDefaultValueProvider.DefaultValue = targetModel.Content;
                    }
                    targetModel.TargetUrl = targetModel.Content;

                }
            }
        }
    }
}
