/*
 * Defines the message descriptors for invalid and duplicate hardware alias errors, all keyed under
 * one resource dictionary name. The class is exported as a string resource provider whose metadata
 * carries that same name, and it supplies the localized strings resource manager for message
 * descriptions. It provides no attribute titles and no attribute value translator, returning null
 * for both.
 */
using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", ResourceDictionaryName)]
    public class DaqHardwareAliasCheckerErrorMessage : IStringResourceProvider
    {
        public const string ResourceDictionaryName = "DaqHardwareAliasCheckerMessages";

        /// <summary>
        /// Each descriptor pairs the dictionary name with a message key, so the keys must match
        /// entries that the descriptions resource manager can resolve.
        /// </summary>
        public static readonly MessageDescriptor InvalidAlias = CreateMessageDescriptor("InvalidHardwareAlias");
        public static readonly MessageDescriptor DuplicateAlias = CreateMessageDescriptor("DuplicateHardwareAlias");

        ResourceManager IStringResourceProvider.Descriptions
        {
            get
            {
                return LocalizedStrings.ResourceManager;
            }
        }

        ResourceManager IStringResourceProvider.AttributeTitles
        {
            get
            {
                return null;
            }
        }

        Func<string, object, string> IStringResourceProvider.AttributeValuesTranslator
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// This public property is separate from the explicit interface implementation above, but
        /// it also returns null.
        /// </summary>
        public ResourceManager AttributeTitles
        {
            get
            {
                return null;
            }
        }

        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// <summary>
        /// MEF uses this parameterless constructor to create the exported part, because the class
        /// has no importing constructor.
        /// </summary>
        public DaqHardwareAliasCheckerErrorMessage() { }
    }
}
