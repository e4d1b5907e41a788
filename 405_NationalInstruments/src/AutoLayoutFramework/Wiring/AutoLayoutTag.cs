using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.AutoLayoutFramework.Wiring
{
    // Written new (declared in no part): the tag of the transactions an auto layout makes, read by the interactive auto
    // layout service (InteractiveAutoLayoutProjectService) so that a layout's own transactions don't start another.

    /// <summary>The operations an auto layout performed in a transaction.</summary>
    [Flags]
    public enum AutoLayoutOperations
    {
        /// <summary>None.</summary>
        None = 0,

        /// <summary>Nodes joined by a new wire were aligned.</summary>
        InteractiveAlignNodes = 1,

        /// <summary>Nodes were moved out of the way of a placed node.</summary>
        InteractiveAvoidOverlaps = 2,

        /// <summary>A whole diagram was laid out.</summary>
        FullAutoLayout = 4,
    }
}

namespace NationalInstruments.SourceModel
{
    using NationalInstruments.AutoLayoutFramework.Wiring;

    // In the model's namespace: the rules and views that test a transaction for it (341, 351, 381) import only
    // NationalInstruments.SourceModel.

    /// <summary>Marks a transaction made by an auto layout, with the operations it performed.</summary>
    public class AutoLayoutTag : BasicTag
    {
        /// <summary>Initializes a new instance of the <see cref="AutoLayoutTag"/> class. The interactive layouts name the first
        /// two arguments, the converter's whole-diagram layouts the last two (one constructor: both forms have the same types).</summary>
        /// <param name="isAtomicAction">Whether the layout's edits form one atomic action.</param>
        /// <param name="mayDeferUntilSave">Whether the layout may be put off until the file is saved.</param>
        /// <param name="operations">The operations performed.</param>
        /// <param name="restrictionEnabled">Whether the layout was restricted (kept, not read).</param>
        /// <param name="correctTextSizeEnabled">Whether text sizes were corrected (kept, not read).</param>
        public AutoLayoutTag(bool isAtomicAction = false, bool mayDeferUntilSave = false, AutoLayoutOperations operations = AutoLayoutOperations.None, bool restrictionEnabled = false, bool correctTextSizeEnabled = false)
            : base(nameof(AutoLayoutTag))
        {
            IsAtomicAction = isAtomicAction;
            MayDeferUntilSave = mayDeferUntilSave;
            Operation = operations;
            RestrictionEnabled = restrictionEnabled;
            CorrectTextSizeEnabled = correctTextSizeEnabled;
        }

        /// <summary>Gets whether the layout was restricted.</summary>
        public bool RestrictionEnabled { get; }

        /// <summary>Gets whether text sizes were corrected.</summary>
        public bool CorrectTextSizeEnabled { get; }

        /// <summary>Gets whether the layout's edits form one atomic action.</summary>
        public bool IsAtomicAction { get; }

        /// <summary>Gets whether the layout may be put off until the file is saved.</summary>
        public bool MayDeferUntilSave { get; }

        /// <summary>Gets or sets the operations performed (a later pass adds its own).</summary>
        public AutoLayoutOperations Operation { get; set; }

        /// <summary>Gets or sets whether a loop's batch rule still places the loop's tunnels in this transaction
        /// (false when the layout places them itself).</summary>
        public bool LoopRuleShouldHandleTunnels { get; set; } = true;
    }
}
