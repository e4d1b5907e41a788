/*
 * Page view model that exposes the DDS model's frequency resolution, phase increment and phase
 * offset to the synthesis page, converting units along the way. The phase increment is stored
 * normalized to the design clock and is also shown in hertz, and the phase offset is stored as a
 * fraction of π and is also shown in radians. Each setter writes to the model and then raises
 * change notifications for every property derived from the same stored value, so paired controls
 * stay in step.
 */
using System;
using System.Globalization;
using System.Windows;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS.View;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS.Interfaces;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS.ViewModel
{
    public class XilinxDDSConfigSynthesisPageViewModel : ViewModelBase, IConfigurableNodeDialogPageViewModel
    {
        private readonly IXilinxDDS _model;

        public XilinxDDSConfigSynthesisPageViewModel(IXilinxDDS model)
        {
            _model = model;
        }

        #region IConfigurableNodeDialogPageViewModel

        public string Title
        {
            get { return "Synthesis"; }
        }

        public FrameworkElement PageView
        {
            // A new view is built on each read and bound to this instance, so two reads give two
            // separate views.
            get { return new XilinxDDSConfigSynthesisPageView { DataContext = this }; }
        }

        #endregion

        public double DesignClockFrequency
        {
            get { return _model.DesignClockFrequency; }
        }

        public double FrequencyResolution
        {
            get
            {
                return _model.FrequencyResolution.Value;
            }
            set
            {
                _model.FrequencyResolution.Value = value;
                OnPropertyChanged("FrequencyResolution");
            }
        }

        public double FrequencyResolutionMin
        {
            get { return _model.FrequencyResolution.Min; }
        }

        public double FrequencyResolutionMax
        {
            get { return _model.FrequencyResolution.Max; }
        }

        public string FrequencyResolutionRange
        {
            // Closed interval text with each bound written to at most four significant digits in
            // the current culture, for example [0.1, 1000].
            get { return string.Format(CultureInfo.CurrentCulture, "[{0}, {1}]", _model.FrequencyResolution.Min.ToString("G4", CultureInfo.CurrentCulture), _model.FrequencyResolution.Max.ToString("G4", CultureInfo.CurrentCulture)); }
        }

        public bool EnableFixedPointConfigDialogOptions
        {
            get { return _model.EnableFixedPointConfigDialogOptions; }
        }

        public bool IsPhaseIncrementConstant
        {
            get
            {
                return _model.IsPhaseIncrementConstant;
            }
            set
            {
                // The two visibility properties derive from this flag, so their notifications must
                // follow or the page keeps showing the old controls.
                _model.SetIsPhaseIncrementConstant(value);
                OnPropertyChanged("IsPhaseIncrementConstant");
                OnPropertyChanged("PhaseIncrementFrequencyVisibility");
                OnPropertyChanged("PhaseIncrementTerminalMessageVisibility");
            }
        }

        public Visibility PhaseIncrementFrequencyVisibility
        {
            get { return IsPhaseIncrementConstant.ToVisibility(); }
        }
        
        public Visibility PhaseIncrementTerminalMessageVisibility
        {
        
            // Shown when the increment is not constant, which is the opposite of the frequency
            // control's visibility.
            get { return (!IsPhaseIncrementConstant).ToVisibility(); }
        }
        
        private double DesignClockInHertz
        {
            // Treats the design clock as megahertz, so a value of 100 becomes 1e8 Hz.
            get { return DesignClockFrequency * 1e6; }
        }

        private double PhaseIncrementNormalizedToFrequency(double normalized)
        {
            // Example: a normalized value of 0.25 with a 100 MHz clock gives 25,000,000 Hz.
            return normalized * DesignClockInHertz;
        }

        private double PhaseIncrementFrequencyToNormalized(double frequency)
        {
            // Inverse of the conversion above; with a zero design clock the double division yields
            // infinity or NaN rather than throwing.
            return frequency / DesignClockInHertz;
        }

        public double PhaseIncrementFrequency
        {
            get { return PhaseIncrementNormalizedToFrequency(PhaseIncrementNormalized); }
            // Stores through the normalized setter, which raises notifications for both forms.
            set { PhaseIncrementNormalized = PhaseIncrementFrequencyToNormalized(value); }
        }

        public double PhaseIncrementFrequencyMin
        {
            get { return PhaseIncrementNormalizedToFrequency(_model.PhaseIncrement.Min); }
        }

        public double PhaseIncrementFrequencyMax
        {
            get { return PhaseIncrementNormalizedToFrequency(_model.PhaseIncrement.Max); }
        }

        public string PhaseIncrementFrequencyRange
        {
            // Half-open interval: the upper bound is closed with a parenthesis, unlike the
            // frequency resolution range.
            get { return string.Format(CultureInfo.CurrentCulture, "[{0}, {1})", PhaseIncrementNormalizedToFrequency(_model.PhaseIncrement.Min).ToString("G4", CultureInfo.CurrentCulture), PhaseIncrementNormalizedToFrequency(_model.PhaseIncrement.Max).ToString("G4", CultureInfo.CurrentCulture)); }
        }

        public double PhaseIncrementNormalized
        {
            get { return _model.PhaseIncrement.Value; }
            set
            {
                _model.PhaseIncrement.Value = value;
                OnPropertyChanged("PhaseIncrementNormalized");
                OnPropertyChanged("PhaseIncrementFrequency");
            }
        }

        public double PhaseOffsetRadians
        {
            // The model stores the offset as a fraction of π, so a stored 0.5 reads as about
            // 1.5708 radians.
            get { return _model.PhaseOffset.Value * Math.PI; }
            set
            {
                _model.PhaseOffset.Value = value / Math.PI;
                OnPropertyChanged("PhaseOffsetRadians");
                OnPropertyChanged("PhaseOffsetNormalized");
            }
        }
        
        /// <summary>
        /// Virtual so a derived page can change the bounds; the range -π to π matches normalized
        /// offsets of -1 to 1.
        /// </summary>
        public virtual double PhaseOffsetRadiansMin
        {
            get { return -Math.PI; }
        }

        public virtual double PhaseOffsetRadiansMax
        {
            get { return Math.PI; }
        }

        public double PhaseOffsetNormalized
        {
            get { return _model.PhaseOffset.Value; }
            set
            {
                _model.PhaseOffset.Value = value;
                OnPropertyChanged("PhaseOffsetNormalized");
                OnPropertyChanged("PhaseOffsetRadians");
            }
        }
    }
}
