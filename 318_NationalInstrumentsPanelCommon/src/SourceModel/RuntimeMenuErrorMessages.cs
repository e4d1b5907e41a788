using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// These messages inform the user of various runtime LabVIEW menu errors.
    /// </summary>
    public static class RuntimeMenuErrorMessages
    {
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            // Every descriptor here is built in ResouceDictionaryName, so each message key must
            // exist in that dictionary.
            return new MessageDescriptor(ResouceDictionaryName, messageKey);
        }

        /// <summary>
        /// The resource dictionary defines the messages.
        /// </summary>
        public const string ResouceDictionaryName = "NationalInstruments.PanelCommon.SourceModel.MenuModel";

        /// <summary>
        /// A descriptor of the message about missing LabVIEW menu file at the path specified by "Menu File Path" property.
        /// </summary>
        public static readonly MessageDescriptor MissingMenuFile = CreateMessageDescriptor(MissingMenuFileKey);

        /// <summary>
        /// The key for missing KMNU file message.
        /// </summary>
        public const string MissingMenuFileKey = "MissingMenuFile";
    }


}
