namespace NationalInstruments.Design
{
    // Written new (no part declares it): what started a movement of a designer's elements, as 351's VI reference view
    // models read it from ReparentingInformation.MovementContext to decide what becomes of a node dropped on them.

    /// <summary>What started a movement of a designer's elements.</summary>
    public enum MovementSource
    {
        /// <summary>Not told by what started the movement.</summary>
        Unknown,

        /// <summary>The user dragged the elements on a block diagram.</summary>
        BlockDiagramWithModelDrag,

        /// <summary>The elements were put next to a loop on a block diagram.</summary>
        BlockDiagramNextToLoop,

        /// <summary>The elements moved on a block diagram without a drag.</summary>
        BlockDiagramNoDrag,

        /// <summary>The elements moved as a block diagram scrolled itself.</summary>
        BlockDiagramAutoScroll,

        /// <summary>The elements are a copy.</summary>
        Copy,

        /// <summary>The elements are a duplicate.</summary>
        Duplicate,

        /// <summary>New elements made by a paste.</summary>
        NewFromPaste,

        /// <summary>Existing elements moved by a paste.</summary>
        ExistingFromPaste,

        /// <summary>The elements were just created.</summary>
        Create,

        /// <summary>The elements came in by a transaction, not by a drag (the name 341's usage log gives).</summary>
        TransactionManager,
    }
}
