/*
 * Adds cluster support on top of a literal behavior, with a fixed "Cluster" facade, empty text, a
 * 10 by 10 minimum size and the owner as its control model when the owner is an IControlModel. Its
 * one piece of state is the auto-arrange setting, which is changed through the transaction system
 * and exposed as a property symbol serialized as an enum with a default of None.
 */
using System.Xml.Linq;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;
using NationalInstruments.Controls;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Provides support for clusters.
    /// </summary>
    public class ClusterBehavior : LiteralBehavior, IClusterBehavior
    {
        private ClusterAutoArrange _autoArrange;
        private const string ElementName = "ClusterBehavior";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // Pairs ElementName with the MocCommon namespace, the same pair the factory attribute
            // registers, so a saved element maps back to Create.
            get { return XName.Get(ElementName, XmlNamespaces.MocCommon); }
        }

        /// <summary>
        /// Factory method for ClusterBehavior
        /// </summary>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static ClusterBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            var clusterBehavior = new ClusterBehavior();
            // The protected constructor leaves the behavior bare, so Initialize must run on the
            // create info before the instance is returned.
            clusterBehavior.Initialize(elementCreateInfo);

            return clusterBehavior;
        }

        /// <summary>
        /// Constructs a ClusterBehavior
        /// </summary>
        protected ClusterBehavior()
        {
        }

        /// <inheritdoc/>
        public override string Facade => "Cluster";

        /// <inheritdoc/>
        public override string Text => string.Empty;

        /// <inheritdoc/>
        public override SMSize MinimumSize => new SMSize(10, 10);

        /// <inheritdoc/>
        public override IControlModel Model => Owner as IControlModel;

        /// <inheritdoc/>
        public ClusterAutoArrange AutoArrange
        {
            get { return _autoArrange; }

            set
            {
                // The old value is kept so the transaction item records both the before and after
                // values.
                ClusterAutoArrange previous = _autoArrange;
                _autoArrange = value;

                // Enlists the change in the current transaction; the callback is handed a value to
                // apply when the item is replayed.
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "AutoArrange",
                    previous,
                    _autoArrange,
                    (ClusterAutoArrange comboBoxContent, TransactionItemCallbackReason _) =>
                    {
                        // Writes the field directly rather than through the setter, so a replay
                        // does not enlist a second transaction item.
                        _autoArrange = comboBoxContent;
                    }, TransactionHints.Visual);
            }
        }

        /// <summary>
        /// Property descriptors for <see cref="ClusterBehavior"/>.
        /// </summary>
        public static readonly PropertySymbol AutoArrangePropertySymbol =
            ExposeStaticProperty<ClusterBehavior>(nameof(AutoArrange),
                                  obj => obj.AutoArrange,
                                  (obj, value) => obj.AutoArrange = (ClusterAutoArrange)value,
                                  PropertySerializers.CreateEnumSerializer<ClusterAutoArrange>(),
                                  ClusterAutoArrange.None);
    }
}
