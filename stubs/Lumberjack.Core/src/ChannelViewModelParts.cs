// Stand-in for the data-logging program's core: the parts of the channel rows' and processing elements' view models
// that the calculated-channel provider's (372) view models call (a row's channel and host, its alarm ranges, a
// processing element's service queries, its configuration popups, a removed processing element), written from their
// calls only. The host's alarm configuration and its configuration dialogs are absent: a row has no alarm range, and a
// popup request goes to whoever listens for it.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    public abstract partial class BaseIOChannelViewModel
    {
        /// <summary>The row's channel.</summary>
        public new SubsystemChannel Model => (SubsystemChannel)base.Model;

        /// <summary>The host of the row's channel.</summary>
        public ICompositionHost Host => Model.Host;
    }

    public abstract partial class ConfigurableChannelViewModel
    {
        /// <summary>The alarm ranges a graph of the channel shows (the host's alarm configuration is absent: none).</summary>
        public IReadOnlyList<AlarmRange> AlarmRanges { get; } = Array.Empty<AlarmRange>();
    }

    /// <summary>A channel row whose configuration popup was asked for.</summary>
    public sealed class ChannelPopupRequestedEventArgs : EventArgs
    {
        public ChannelPopupRequestedEventArgs(IIOChannel channel)
        {
            Channel = channel;
        }

        public IIOChannel Channel { get; }
    }

    public abstract partial class BaseProcessingElementViewModel : IQueryService, IChainedService, IWeightedService
    {
        /// <summary>The configuration dialog last opened for a row of the element (set by whoever opens it).</summary>
        public System.Windows.Window LastOpenedDialog { get; set; }

        /// <summary>Raised when the configuration popup of a row is asked for.</summary>
        public event EventHandler<ChannelPopupRequestedEventArgs> ChannelPopupRequested;

        /// <summary>Asks for the configuration popup of a row of the element.</summary>
        protected void OnPopupRequestedForChannelRow(IIOChannel channel)
        {
            ChannelPopupRequested?.Invoke(this, new ChannelPopupRequestedEventArgs(channel));
        }

        /// <summary>Shows next to a command's control the first error on the command's channel (none clears it).</summary>
        public void CheckForErrorAndUpdateVisual(ICommandParameter parameter)
        {
            var channel = parameter.Parameter as SubsystemChannel;
            var message = channel?.MessageScope?.AllMessages.GetMessages(channel).OfType<IMessage>()
                .FirstOrDefault(m => m.Severity == MessageSeverity.Error);
            PropertySymbolCommandWithErrors.ShowErrorMessage(message, parameter);
        }

        /// <summary>The element's view model stands for itself in a query.</summary>
        public virtual QueryResult<T> QueryService<T>()
            where T : class => new QueryResult<T>(this as T);

        public virtual double GetWeight<T>() => 0;

        public virtual bool GetHandled<T>() => false;
    }

    public sealed partial class ChannelViewModelCollection : IDisposable
    {
        /// <summary>Cleans up the rows and empties the collection.</summary>
        public void Dispose()
        {
            foreach (var row in this.ToList())
            {
                row.CleanUp();
            }
            Clear();
        }
    }

    public static class ChannelProviderHostExtensions
    {
        /// <summary>Takes a processing element's channels out of the host's active system.</summary>
        public static void RemoveChannelProvider(this ICompositionHost host, ProcessingElementModel provider) =>
            host.ActivePefSystemManager().RemoveChannelProvider(provider);
    }
}
