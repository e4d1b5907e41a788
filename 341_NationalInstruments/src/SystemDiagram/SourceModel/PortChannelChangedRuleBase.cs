using System.Linq;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Base class for rules that need fire changed events when existing 'Ports' have channels changed.
    /// </summary>
    public abstract class PortChannelChangedRuleBase : FilteredRule
    {
        /// <summary>
        /// Invoked when the channel of a port that is in the tree changes.
        /// </summary>
        protected abstract void OnPortChannelChanged(IPort port, IChannel newChannel);

        /// <inheritdoc />
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            // Only ports that are rooted in the tree are reported, so ports that are detached or
            // being built raise nothing.
            foreach (var view in provider.QueryFilter<TypeFilteredTransactionCache>()
                .OfType<TypedPropertyTransactionItem<Channel>>()
                .Where((x) => (x.TargetElement as IPort)?.IsRooted() == true))
            {
                // The new value is passed as null when it does not implement IChannel.
                OnPortChannelChanged(view.TargetElement as IPort, view.NewValue as IChannel);
            }
        }
    }
}
