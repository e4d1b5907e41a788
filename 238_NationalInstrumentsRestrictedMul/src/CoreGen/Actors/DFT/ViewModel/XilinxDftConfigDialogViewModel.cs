/*
 * View models for the DFT configuration dialog. The dialog view model exposes one settings page
 * and takes its title from the model. The page view model reads and writes the model's transform
 * length and direction, and raises change notifications so bound controls refresh. It also builds
 * its own view with itself as the data context.
 */
using System.Collections.ObjectModel;

using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DFT.ViewModel
{
    public class XilinxDftConfigDialogViewModel : ViewModelBase, IConfigurableNodeDialogViewModel
	{
		private readonly IXilinxDft _model;
		private readonly ObservableCollection<IConfigurableNodeDialogPageViewModel> _pages = new ObservableCollection<IConfigurableNodeDialogPageViewModel>();

		public XilinxDftConfigDialogViewModel(IXilinxDft model)
		{
			_model = model;
			_pages.Add(new XilinxDftConfigSettingsPageViewModel(_model));
		}

		public string Title
		{
			get { return _model.ConfigurationDialogTitle; }
		}

		public ObservableCollection<IConfigurableNodeDialogPageViewModel> Pages
		{
			get { return _pages; }
		}
	}

	public class XilinxDftConfigSettingsPageViewModel : ViewModelBase, IConfigurableNodeDialogPageViewModel
	{
		private readonly IXilinxDft _model;

		public XilinxDftConfigSettingsPageViewModel(IXilinxDft model)
		{
			_model = model;
		}

		public string Title
		{
			get { return "Settings"; }
		}

		public System.Windows.FrameworkElement PageView
		{
			get
			{
				// A new view is created on each read, each bound to this same view model.
				return new CoreGen.Actors.DFT.View.XilinxDftConfigSettingsPageView()
			    {   
			        DataContext = this
			    };
			}
		}

		public System.Collections.Generic.IEnumerable<int> TransformLengthItems
		{
			get { return _model.TransformLength.ValidValues; }
		}

		public int TransformLength
		{
			// The getter reads back from the model, so any adjustment the model makes to a written
			// value is what the view shows.
			get { return _model.TransformLength.Value; }
			set 
			{
				_model.TransformLength.Value = value;
				this.OnPropertyChanged("TransformLength");
			}
		}

		public bool Forward
		{
			get { return _model.Forward.Value; }
			set 
			{
				_model.Forward.Value = value;
				// Forward and Inverse are two views of the model's single Forward flag, so a
				// change through either raises notifications for both and keeps both bound
				// controls in step.
				this.OnPropertyChanged("Forward");
                this.OnPropertyChanged("Inverse");
			}
		}

		public bool Inverse
		{
            get { return (!_model.Forward.Value); }
			set 
			{
                // Setting Inverse to true stores Forward as false; the notification for Forward
                // keeps the other control consistent.
                _model.Forward.Value = !value;
                this.OnPropertyChanged("Inverse");
                this.OnPropertyChanged("Forward");
			}
		}
	}
}
