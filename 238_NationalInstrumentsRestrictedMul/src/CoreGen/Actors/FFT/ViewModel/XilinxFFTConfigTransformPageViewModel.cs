using System.Collections.Generic;
using System.Windows;

using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT.View;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT.ViewModel
{
	/// <summary>
	/// This class is the view model class for the configuration property view.
	/// Uses IXilinxFFT to read and write.
	/// </summary>
	public class XilinxFFTConfigTransformPageViewModel : ViewModelBase, IConfigurableNodeDialogPageViewModel
	{
		/// <summary>
		/// The model that corresponds to the view.
		/// </summary>
		private readonly IXilinxFFT _model;

		/// <summary>
		/// Inits a new instance of the <see cref="XilinxFFTConfigTransformPageViewModel"/>.
		/// </summary>
		/// <param name="actor">XilinxDspFFT Config dialog model.</param>
		public XilinxFFTConfigTransformPageViewModel(IXilinxFFT actor)
		{
			_model = actor;

			// This lists every count from 1 to MaxChannelCount, which is 1, 2, 3, 4.
			var channelItems = new List<int>(actor.MaxChannelCount);
			for (int i = 1; i <= actor.MaxChannelCount; i++)
			{
				channelItems.Add(i);
			}
			ChannelCountItems = channelItems;

			// The list holds the powers of two from 2^3 to 2^14, which is 8 through 16384.
			List<int> lengthItems = new List<int>(11);
			for (int i = 3; i <= 14; i++)
			{
				lengthItems.Add(1 << i);
			}
			TransformLengthItems = lengthItems;
		}

		/// <summary>
		/// Gets the title to display on the configuration tab.
		/// </summary>
		public string Title
		{
			get { return @"Transform"; }
		}

		/// <summary>
		/// Gets the View corresponding to the model.
		/// </summary>
		public FrameworkElement PageView
		{
			// A new view is created on each access, bound to this view model.
			get { return new XilinxFFTConfigTransformPageView { DataContext = this }; }
		}

		/// <summary>
		/// Gets the items for the channel count choice control.
		/// </summary>
		public IEnumerable<int> ChannelCountItems { get; private set; }

		/// <summary>
		/// Gets or sets the number of channels.
		/// </summary>
		public int ChannelCount
		{
			get
			{
				return _model.ChannelCount;
			}
			set
			{
				// Access the model first.
				_model.SetChannelCount(value);

				OnPropertyChanged("ChannelCount");
				OnPropertyChanged("TargetThroughput");
				OnPropertyChanged("MaxThroughput");
				OnPropertyChanged("ThroughputRange");
				OnPropertyChanged("IsMultiChannel");
				OnPropertyChanged("Implementation");
				OnPropertyChanged("ActualThroughput");
				OnPropertyChanged("CyclesPerTransform");
				OnPropertyChanged("Latency");
			}
		}

		/// <summary>
		/// Gets the items for the transform length choice control.
		/// </summary>
		public IEnumerable<int> TransformLengthItems { get; private set; }

		/// <summary>
		/// Gets or sets the transform length.
		/// </summary>
		public int TransformLength
		{
			get
			{
				return _model.TransformLength;
			}
			set
			{
				// Changing the length can shrink the cyclic prefix, which is why
				// CyclicPrefixLength is notified as well.
				_model.TransformLength = value;

				OnPropertyChanged("TransformLength");
				OnPropertyChanged("TargetThroughput");
				OnPropertyChanged("MaxThroughput");
				OnPropertyChanged("ThroughputRange");
				OnPropertyChanged("CyclicPrefixLength");
				OnPropertyChanged("Implementation");
				OnPropertyChanged("ActualThroughput");
				OnPropertyChanged("CyclesPerTransform");
				OnPropertyChanged("Latency");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the transform should be forward or inverse.
		/// </summary>
		public bool Forward
		{
			get
			{
				return _model.Forward;
			}
			set
			{
				// Both radio buttons bind to the one model flag, so Forward and Inverse are
				// notified together.
				_model.Forward = value;

				OnPropertyChanged("Forward");
				OnPropertyChanged("Inverse");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the transform should be inverse.
		/// </summary>
		public bool Inverse
		{
			get
			{
				return !_model.Forward;
			}
			set
			{
				_model.Forward = !value;

				OnPropertyChanged("Inverse");
				OnPropertyChanged("Forward");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the DC value should be shifted to the center.
		/// </summary>
		public bool ShiftDCToCenter
		{
			get
			{
				return _model.ShiftDCToCenter;
			}
			set
			{
				_model.ShiftDCToCenter = value;
				OnPropertyChanged("ShiftDCToCenter");
			}
		}

		/// <summary>
		/// Gets a value indicating whether the enum selector for fixed broad rounding strategy should be enabled or not.
		/// </summary>
		public bool EnableFixedPoirenreVo
		{
			get { return _model.IsFixedPointImplementation; }
		}

		/// <summary>
		/// Gets a value indicating whether the enum selector for fixed broad rounding strategy should be disabled or not.
		/// </summary>
		public bool DisableFixedPoirenreVo
		{
			get { return !EnableFixedPoirenreVo; }
		}

		/// <summary>
		/// Gets the throughput range in a printable form.
		/// </summary>
		public string ThroughputRange
		{
			// The lower bound 1 matches the model's MinThroughput. The result reads, for example,
			// "[1, 150]".
			get { return string.Format("[1, {0}]", MaxThroughput.ToString("G4", System.Globalization.CultureInfo.CurrentCulture)); }
		}

		/// <summary>
		/// Gets the optimal throughput.
		/// </summary>
		public int MaxThroughput
		{
			get { return _model.MaxThroughput; }
		}

		/// <summary>
		/// Gets the design clock frequency, in MHz.
		/// </summary>
		public int DesignClockFrequencyMHz
		{
			get { return _model.DesignClockFrequencyMHz; }
		}

		/// <summary>
		///  Gets or sets the target value of the throughput.
		/// </summary>
		public int TargetThroughput
		{
			get { return _model.TargetThroughput; }
			set
			{
				// The model clamps to 1..MaxThroughput. For example, 999 is stored as 550 or less.
				_model.TargetThroughput = value;

				OnPropertyChanged("TargetThroughput");
				OnPropertyChanged("Implementation");
				OnPropertyChanged("ActualThroughput");
				OnPropertyChanged("CyclesPerTransform");
				OnPropertyChanged("Latency");
			}
		}

		/// <summary>
		/// Gets or sets the cyclic prefix mode.
		/// </summary>
		public CyclicPrefixMode CyclicPrefixMode
		{
			get { return _model.CyclicPrefixMode; }
			set
			{
				// The stored prefix length is kept when leaving Constant mode. Only the text box
				// enablement changes.
				_model.CyclicPrefixMode = value;

				OnPropertyChanged("CyclicPrefixMode");
				OnPropertyChanged("EnableCyclicPrefixConstant");
			}
		}

		/// <summary>
		/// Gets or sets the cyclic prefix length.
		/// </summary>
		public int CyclicPrefixLength
		{
			get { return _model.CyclicPrefixLength; }
			set
			{
				// The model rounds odd values down to even and clamps to 0..TransformLength-2. For
				// example, 7 becomes 6.
				_model.CyclicPrefixLength = value;

				OnPropertyChanged("CyclicPrefixLength");
			}
		}

		/// <summary>
		/// Gets a value indicating whether or not cyclic prefix length txt box/radio button should be enabled.
		/// Is true if cyclic prefix mode == "Constant"
		/// </summary>
		public bool EnableCyclicPrefixConstant
		{
			get { return CyclicPrefixMode == CyclicPrefixMode.Constant; }
		}
	}
}
