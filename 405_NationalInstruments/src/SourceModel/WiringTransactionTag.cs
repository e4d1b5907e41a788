namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The kinds of wiring operation that a transaction carries out.
    /// </summary>
    public enum WiringTransaction
    {
        /// <summary>A wire is being started from a terminal or a wire.</summary>
        StartWiring,

        /// <summary>The first stub of a new wire.</summary>
        InitialStubWire,

        /// <summary>A wire being drawn is extended.</summary>
        ExtendWire,

        /// <summary>Wires made by auto wiring.</summary>
        AutoWiring,

        /// <summary>The selection is disconnected from its wires.</summary>
        DisconnectSelection,

        /// <summary>Wires are removed.</summary>
        RemoveWires,

        /// <summary>A wire is tacked down at a point.</summary>
        TackWire,

        /// <summary>The wires are shaped even while wiring.</summary>
        ForceShapingAlways,

        /// <summary>The resulting wire is not selected.</summary>
        DoNotSelectResultingWire
    }

    /// <summary>
    /// The tag of a transaction that wires: its wiring operation. While the open transaction carries one, an interactive
    /// wiring operation is in progress.
    /// </summary>
    public class WiringTransactionTag : ITag
    {
        /// <summary>Initializes a new instance of the <see cref="WiringTransactionTag"/> class.</summary>
        /// <param name="wiringTransaction">The wiring operation.</param>
        public WiringTransactionTag(WiringTransaction wiringTransaction)
        {
            WiringTransaction = wiringTransaction;
        }

        /// <summary>Gets the wiring operation.</summary>
        public WiringTransaction WiringTransaction { get; }

        /// <inheritdoc />
        public string TagName
        {
            get
            {
                switch (WiringTransaction)
                {
                    case WiringTransaction.StartWiring: return "Start_Wiring";
                    case WiringTransaction.InitialStubWire: return "Inital_Stub_Wire";
                    case WiringTransaction.ExtendWire: return "Extend_Wire";
                    case WiringTransaction.AutoWiring: return "Auto_Wire";
                    case WiringTransaction.DisconnectSelection: return "Disconnect_Selection";
                    case WiringTransaction.RemoveWires: return "Remove_Wires";
                    case WiringTransaction.TackWire: return "Tack_Wire";
                    case WiringTransaction.ForceShapingAlways: return "Force_Shaping_Always";
                    default: return string.Empty;
                }
            }
        }

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => false;
    }
}
