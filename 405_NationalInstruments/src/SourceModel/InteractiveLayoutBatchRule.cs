// Written new (declared in no part): the rule 351's and 381's VIs and 238's diagrams add to their rule order by name.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The interactive layout's place in a model's batch rules. The rule makes no edits of its own: the interactive
    /// layout itself runs in <see cref="InteractiveAutoLayoutProjectService"/> after each completed transaction.
    /// </summary>
    public class InteractiveLayoutBatchRule : BatchRule
    {
    }
}
