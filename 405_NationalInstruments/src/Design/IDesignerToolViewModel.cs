namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of a tool of a designer (written new by the p288 group for the data pane provider's contract, which
    /// makes the data tools; the designer's tool framework gives it its members).
    /// </summary>
    public interface IDesignerToolViewModel
    {
    }
}
