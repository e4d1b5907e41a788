namespace NationalInstruments.Design
{
    // Written new: the selection tool's setting for delayed rules, as the diagram controls that make their tools set it
    // (351's test panel diagram, 381's dataflow diagram). 405's transactions run all their rules when they commit: nothing
    // here delays a rule, so each setting gives what AlwaysEvaluate names; the tool only holds the value it is given.

    /// <summary>Whether the selection tool's edits may leave some of the transaction rules to run later.</summary>
    public enum SelectionToolDelayedRulesUse
    {
        /// <summary>Rules are not delayed.</summary>
        Off,

        /// <summary>Rules may be delayed while the user edits.</summary>
        AllowDelayedRules,

        /// <summary>Rules are always evaluated at once.</summary>
        AlwaysEvaluate
    }

    /// <summary>The selection tool's delayed-rules setting.</summary>
    public partial class SelectionToolViewModel
    {
        /// <summary>Gets or sets whether the tool's edits may delay rules (<see cref="SelectionToolDelayedRulesUse.Off"/> by default).</summary>
        public SelectionToolDelayedRulesUse AllowDelayedRules { get; set; }
    }
}
