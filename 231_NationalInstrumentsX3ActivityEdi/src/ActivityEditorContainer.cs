using System.ComponentModel.Composition;
using System.Windows.Controls;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// A ViewModel that can be used to render the activity editor template control 
    /// without need to navigate into a slide.
    /// </summary>
    public class FakeViewModelForThumbnail
    {       
        /// <summary>
        /// The only member, so a template given this object as its data context can resolve
        /// EditMode and no other binding.
        /// </summary>
        public bool EditMode { get; set; }
       
    }

    /// <summary>
    /// User Control defining the slide editing grid.
    /// </summary>
    public partial class ActivityEditorContainer : UserControl
    {
        /// <summary>
        /// The slide editing grid is built entirely by InitializeComponent.
        /// </summary>
        public ActivityEditorContainer()
        {
            InitializeComponent();
         
        }
    }
}
