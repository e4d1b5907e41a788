using System.Collections.ObjectModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT.ViewModel
{
	/// <summary>
	/// ViewModel class for XilinxDspFFT Configuration Dialog.
	/// </summary>
	public class XilinxFFTConfigDialogViewModel : ViewModelBase, IConfigurableNodeDialogViewModel
	{
		/// <summary>
		/// The current FFT being configured.
		/// </summary>
		private readonly IXilinxFFT _model;

		/// <summary>
		/// The collection of Pages that are displayed.
		/// </summary>
		private readonly ObservableCollection<IConfigurableNodeDialogPageViewModel> _pages = new ObservableCollection<IConfigurableNodeDialogPageViewModel>();

		/// <summary>
		/// Initializes a new instance of the <see cref="XilinxFFTConfigDialogViewModel"/> class.
		/// </summary>
		/// <param name="model">The current DSP XilinxFFT model being configured.</param>
		public XilinxFFTConfigDialogViewModel(IXilinxFFT model)
		{
			// The model is stored before the page is built, and the dialog always has exactly one
			// page. Its title is read from the model on each access.
			_model = model;
			_pages.Add(new XilinxFFTConfigTransformPageViewModel(_model));
		}

		/// <summary>
		/// Gets the Title attribute of the dialog box.
		/// </summary>
		public string Title
		{
			get { return _model.ConfigurationDialogTitle; }
		}

		/// <summary>
		/// Gets the Collection of Pages.
		/// </summary>
		public ObservableCollection<IConfigurableNodeDialogPageViewModel> Pages
		{
			get { return _pages; }
		}
	}
}
