using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Core;
using System.Json;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Helper class for LinearNumeric pointer resizing
    /// </summary>
    public static class LinearNumericPointerSizeHelper
    {
        /// <summary>
        /// The event name.
        /// </summary>
        public const string DesiredSizeChangedEventName = "DesiredSizeChanged";        

        /// <summary>
        /// Handles the change in the desired size of the control
        /// called when the client side pointer was resized
        /// </summary>
        /// <param name="model">The Source Model</param>
        /// <param name="eventData">Json args</param>
        public static void HandleDesiredSizeChanged(VisualModel model, JsonValue eventData)
        {
            // Expects an object such as {"dimension": "width", "value": {"width": 120, "height":
            // 30}}. A non-object throws on the cast, and a missing key returns with no change.
            var jsonObject = (JsonObject)eventData;
            if (jsonObject["dimension"] != null && jsonObject["value"] != null)
            {
                string dimension = (string)jsonObject["dimension"];
                var valueArgs = (JsonObject)jsonObject["value"];
                // Both sizes must be present even though only the named dimension is applied.
                if (valueArgs["width"] != null && valueArgs["height"] != null)
                {
                    double width = (double)valueArgs["width"];
                    double height = (double)valueArgs["height"];                    

                    // The first delegate decides whether the work may run on the current thread.
                    // It is false when the model, its transaction manager or the host is null.
                    PlatformDispatcher.UIDispatcher.BeginInvokeIfNecessary(() => model?.TransactionManager?.Host?.CheckAccess() == true, () =>
                    {
                        model.TransactionManager.TransactViewControlsSizeBehavior("update size", () =>
                        {
                            // Ordinal and case-sensitive: any dimension other than exactly
                            // "width", including "Width", updates the height.
                            if (string.CompareOrdinal(dimension, "width") == 0)
                            {
                                // The size is narrowed from double to float.
                                model.Width = (float)width;
                            }
                            else
                            {
                                model.Height = (float)height;
                            }
                        });
                    }, nameof(HandleDesiredSizeChanged));
                }
            }
        }
    }
}
