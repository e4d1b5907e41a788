using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Comparison.ViewModel.Preferences
{
    /// <summary>
    /// Temporary settings for compare experience.
    /// These settings will be controlled by compare view only and will go away when the view closes
    /// </summary>
    [Export(typeof(ICompareViewTemporaryConfiguration))]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    public class CompareViewTemporaryConfiguration : ICompareViewTemporaryConfiguration
    {
        /// <summary>
        /// create a new instance
        /// </summary>
        public CompareViewTemporaryConfiguration()
        {
            // Both options start on. The Shared creation policy gives one instance per MEF
            // container, so every importer reads and changes the same values. Nothing in this
            // class stores them.
            ShowPropertyChanges = true;
            AutoPopupObjectListForGroup = true;
        }

        /// <summary>
        /// Whether we should show property changes in decomposed comparison results
        /// </summary>
        public bool ShowPropertyChanges { get; set; }

        /// <summary>
        /// Whether compare view we should pop up the object list when a group is selected
        /// </summary>
        public bool AutoPopupObjectListForGroup { get; set; }
    }
}
