using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The passes of a transaction's rules a rule asks to run in (<see cref="ModelBatchRule.InitializeForTransaction"/>):
    /// the intermediate pass runs first over the transaction's items, then the final pass over the items of the
    /// transaction and of the intermediate pass.
    /// </summary>
    [Flags]
    public enum ModelBatchRuleExecuteLevels
    {
        /// <summary>The rule does not run for the transaction.</summary>
        None = 0,

        /// <summary>The same as <see cref="None"/>.</summary>
        Nothing = None,

        /// <summary>The rule runs in the intermediate pass.</summary>
        Intermediate = 1,

        /// <summary>The same as <see cref="Intermediate"/>.</summary>
        IntermediateRules = Intermediate,

        /// <summary>The rule runs with the model's own rules: the same as <see cref="Intermediate"/>.</summary>
        Model = Intermediate,

        /// <summary>The rule runs in the final pass.</summary>
        Final = 2,

        /// <summary>The same as <see cref="Final"/>.</summary>
        FinalRules = Final,

        // The names 309's batch rules use: a rule that runs while the transaction's changes are made, before the final
        // pass, runs in the intermediate pass; one that runs after them in the final pass; AllLevels in both.
        PreExecuteRule = Intermediate,
        DuringTransaction = Intermediate,
        Transaction = Intermediate,
        AfterTransaction = Final,
        AllLevels = Intermediate | Final,

        // The names 341's label rule uses for the documents a rule runs for, its own (local) and the root one: a
        // transaction manager here runs its own document's rules, so both are the pass a rule runs in by default.
        Local = Final,
        RootDocument = Final,

        // The name 351's loop rule returns to run with the intermediate rules.
        ExecuteIntermediates = Intermediate,

        // The names 372's statistics rules return: a rule for property changes and one for components added or removed,
        // both run while the changes are made.
        PropertyChanged = Intermediate,
        AddRemove = Intermediate,

        // The names 371's batch rules return: a rule that runs while the changes are made (DuringDo) or before the
        // validation (PreValidate) runs in the intermediate pass, one that validates the model after them in the final
        // pass; Inner | Outer (always together) runs in both.
        DuringDo = Intermediate,
        PreValidate = Intermediate,
        Inner = Intermediate,
        Outer = Final,
        ModelValidation = Final,
        Validate = Final,

        // The names 371's TEDS scan rule returns together ("runs deferred, after the transaction's other property
        // changes"): the final pass, as AfterTransaction.
        Delegated = Final,
        Deferred = Final,

        // Values 351's nodes name (plain values; nothing here gives them behaviour of their own).
        AllTransactionsDuringModelLoad = 1 << 2,
        ContentChange = 1 << 3,
        OnExecute = 1 << 4,
    }
}
