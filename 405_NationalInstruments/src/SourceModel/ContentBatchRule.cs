// Written new (declared in no part): the rule 341's shared resource collections add to their rule order by name.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The content rule's place in a model's batch rules, between the MOC rule and the wiring rule. The rule makes no
    /// edits of its own: nothing in the tree says more of it than its name.
    /// </summary>
    public class ContentBatchRule : BatchRule
    {
    }
}
