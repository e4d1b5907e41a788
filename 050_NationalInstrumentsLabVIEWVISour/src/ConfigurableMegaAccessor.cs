/*
 * Node for a configurable method call that resists deletion: CanDelete is true only while
 * ForceDeleting is set, and changes to ForceDeleting are recorded in the transaction so they can
 * be undone. It is never reparentable. It takes its block-definition name and its terminal method
 * from the enclosing virtual instrument. CreateTerminal keeps only terminals whose direction
 * matches ConfigurableMegaAccessorType and flips their direction. Visitors that implement
 * IVirtualInstrumentVisitor receive a dedicated callback.
 */
using System.Windows;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// A configurable mega accessor node.
    /// </summary>
    public class ConfigurableMegaAccessor : ConfigurableMethodCall
    {
        /// <summary>
        /// Property name used when the ForceDeleting change is enlisted in the transaction.
        /// </summary>
        private const string ForceDeletingPropertyName = "ForceDeleting";
        private bool _forceDeleting;

        /// <summary>
        /// Decides which requested terminal direction CreateTerminal keeps.
        /// </summary>
        public ConfigurableMegaAccessorType ConfigurableMegaAccessorType { get; set; }

    	/// <summary>
        /// Constructor for instances of <see cref="ConfigurableMegaAccessor"/>.
        /// </summary>
        public ConfigurableMegaAccessor()
            : base()
        {
            // Target is built from GlobalTargetNamespace and a fixed name.
            Target = new QualifiedName(new[] { GlobalTargetNamespace, @"ConfigurableMegaAccessor" });
        }

        /// <summary>
        /// Name of the enclosing virtual instrument, or QualifiedName.Empty when none is found.
        /// </summary>
        public override QualifiedName NameForBlockDefinition
        {
            get
            {
                var vi = VirtualInstrument.GetVirtualInstrument(this);
                if (vi != null)
                {
                    return vi.Name;
                }
                return QualifiedName.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [force deleting] - this will allow you to forcefully delete the mega accessor.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [force deleting]; otherwise, <c>false</c>.
        /// </value>
        public bool ForceDeleting
        {
            get
            {
                return _forceDeleting;
            }
            set
            {
                // Setting the current value records nothing.
                if (value != _forceDeleting)
                {
                    _forceDeleting = value;
                    // Because the flag is boolean and has just changed, the old value is its
                    // negation; the undo callback writes the field directly, which skips the
                    // setter and avoids enlisting again.
                    TransactionRecruiter.EnlistPropertyItem(this, ForceDeletingPropertyName, !_forceDeleting, _forceDeleting, (t, _) => _forceDeleting = t);
                }
            }
        }

        /// <summary>
        /// False by default, so ordinary deletion is refused until ForceDeleting is set.
        /// </summary>
        public override bool CanDelete
        {
            get
            {
                return ForceDeleting;
            }
        }

        public void ForceDelete()
        {
            // The flag must be set before Delete so that CanDelete reports true; it stays true
            // afterwards.
            ForceDeleting = true;
            Delete();
        }

        /// <summary>
        /// Reparentable is false.  This element should never move around.
        /// </summary>
        public override bool Reparentable
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc/>
        protected override NodeTerminal CreateTerminal(Direction direction, IDataType dataType, string identifier, string name, Rect bounds, Point hotPoint)
        {
            // Sequence-wire terminals and the terminal with this identifier are never created, and
            // null is returned for them.
            if (dataType != X3SequenceWireDataType.DataType &&
                identifier != "InterruptsToListenFor_16B03592_CD76_4D58_8DC3_E3C3091E327A")
            {
                // this class represent the opposite of what its name suggests, so you have to do inverts here
                if ((direction == Direction.Input && ConfigurableMegaAccessorType == ConfigurableMegaAccessorType.Input) ||
                    (direction == Direction.Output && ConfigurableMegaAccessorType == ConfigurableMegaAccessorType.Output))
                {
                    // just invert direction because we are inside
                    var terminal = base.CreateTerminal(direction == Direction.Input ? Direction.Output : Direction.Input, dataType, identifier, name, bounds, hotPoint);
                    return terminal;
                }
            }
           // Also reached when the requested direction does not match the type; for example, an
           // Input accessor asked for an Output terminal gets null.
           return null;
        }

        protected override IMethodBase MethodInfoForTerminals
        {
            get
            {
                // Same result as returning the lookup directly, since null passes through either
                // way.
                var meth = VirtualInstrument.GetVirtualInstrument(this);
                if (meth != null)
                    return meth;
                return null;
            }
        }

        public override bool NoTargetInDFIR
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The base visit runs before or after the specific callback depending on BaseCalling, and
        /// other visitors receive only the base visit.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor instrumentVisitor = visitor as IVirtualInstrumentVisitor;

            if (instrumentVisitor != null)
            {
                if (instrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeChildren)
                    base.AcceptVisitor(visitor);
                instrumentVisitor.VisitConfigurableMegaAccessor(this);
                if (instrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterChildren)
                    base.AcceptVisitor(visitor);
            }
            else
                base.AcceptVisitor(visitor);
        }
    }
}
