/*
 * Editor control for an activity document. On initialization it asks the host for a
 * GuidedHelpViewModel, initializes it with the first child of the document's activity, and binds
 * it as the data context.
 */
using System.Windows.Controls;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    public partial class ActivityDocumentEditControl : SourceModel.Shell.DocumentEditControl
    {
        public ActivityDocumentEditControl()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        public ActivityControl ActivityControl { get { return _activityControl; } }
        
        protected override void Initialize()
        {
            if (SourceModel.Shell.DocumentEditSite.DoNotUseMe(this))
            {
                return;
            }

            var SlideshowViewModel = SourceModel.Shell.DocumentEditSite.GetEditSite(this).Host.
                CreateInstance<GuidedHelpFramework.ViewModel.GuidedHelpViewModel>();
            // The cast throws if the activity's first child is not a GuidedHelpModel, and the
            // DataContext is set before base.Initialize runs.
            SlideshowViewModel.Initialize((GuidedHelpFramework.Model.GuidedHelpModel)((ActivityDocument)this.EditorInfo.Document).Activity.Children[0]);
            this.DataContext = SlideshowViewModel;

            base.Initialize();
        }

        public override SourceModel.Designer.DesignerEditControl Designer
        {
            get { return null; }
        }            
        
    }
}
