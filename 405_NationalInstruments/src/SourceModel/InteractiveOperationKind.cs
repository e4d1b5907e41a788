using System;

namespace NationalInstruments.SourceModel
{
    // Written new: the kinds of the designer's interactive operations, which part 318's HTML view models pass on to the
    // panel's page (its edit control ends a selection transfer) and the interactive auto layout checks for a keyboard move;
    // the later values are the kinds 341's system diagram names (plain values: nothing in 405 tags them).
    /// <summary>
    /// The kind of an interactive operation of the designer; kinds combine as flags.
    /// </summary>
    [Flags]
    public enum InteractiveOperationKind
    {
        /// <summary>No operation.</summary>
        None = 0,

        /// <summary>Elements are created, for example dropped from a palette.</summary>
        Create = 1 << 0,

        /// <summary>Elements are moved by the pointer.</summary>
        Move = 1 << 1,

        /// <summary>Elements are moved by the keyboard.</summary>
        KeyboardMove = 1 << 2,

        /// <summary>The selection is transferred to a newly placed element.</summary>
        TransferSelection = 1 << 3,
        // An element created from a palette selection (dropped or placed from the palette).
        SelectFromPalette = 1 << 4,

        /// <summary>A wire is drawn (341's cable wiring tool begins its transaction with it; its parts view checks it).</summary>
        Wiring = 1 << 5,

        /// <summary>Elements are pasted (341's rules and usage log tell a paste by it).</summary>
        Paste = 1 << 6,

        /// <summary>Elements are resized by the pointer.</summary>
        Resize = 1 << 7,

        /// <summary>Elements are moved and given another owner (341's system diagram tells such a move by it).</summary>
        MoveAndReparent = 1 << 8,

        /// <summary>A transaction is undone.</summary>
        UndoingOperation = 1 << 9,

        /// <summary>A transaction is redone.</summary>
        RedoingOperation = 1 << 10,

        /// <summary>Another name for <see cref="UndoingOperation"/> (341's software-on-root rule names it so).</summary>
        Undo = UndoingOperation,

        // Values 381's sequence structure rule and subVI creation tag and check (plain values).
        Separate = 1 << 11,
        StructuralChange = 1 << 12,
    }
}
