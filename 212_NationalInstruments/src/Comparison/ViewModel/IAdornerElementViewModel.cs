namespace NationalInstruments.Comparison.ViewModel
{
    /// <summary>
    /// Marks a view model whose view the compare view adorns (a group or an object of one side).
    /// </summary>
    public interface IAdornerElementViewModel
    {
    }
}
