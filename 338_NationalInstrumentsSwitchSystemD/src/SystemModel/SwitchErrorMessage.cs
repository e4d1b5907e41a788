/*
 * Supplies switch error messages to the resource system. The class is exported through MEF as a
 * string resource provider under the dictionary name SwitchErrorMessage, and each
 * MessageDescriptor pairs that name with a key whose text lives in the ResourceManager returned by
 * Descriptions.
 */
using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    /// <summary>Provides messages for resource manager.</summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", SwitchErrorMessage.ResourceDictionaryName)]
    public class SwitchErrorMessage : IStringResourceProvider
    {
        #region -- Messages --
        /// <summary>
        /// The key must match an entry in LocalizedStrings, since the descriptor carries only the
        /// dictionary name and this key.
        /// </summary>
        public static readonly MessageDescriptor TopologyInvalidForTerminalBlock = CreateMessageDescriptor("TopologyInvalidForTerminalBlock");
        #endregion

        #region -- IStringResourceProvider --
        ResourceManager IStringResourceProvider.Descriptions
        {
            get { return LocalizedStrings.ResourceManager; }
        }

        ResourceManager IStringResourceProvider.AttributeTitles
        {
            get { return null; }
        }

        Func<string, object, string> IStringResourceProvider.AttributeValuesTranslator
        {
            get { return null; }
        }
        #endregion

        #region -- private members --
        /// <summary>
        /// Being a const, it is fixed at compile time, so the static initializer above can use it
        /// even though it appears later in the class.
        /// </summary>
        private const string ResourceDictionaryName = "SwitchErrorMessage";

        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }
        #endregion
    }
}
