namespace NationalInstruments.ContextualHelp
{
    // Written new (declared in no part): the context help service of a designer's view model; part 318's LabelViewModel
    // takes its owner's, so the label shows its owner's help. No built file asks it for more than itself.

    /// <summary>The service that gives the context help of a view model.</summary>
    public interface IContextHelpInfoService
    {
    }
}
