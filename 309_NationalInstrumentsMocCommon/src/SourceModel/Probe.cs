using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Represents a flag (e.g. a marker on the block diagram, or in the project) that sets up a probe for debugging.
    /// </summary>
    public abstract class Probe : DiagramFlag
    {
        /// <summary>
        /// The symbol for the value of the ProbeState's DynamicProperty
        /// </summary>
        public static readonly PropertySymbol ProbeStatePropertySymbol = Element.ExposeStaticProperty<Probe>("State",
                                                                                        obj => obj.ProbeState,
                                                                                        (obj, value) => obj.ProbeState = (ProbeState)value,
                                                                                        PropertySerializers.CreateEnumSerializer<ProbeState>(),
                                                                                        ProbeState.Collapsed);

        /// <summary>
        /// The symbol for the value of the DataViewIdentifier's DynamicProperty
        /// </summary>
        public static readonly PropertySymbol DataViewPropertySymbol = Element.ExposeStaticProperty<Probe>("DataView",
                                                                                          obj => obj.DataViewIdentifier,
                                                                                          (obj, value) => obj.DataViewIdentifier = (string)value,
                                                                                          PropertySerializers.StringSerializer,
                                                                                          string.Empty);

        /// <summary>
        /// Empty rather than null so comparisons and serialization need no null check.
        /// </summary>
        private string _dataViewIdentifier = string.Empty;
        /// <summary>
        /// NaN marks a size the user has not set; NaN != NaN, so setting NaN again still counts as
        /// a change and enlists a notification.
        /// </summary>
        private float _width = float.NaN;
        private float _height = float.NaN;
        private ProbeState _state;

        private OwnerComponentCollection _components;

        /// <summary>
        /// Default constructor (used by the deserializer)
        /// </summary>
        protected Probe()
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other">Source of copy</param>
        /// <param name="linkedEnvoy">Envoy to associate this watch to</param>
        protected Probe(Probe other, Envoy linkedEnvoy)
            : base(other, linkedEnvoy, ProbeOrBreakpoint.GetDiagramFlagIndex(linkedEnvoy, other.ConnectableId))
        {
            // Only the display format is copied here; size, state and data view keep their
            // defaults.
            DisplayFormat = other.DisplayFormat;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other">Source of copy</param>
        protected Probe(DiagramFlag other)
            : base(other)
        {
            // Any diagram flag can be the source, but probe-specific settings are copied only when
            // it is a probe.
            if (other is Probe)
            {
                var otherProbe = (Probe)other;
                _dataViewIdentifier = otherProbe.DataViewIdentifier;
                _height = otherProbe.Height;
                _state = otherProbe.ProbeState;
                _width = otherProbe.Width;
                DisplayFormat = otherProbe.DisplayFormat;
            }
        }

        /// <summary>
        /// Constructor to use when associating the flag with an element (e.g. diagram).
        /// </summary>
        /// <param name="element">The element to associate the flag with.</param>
        protected Probe(Element element) : base(element, ProbeOrBreakpoint.GetDiagramFlagIndex(element))
        {
        }

        /// <summary>
        /// Sets <see cref="Identifier"/> for the probe's envoy and element; the kinds of probe set it (a VI's probe names
        /// the probed content), this base leaves it as it is.
        /// </summary>
        protected virtual void UpdateIdentifier()
        {
        }

        /// <inheritdoc />
        protected override void OnEnvoyChanged(Envoy oldEnvoy)
        {
            base.OnEnvoyChanged(oldEnvoy);
            if (Envoy != null)
            {
                // The identifier is recomputed whenever a new envoy is attached, so it follows the
                // linked item.
                UpdateIdentifier();
            }
        }

        /// <inheritdoc />
        protected override void OnElementChanged()
        {
            base.OnElementChanged();
            if (Element != null)
            {
                // The old identifier is captured before the update so listeners can match the
                // probe by its previous key.
                var existingIdentifier = Identifier;
                UpdateIdentifier();
                ProbeIdentifierChanged?.Invoke(this, new ProbeIdentifierChangedEventArgs(this, existingIdentifier));
            }
        }

        /// <summary>
        /// The width of the probe
        /// </summary>
        public float Width
        {
            get { return _width; }
            set
            {
                if (_width != value)
                {
                    _width = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(Width));
                }
            }
        }

        /// <summary>
        /// The height of the probe
        /// </summary>
        public float Height
        {
            get { return _height; }
            set
            {
                if (_height != value)
                {
                    _height = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(Height));
                }
            }
        }

        /// <summary>
        /// This is the title of the probe, shown in the title bar
        /// </summary>
        public virtual string ProbeTitle
        {
            // Defaults to the flag's location; subclasses may show a different title.
            get { return Location; }
        }

        /// <summary>
        /// The state of the probe, collapsed or docked
        /// </summary>
        public ProbeState ProbeState
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    _state = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(ProbeState));
                }
            }
        }

        /// <summary>
        /// A generic identifier that the UI can use to potentially locate a data view of the probe contents
        /// </summary>
        public string DataViewIdentifier
        {
            get { return _dataViewIdentifier; }
            set
            {
                if (_dataViewIdentifier != value)
                {
                    _dataViewIdentifier = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(DataViewIdentifier));
                }
            }
        }

        /// <summary>
        /// An event that should be raised whenever a probe's identifier has changed.
        /// </summary>
        public event EventHandler<ProbeIdentifierChangedEventArgs> ProbeIdentifierChanged;

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get { return _components ?? (_components = new OwnerComponentCollection(this)); }
        }

        /// <summary>
        /// The display format that the user wishes the probe to show.
        /// </summary>
        public DataDisplayFormat DisplayFormat
        {
            get
            {
                // The display format is stored as a component, so it is serialized with the probe;
                // only the first one is used.
                return Components.OfType<DataDisplayFormat>().FirstOrDefault();
            }
            set
            {
                var currentDisplayFormat = DisplayFormat;
                if (currentDisplayFormat != null)
                {
                    // Removing first keeps at most one display format component.
                    RemoveComponent(currentDisplayFormat);
                }

                if (value != null)
                {
                    AddComponent(value);
                }

                // Enlisted even when the same format is reassigned, unlike the other setters.
                TransactionRecruiter.EnlistPropertyChanged(this, nameof(DisplayFormat));
            }
        }

        /// <summary>
        /// The data type of the probe
        /// </summary>
        public abstract ValriTor DataType { get; }

        /// <summary>
        /// The location of the probe (a MIE identifier for a wire, or relative identifier for a block diagram object)
        /// </summary>
        public string Identifier { get; protected set; }

        /// <summary>
        /// The connectable (such as a wire) the probe is associated with; null when it is not associated with one.
        /// </summary>
        public Connectable Connectable => Element as Connectable;

        /// <inheritdoc />
        protected override void OnAbsoluteNameChanged(object sender, EnvoyNameChangeEventArgs args)
        {
            string existingIdentifier = Identifier;
            // The identifier is read before the base updates names, so the event carries the old
            // value.
            base.OnAbsoluteNameChanged(sender, args);
            ProbeIdentifierChanged?.Invoke(this, new ProbeIdentifierChangedEventArgs(this, existingIdentifier));
        }

        /// <inheritdoc />
        public override void ReassociateWithElement(Element element)
        {
            var connectable = element as Connectable;
            if (connectable == null)
            {
                // Probes can only be attached to a connectable such as a wire.
                throw new InvalidOperationException("Probes can only be associated with a Connectable");
            }
            else if (!connectable.GetProbes<Probe>().Any()) //Note this is looking at the ProbeManager, not the probes of the object.
            {
                connectable.AddProbe(this);
            }

            // Reassociation in the base runs after the probe is registered with the manager.
            base.ReassociateWithElement(element);
        }

        /// <inheritdoc />
        protected override IEnumerable<DiagramFlag> GetDiagramFlagsForConnectable(Connectable connectable)
        {
            return connectable.GetProbes<Probe>();
        }
    }
}
