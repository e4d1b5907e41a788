namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation): the test the edit commands of 351's VI document run before
    // they offer an edit of the active editor's code.
    public partial class DocumentEditControl
    {
        /// <summary>Gets whether an edit site's active edit control can be edited (there is one and it is not read-only,
        /// as it is while its code runs).</summary>
        /// <param name="site">The edit site.</param>
        /// <returns>True when the active edit control can be edited.</returns>
        public static bool IsEditorNotReadOnly(DocumentEditSite site)
        {
            var editControl = site?.EditControl;
            return editControl != null && !editControl.IsReadOnly;
        }
    }
}
