/*
 * One compiler symbol row: a settable name paired with a settable value.
 */
namespace NationalInstruments.ComponentEditor.Design
{
    public interface ICompilerSymbolViewModel
    {
        string SymbolName { get; set; }
        string Value { get; set; }
    }
}
