namespace NationalInstruments.Shell
{
    /// <summary>
    /// Written new (declared in no part of this generation; 212's compare document and 309's clone paths read it): the view
    /// model of a <see cref="SplitEditControl"/>, which gives the view models of its two editors and of the one the user
    /// works in.
    /// </summary>
    public class SplitEditControlViewModel : DocumentEditControlViewModel
    {
        /// <summary>Gets the view model of the editor shown above, or null before the split edit control is initialized.</summary>
        public DocumentEditControlViewModel FirstViewModel => ViewModelOf((EditControl as SplitEditControl)?.FirstEditControl);

        /// <summary>Gets the view model of the editor shown below, or null when there is none.</summary>
        public DocumentEditControlViewModel SecondViewModel => ViewModelOf((EditControl as SplitEditControl)?.SecondEditControl);

        /// <summary>Gets the view model of the editor the user works in.</summary>
        public DocumentEditControlViewModel ActiveViewModel => (EditControl?.EditorInfo as SplitEditControlInfo)?.SecondIsActive == true ? SecondViewModel : FirstViewModel;

        private static DocumentEditControlViewModel ViewModelOf(DocumentEditControl editControl)
        {
            return editControl == null ? null : editControl.ViewModel ?? new DocumentEditControlViewModel { EditControl = editControl };
        }
    }
}
