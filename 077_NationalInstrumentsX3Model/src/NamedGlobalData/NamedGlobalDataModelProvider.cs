using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Shell;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.X3.Model.NamedGlobalData
{
    /// <summary>
    /// This object provides instances of the Named Global Data model.
    /// </summary>
    [Export]
    public class NamedGlobalDataModelProvider
    {
        /// <summary>
        /// Current Document Manager
        /// </summary>
        [Import]
        public IDocumentManager DocumentManager { get; set; }

        /// <summary>
        /// Gets The Named Global data model of the project if it exists
        /// else will return null. Could be null if project is not loaded.
        /// </summary>
        public NamedGlobalDataModel Model
        {
            get
            {
                // DocumentManager stays null until composition imports it, so the getter returns
                // null then.
                if (DocumentManager != null)
                {
                    // Takes the first ProjectSettings child and the first NamedGlobalDataModel
                    // under it; further matches are ignored. ActiveProject itself is dereferenced
                    // without a check.
                    var projSettings = DocumentManager.ActiveProject.Children.OfType<ProjectSettings>().FirstOrDefault();
                    if (projSettings != null)
                        return projSettings.Children.OfType<NamedGlobalDataModel>().FirstOrDefault();
                }
                // Reached when composition has not run or no ProjectSettings child exists.
                return null;
            }
        }
    }
}
