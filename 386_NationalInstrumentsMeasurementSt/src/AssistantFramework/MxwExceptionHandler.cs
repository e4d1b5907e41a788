/*
 * Shows MAX error information for an MxwException through MxwTask.DisplayErrorInfo, returning
 * early when the exception is null or its handle is zero.
 */
namespace NationalInstruments.MeasurementStudio.AssistantFramework
{
    public static class MxwExceptionHandler
    {
        // USE: Sparingly explicit handler invoker

        public static void HandleException(MxwException exception, string product)
        {
            ParameterCheck.NoValidation(exception, "exception");
            ParameterCheck.NoValidation(product, "product");
            if (null == exception)
                return;
            if (System.IntPtr.Zero == exception.Info)
                return;
            // A null product falls back to the shared resource name, while an empty string is
            // passed on unchanged.
            if (product == null)
                product = PublicResources.MeasurementStudio;

            MxwTask.DisplayErrorInfo(product, string.Empty, exception.Info, 0);
        }
    }
}
