using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Helper methods for the GuidedHelpViewModel
    /// </summary>
    public static class GuidedHelpHelper
    {
        /// <summary>
        /// Tries to find the open activity document open in <paramref name="documentManager"/>,
        /// and get its guided help view model. Returns null if the activity document is not open.
        /// </summary>
        /// <param name="documentManager">The IDocumentManager</param>
        /// <returns>returns the GuidedHelpViewModel or null</returns>
        public static GuidedHelpViewModel GetGuidedHelpViewModel(IDocumentManager documentManager)
        {
            if (documentManager != null && documentManager.OpenDocuments != null)
            {
                // Only the first ActivityDocument found is used. If several are open, the others
                // are never considered.
                foreach (Document document in documentManager.OpenDocuments)
                {
                    if (document is ActivityDocument)
                    {
                        // This can still return null when that document has no
                        // ActivityDocumentEditControl.
                        return GetGuidedHelpViewModel((ActivityDocument)document);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the guided help view model associated with a given <paramref name="activityDocument"/>.
        /// </summary>
        /// <param name="activityDocument">The ActivityDocument</param>
        /// <returns>returns the GuidedHelpViewModel</returns>
        public static GuidedHelpViewModel GetGuidedHelpViewModel(ActivityDocument activityDocument)
        {
            // activityDocument must not be null, because Editors is read without a check.
            foreach (DocumentEditControl control in activityDocument.Editors)
            {
                if (control is ActivityDocumentEditControl)
                {
                    // This relies on the edit control's DataContext being a GuidedHelpViewModel.
                    // Any other non-null type makes the cast throw.
                    return (GuidedHelpViewModel)((ActivityDocumentEditControl)control).DataContext;
                }
            }
            return null;
        }
    }
}
