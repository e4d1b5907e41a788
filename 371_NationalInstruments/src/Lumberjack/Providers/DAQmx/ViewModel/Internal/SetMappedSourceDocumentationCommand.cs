/*
 * Exposes one lazily created, shared instance of a command specialized for output channel models
 * and registered under a fixed identifier, plus a shared visual factory that yields a text block
 * for it.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetMappedSourceDocumentationCommand : SetMappedSourceDocumentationCommandBase<OutputChannelModel>
    {
        public static ICommandEx Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        public static ICommandVisualFactory VisualFactory
        {
            get
            {
                return _visualFactory.Value;
            }
        }

        /// <summary>
        /// The private constructor makes Instance the only way to obtain the command.
        /// </summary>
        private SetMappedSourceDocumentationCommand() : base("NI.FlexLogger.DAQmxCommands:SetMappedSourceDocumentation") { }

        /// <summary>
        /// Lazy&lt;T&gt; defaults to thread-safe initialization, so concurrent first reads of
        /// Instance or VisualFactory still create one object each.
        /// </summary>
        private static readonly Lazy<ICommandEx> _instance = new Lazy<ICommandEx>(() => new SetMappedSourceDocumentationCommand());
        private static readonly Lazy<ICommandVisualFactory> _visualFactory =  new Lazy<ICommandVisualFactory>(() => { return new SetMappedSourceDocumentationTextBlock(); });
    }
}
