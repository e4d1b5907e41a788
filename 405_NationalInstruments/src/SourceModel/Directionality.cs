using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The direction of a panel control's data: a control (an input the user writes) or an indicator (an output the
    /// program writes). The panel model names the same direction from the control's side (Control/Indicator), from the
    /// data's side (Input/Output) and from the binding's side (Source/Sink); the names of one direction share its value.
    /// </summary>
    [Flags]
    public enum Directionality
    {
        /// <summary>No direction has been set.</summary>
        Unset = 0,

        /// <summary>No direction is known (same as <see cref="Unset"/>).</summary>
        Unknown = Unset,

        /// <summary>No direction is specified (same as <see cref="Unset"/>).</summary>
        Unspecified = Unset,

        /// <summary>The data flows into the program: the user writes the value.</summary>
        Input = 1,

        /// <summary>The data flows out of the program: the value is shown to the user.</summary>
        Output = 2,

        /// <summary>Both directions (a factory that creates controls and indicators).</summary>
        Both = Input | Output,

        /// <summary>A control: the same as <see cref="Input"/>.</summary>
        Control = Input,

        /// <summary>An indicator: the same as <see cref="Output"/>.</summary>
        Indicator = Output,

        /// <summary>A binding's source, a control the user writes: the same as <see cref="Input"/>.</summary>
        Source = Input,

        /// <summary>A binding's sink, an indicator: the same as <see cref="Output"/>.</summary>
        Sink = Output,
        // The names 362's list box, data grid, waveform viewer and numeric commands use.
        InputOutput = Both,
        ToServer = Input,
        FrontPanelIndicator = Output,
        DirectionIndicator = Output,
        // The time stamp text box's names: a box the user can write is a control, a read-only one an indicator.
        Writable = Input,
        ReadOnly = Output,

        // Values 362's data grid and table editors name (plain values; nothing here gives them behaviour of their own).
        FromDiagram = 1 << 2,
    }
}
