// Written new: the calculated-channel plug-in's string table (the diagnostics read it as Resources.LocalizedStrings;
// the tree holds neither the class nor its .resx). Only the strings the built files read; texts written from their names.
namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources
{
    using System.Globalization;
    using System.Resources;

    internal class LocalizedStrings
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager => resourceMan ?? (resourceMan = new ResourceManager("NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string Error_CyclicReference => ResourceManager.GetString("Error_CyclicReference", Culture);

        internal static string Error_DisabledConsumerSource => ResourceManager.GetString("Error_DisabledConsumerSource", Culture);

        internal static string Error_InvalidChannelName => ResourceManager.GetString("Error_InvalidChannelName", Culture);

        internal static string Error_InvalidConsumerSource => ResourceManager.GetString("Error_InvalidConsumerSource", Culture);

        internal static string Error_UnavailableConsumerSource => ResourceManager.GetString("Error_UnavailableConsumerSource", Culture);

        internal static string Error_UnpairedSingleQuote => ResourceManager.GetString("Error_UnpairedSingleQuote", Culture);

        internal static string Error_UnsupportedConsumerDataType => ResourceManager.GetString("Error_UnsupportedConsumerDataType", Culture);

        internal static string Resampler_DriftSolution => ResourceManager.GetString("Resampler_DriftSolution", Culture);

        internal static string AddCalculationGroupTitle => ResourceManager.GetString("AddCalculationGroupTitle", Culture);

        internal static string Formula_Identifier_DefaultChannelName_Formula => ResourceManager.GetString("Formula_Identifier_DefaultChannelName_Formula", Culture);

        internal static string Warning_LargeSampleRateDifference => ResourceManager.GetString("Warning_LargeSampleRateDifference", Culture);

        internal static string Statistics_BlockBased_Description => ResourceManager.GetString("Statistics_BlockBased_Description", Culture);

        internal static string Statistics_Filter_Description => ResourceManager.GetString("Statistics_Filter_Description", Culture);

        internal static string Statistics_Label_FilterLowpass => ResourceManager.GetString("Statistics_Label_FilterLowpass", Culture);

        internal static string Statistics_Label_FilterHighpass => ResourceManager.GetString("Statistics_Label_FilterHighpass", Culture);

        internal static string StatisticsModelType_RmsBlock => ResourceManager.GetString("StatisticsModelType_RmsBlock", Culture);

        internal static string StatisticsModelType_MeanBlock => ResourceManager.GetString("StatisticsModelType_MeanBlock", Culture);

        internal static string StatisticsModelType_ButterworthFilter => ResourceManager.GetString("StatisticsModelType_ButterworthFilter", Culture);

        internal static string Statistics_Error_SourceDoesNotExist => ResourceManager.GetString("Statistics_Error_SourceDoesNotExist", Culture);

        internal static string Statistics_Error_DisabledSource => ResourceManager.GetString("Statistics_Error_DisabledSource", Culture);

        internal static string Statistics_Error_InvalidSource => ResourceManager.GetString("Statistics_Error_InvalidSource", Culture);

        internal static string Statistics_Error_SampleRateBlockSizeMismatch => ResourceManager.GetString("Statistics_Error_SampleRateBlockSizeMismatch", Culture);

        internal static string Statistics_Error_BlockSizeTooLarge => ResourceManager.GetString("Statistics_Error_BlockSizeTooLarge", Culture);

        internal static string Statistics_Error_Cycle => ResourceManager.GetString("Statistics_Error_Cycle", Culture);

        internal static string Statistics_Error_CutoffFrequencyNyquistError => ResourceManager.GetString("Statistics_Error_CutoffFrequencyNyquistError", Culture);

        internal static string Formula_Tooltip_Category_Constant => ResourceManager.GetString("Formula_Tooltip_Category_Constant", Culture);

        internal static string Formula_Tooltip_Category_Channel => ResourceManager.GetString("Formula_Tooltip_Category_Channel", Culture);

        internal static string Formula_Tooltip_Channel_Usage => ResourceManager.GetString("Formula_Tooltip_Channel_Usage", Culture);

        internal static string Formula_Tooltip_Constant_Usage => ResourceManager.GetString("Formula_Tooltip_Constant_Usage", Culture);

        internal static string Formula_HintText_StartTyping => ResourceManager.GetString("Formula_HintText_StartTyping", Culture);

        internal static string BooleanFormula_HintText_StartTyping => ResourceManager.GetString("BooleanFormula_HintText_StartTyping", Culture);

        internal static string Formula_Remap_Label_PopupTitle => ResourceManager.GetString("Formula_Remap_Label_PopupTitle", Culture);

        internal static string Formula_Remap_Label_ChooseOldChannel => ResourceManager.GetString("Formula_Remap_Label_ChooseOldChannel", Culture);

        internal static string Formula_Remap_Label_ChooseNewChannel => ResourceManager.GetString("Formula_Remap_Label_ChooseNewChannel", Culture);

        internal static string Formula_Remap_Label_OkButton => ResourceManager.GetString("Formula_Remap_Label_OkButton", Culture);

        internal static string Formula_Remap_Label_CancelButton => ResourceManager.GetString("Formula_Remap_Label_CancelButton", Culture);

        internal static string Formula_Label_Remap_Channels => ResourceManager.GetString("Formula_Label_Remap_Channels", Culture);

        internal static string Formula_MoreInformation_LinkText => ResourceManager.GetString("Formula_MoreInformation_LinkText", Culture);

        internal static string Formula_Label_Alias => ResourceManager.GetString("Formula_Label_Alias", Culture);

        internal static string Formula_ModelType_AddFormulaString => ResourceManager.GetString("Formula_ModelType_AddFormulaString", Culture);

        internal static string Formula_ModelType_AddFormulaWithDigitalOutput => ResourceManager.GetString("Formula_ModelType_AddFormulaWithDigitalOutput", Culture);

        internal static string AddCalculationSubgroup_Formula => ResourceManager.GetString("AddCalculationSubgroup_Formula", Culture);

        internal static string Formula_Label_FormulaTextTableFormat => ResourceManager.GetString("Formula_Label_FormulaTextTableFormat", Culture);

        internal static string Formula_Label_FormulaText => ResourceManager.GetString("Formula_Label_FormulaText", Culture);

        internal static string Formula_Label_Unit => ResourceManager.GetString("Formula_Label_Unit", Culture);

        internal static string Formula_Label_Description => ResourceManager.GetString("Formula_Label_Description", Culture);

        internal static string Formula_MoreInformation => ResourceManager.GetString("Formula_MoreInformation", Culture);

        internal static string Statistics_Label_Name => ResourceManager.GetString("Statistics_Label_Name", Culture);

        internal static string Statistics_Label_Source => ResourceManager.GetString("Statistics_Label_Source", Culture);

        internal static string Statistics_Label_Description => ResourceManager.GetString("Statistics_Label_Description", Culture);

        internal static string Statistics_Label_BlockSize => ResourceManager.GetString("Statistics_Label_BlockSize", Culture);

        internal static string Statistics_Label_FilterTypeSelection => ResourceManager.GetString("Statistics_Label_FilterTypeSelection", Culture);

        internal static string Statistics_Label_FilterCutoff => ResourceManager.GetString("Statistics_Label_FilterCutoff", Culture);

        internal static string Statistics_DetailsColumnDescription => ResourceManager.GetString("Statistics_DetailsColumnDescription", Culture);
    }
}
