using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.Restricted.Skyline.SystemManagement.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Skyline.SystemManagement
{
    /// <summary>
    /// Provides string resources for error reporting.
    /// </summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", ResourceDictionaryName)]
    internal class RemoteSystemErrorProvider : IStringResourceProvider
    {
        #region public Members
        /// <summary>
        /// Gets the strings for the symbol attributes used in error messages.
        /// </summary>
        public ResourceManager Descriptions => RemoteSystemCompilerErrors.ResourceManager;

        /// <summary>
        /// Gets the attribute titles dictionary.
        /// </summary>
        public ResourceManager AttributeTitles => null;
        #endregion


        /// <summary>
        /// Gets an optional attribute value translator that can be registered to translate attribute values into user friendly strings in message reporting.
        /// </summary>
        public Func<string, object, string> AttributeValuesTranslator => null;

        #region Private Members
        /// <summary>
        /// Must equal the ExportMetadata value and the RemoteSystemCompilerErrors resource class
        /// name, since descriptors look up strings under this dictionary name.
        /// </summary>
        private const string ResourceDictionaryName = "RemoteSystemCompilerErrors";

        /// <summary>
        /// Key names come from nameof on the descriptor fields, so each field name has to match a
        /// resource key exactly.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            // Renaming TargetHasIncompatibleSoftwareImageWarning requires renaming the matching
            // resx entry as well.
            return new MessageDescriptor
                (ResourceDictionaryName, messageKey);
        }
        #endregion

        #region Message Descriptors
        /// <summary>Gets the descriptor for the 'Target has incompatible software image.' error message.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
        Justification = "The message descriptor is linked to this error provider.")]
        public static readonly MessageDescriptor TargetHasIncompatibleSoftwareImageWarning = CreateMessageDescriptor(nameof(TargetHasIncompatibleSoftwareImageWarning));
        #endregion
    }
}
