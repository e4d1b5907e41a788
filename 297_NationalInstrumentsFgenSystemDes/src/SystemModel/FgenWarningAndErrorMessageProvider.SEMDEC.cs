using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.SourceModel;
using Foundation;
using NationalInstruments.CommonModel;


namespace NationalInstruments.Fgen.SystemDesign.SystemModel
{
/// <summary>
/// Provides support for Fgen custom message descriptors in Editor and deploy.
/// </summary>
[Export(typeof(global::NationalInstruments.CommonModel.IStringResourceProvider))]
[ExportMetadata("ResourceDictionary", ResourceDictionaryName)]
public class FgenWarningAndErrorMessageProvider : IStringResourceProvider
{
    /// <summary>
    /// The name of this resource dictionary.
    /// </summary>
    public const string ResourceDictionaryName = "FgenWarningAndErrorMessageProvider";

    /// <summary>
    /// Hint (action to perform) if message is onboard_signal_processing_not_supported.
    /// </summary>
    public static readonly global::NationalInstruments.SourceModel.MessageDescriptor OnboardSignalProcessingNotSupported =
        CreateMessageDescriptor("Onboard_Signal_Processing_Not_Supported");

    /// <summary>
    /// Only descriptions are localized; message keys such as
    /// Onboard_Signal_Processing_Not_Supported must exist in LocalizedWarningsAndErrors.
    /// </summary>
    System.Resources.ResourceManager IStringResourceProvider.Descriptions { get { return Resources.LocalizedWarningsAndErrors.ResourceManager; } }

    /// <summary>
    /// No attribute titles or value translator are supplied, so callers get null for both.
    /// </summary>
    System.Resources.ResourceManager IStringResourceProvider.AttributeTitles { get { return null; } }

    System.Func<String, object, String> IStringResourceProvider.AttributeValuesTranslator { get { return null; } }

    /// <summary>
    ///  Provides the string attribute names localization
    /// </summary>
    public System.Resources.ResourceManager AttributeTitles { get { return null; } }

    /// <summary>
    /// Every descriptor is bound to ResourceDictionaryName, which must match the ExportMetadata
    /// value so that the key is looked up in this provider.
    /// </summary>
    private static MessageDescriptor CreateMessageDescriptor(string messageKey)
    {
        return new MessageDescriptor(ResourceDictionaryName, messageKey);
    }
}

}
