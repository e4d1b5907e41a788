using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the view model of a panel's shape decorations (ShapeModel). The designer makes
    // it for every shape (DesignerEditControlViewModel.FindOrCreateViewModelForModel); 309's editors tell shapes from
    // controls by it, and the stroke and point style images of this assembly's SourceModel/Design/Resources are found
    // through it (362's graph commands).

    /// <summary>
    /// The view model of a shape on a panel.
    /// </summary>
    public class ShapeViewModel : VisualViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeViewModel"/> class.
        /// </summary>
        /// <param name="model">The shape.</param>
        public ShapeViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>The configuration pane's group of a shape's paths (341's arrows remove it from their pane).</summary>
        public static readonly NationalInstruments.Core.ICommandEx PathsShellGroupCommand = new NationalInstruments.Controls.Shell.ShellRelayCommand
        {
            LabelTitle = NationalInstruments.PlatformFramework.Resources.LocalizedStrings.ConfigurationPaneCommands_LayoutPathsGroupCommand,
            UniqueId = "NI.ShapeViewModel:PathsShellGroupCommand"
        };

        private double _opacity = 1.0;

        /// <summary>Gets or sets the opacity of the shape's whole view (341's arrows fade the parts they draw outside
        /// their line with it); fully opaque at first.</summary>
        public double Opacity
        {
            get { return _opacity; }
            set
            {
                _opacity = value;
                var view = View.AsUIElement;
                if (view != null)
                {
                    view.Opacity = value;
                }
                NotifyPropertyChanged(nameof(Opacity));
            }
        }
    }
}
