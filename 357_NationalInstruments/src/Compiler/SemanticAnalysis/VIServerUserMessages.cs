using NationalInstruments.CommonModel;
using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Class holds the Error Message Descriptors for all VI Server Errors 
    /// </summary>
    public static class VIServerErrorMessage
    {
        /// <summary>
        /// Ensures a consistently formatted resource dictionary name.
        /// </summary>
        public const string ResourceDictionaryName = "NationalInstruments.Compiler.SemanticAnalysis.VIServer";

        /// <summary>
        /// Every descriptor uses the same dictionary name, which must match the ResourceDictionary
        /// metadata exported on VIServerUserMessages so the keys resolve.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        
        /// <summary>
        /// Message descriptor for error that is thrown when an invalid VI Reference input is used with "convert to reference" prim.
        /// </summary>
        public static readonly MessageDescriptor StrictVIRefTypeInputForCallByReference = CreateMessageDescriptor(nameof(StrictVIRefTypeInputForCallByReference));

        /// <summary>
        /// Message descriptor for error that is thrown when a static VI reference is not linked to any VI.
        /// </summary>
        public static readonly MessageDescriptor StaticVIRefNotLinkedToAnyVI = CreateMessageDescriptor(nameof(StaticVIRefNotLinkedToAnyVI));

        /// <summary>
        /// Message descriptor for error that is thrown when a static VI reference does not resolve to any valid target
        /// in the context of the VI. For example, the VI was deleted after the reference was constructed
        /// </summary>
        public static readonly MessageDescriptor StaticVIRefUnresolvedTarget = CreateMessageDescriptor(nameof(StaticVIRefUnresolvedTarget));
    }

    /// <summary>
    /// VI server user messages for errors.
    /// </summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", VIServerErrorMessage.ResourceDictionaryName)]
    public sealed class VIServerUserMessages : IStringResourceProvider
    {
        /// <summary>
        /// Message given when call by reference needs an update to VI Ref type.
        /// </summary>
        public static readonly DfirMessage CallByReferenceRefnumInputConflict = new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.WireBreaking,
            VIServerErrorMessage.StrictVIRefTypeInputForCallByReference);

        /// <summary>
        /// Message given when calling by referencing a prim with a static VI target 
        /// that does not have a value set for the VI on the block diagram.
        /// </summary>
        public static readonly DfirMessage StaticVIReferenceNotLinked = new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            VIServerErrorMessage.StaticVIRefNotLinkedToAnyVI);

        /// <summary>
        /// Message given when calling by referencing a dynamic dispatch method.
        /// </summary>
        public static readonly DfirMessage CallByReferenceConfiguredForDynamicDispatchMethod = new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            AllModelsOfComputationErrorMessages.CallByReferenceConfiguredForDynamicDispatchMethod);


        /// <summary>
        /// Message given when call by reference static target property is not accessible and doesn't exist
        /// in the context of the VI (i.e., it was deleted). Since this is not a resource backed message, we provide a factory
        /// method for instantiating it.
        /// </summary>
        /// <param name="hint">Provides the resolved hint string - it was deleted, etc.</param>
        /// <returns>A <see cref="DfirMessage"/> formatted describing the issue</returns>
        public static DfirMessage CreateStaticVIReferenceUnresolvedTargetError(string hint)
        {
            // A new message is built on each call because the hint attribute differs per target,
            // unlike the shared static message fields.
            var message = new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                VIServerErrorMessage.StaticVIRefUnresolvedTarget);
                // The "Hint" attribute carries the resolved text, for example that the target was
                // deleted, into the formatted message.
                message.AddAttribute("Hint", hint);
            return message;
        }

        #region IStringResourceProvider Members

        /// <see cref="IStringResourceProvider.Descriptions" />
        public ResourceManager Descriptions
        {
            // Message descriptions come from this resource manager; its keys are the descriptor
            // names passed to CreateMessageDescriptor.
            get { return NationalInstruments.Compiler.ErrorStrings.VIServerUserMessages.ResourceManager; }
        }

        /// <see cref="IStringResourceProvider.AttributeTitles" />
        public ResourceManager AttributeTitles
        {
            // Null here means this provider supplies no attribute titles.
            get { return null; }
        }

        /// <see cref="IStringResourceProvider.AttributeValuesTranslator" />
        public Func<string, object, string> AttributeValuesTranslator
        {
            // Null here means attribute values are shown without translation.
            get { return null; }
        }
        #endregion
    }
}
