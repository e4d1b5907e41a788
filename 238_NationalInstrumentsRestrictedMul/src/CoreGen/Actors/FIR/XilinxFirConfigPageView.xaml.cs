/*
 * Provides a WPF configuration page for an FIR filter node. It has three parts: a code-behind view
 * that attaches contextual help tips to its controls, a view model that wraps an IXilinxFir model,
 * and an extension that turns filter classifications into display text. The dialog host gets the
 * page title and a newly built view through IConfigurableNodeDialogPageViewModel, and the view
 * binds to the view model as its DataContext. Most setters write straight to the model and then
 * raise PropertyChanged for each dependent property, so derived values such as the classification
 * and the throughput range are recomputed when bindings re-read them. Choosing a coefficient file
 * goes through ProjectRelativeFiles, which is given OnFileSelected as the callback that commits
 * the choice.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using ViewModelBase = NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel.ViewModelBase;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.SourceModel;
using System;
using System.Drawing;
using Icon = System.Drawing.Icon;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FIR
{
    ///<summary>
    ///Page to select the kind of filter coefficients to use
    ///</summary>
    public partial class XilinxFirConfigPageView : UserControl
    {
        /// <summary>
        /// Create a new XilinxFirConfigPageView
        /// </summary>
        public XilinxFirConfigPageView()
        {
            // InitializeComponent must run first so that the named XAML elements used below exist;
            // before it runs those fields are null and attaching the tips would fail.
            InitializeComponent();

            NationalInstruments.ContextualHelp.InfoTipProvider.SetupInfoTipForDialogElement(ManualRadioButton, ManualRadioButton.Content as string, "NI.LabVIEW.DspDiagram[MRD]:FIR6.ConfigDialog.CoefficientVector");
            // The coefficient text box reuses the manual radio button's content as its tip title
            // and shares its help key, so the option and its input show the same tip.
            NationalInstruments.ContextualHelp.InfoTipProvider.SetupInfoTipForDialogElement(FilterCoefficientSequence, ManualRadioButton.Content as string, "NI.LabVIEW.DspDiagram[MRD]:FIR6.ConfigDialog.CoefficientVector");

            NationalInstruments.ContextualHelp.InfoTipProvider.SetupInfoTipForDialogElement(FileRadioButton, FileRadioButton.Content as string, "NI.LabVIEW.DspDiagram[MRD]:FIR6.ConfigDialog.CoefficientFile");
            // The file path selector is paired with the file radio button in the same way as the
            // manual coefficient controls above.
            NationalInstruments.ContextualHelp.InfoTipProvider.SetupInfoTipForDialogElement(FilterFilePath, FileRadioButton.Content as string, "NI.LabVIEW.DspDiagram[MRD]:FIR6.ConfigDialog.CoefficientFile");

            // The graph has no label to read a title from, so a literal title string is passed
            // instead of control content.
            NationalInstruments.ContextualHelp.InfoTipProvider.SetupInfoTipForDialogElement(Graph, "Frequency Response", "NI.LabVIEW.DspDiagram[MRD]:FIR6.ConfigDialog.FrequencyResponse");

            NationalInstruments.ContextualHelp.InfoTipProvider.SetupInfoTipForDialogElement(InterpolationFactor, InterpolationFactorLabel.Content as string, "NI.LabVIEW.DspDiagram[MRD]:FIR6.ConfigDialog.InterpolationFactor");

            NationalInstruments.ContextualHelp.InfoTipProvider.SetupInfoTipForDialogElement(DecimationFactor, DecimationFactorLabel.Content as string, "NI.LabVIEW.DspDiagram[MRD]:FIR6.ConfigDialog.DecimationFactor");

            NationalInstruments.ContextualHelp.InfoTipProvider.SetupInfoTipForDialogElement(NumberOfPaths, NumberOfPathsLabel.Content as string, "NI.LabVIEW.DspDiagram[MRD]:FIR6.ConfigDialog.Channels");

            NationalInstruments.ContextualHelp.InfoTipProvider.SetupInfoTipForDialogElement(DesignClockRate, DesignClockRateLabel.Content as string, "NI.LabVIEW.DspDiagram[MRD]:FIR6.ConfigDialog.DesignClockRate");

            NationalInstruments.ContextualHelp.InfoTipProvider.SetupInfoTipForDialogElement(Throughput, ThroughputLabel.Content as string, "NI.LabVIEW.DspDiagram[MRD]:FIR6.ConfigDialog.Throughput");
            // Like the graph, the range display has no label of its own and gets a literal title.
            NationalInstruments.ContextualHelp.InfoTipProvider.SetupInfoTipForDialogElement(ThroughputRange, "Range", "NI.LabVIEW.DspDiagram[MRD]:FIR6.ConfigDialog.ThroughputRange");
        }
    }

    /// <summary>
    /// A ViewModel for XilinxFirConfigPageView
    /// </summary>
    public class XilinxFirConfigPageViewModel : ViewModelBase, IConfigurableNodeDialogPageViewModel
    {
        /// <summary>
        /// Every property reads from or writes to this model directly, so the view model keeps no
        /// copy of the configuration apart from the cached icon and file list below.
        /// </summary>
        private readonly IXilinxFir _model;
        /// <summary>
        /// Created lazily by ErrorIcon and then reused for the life of this view model.
        /// </summary>
        private ImageSource _errorIcon;
        /// <summary>
        /// Filled on the first read of CoeFiles and not rebuilt by this class afterwards.
        /// </summary>
        private ProjectFilesListLookupCollection _coeFilesList;

        /// <summary>
        /// Create a new XilinxFirConfigPageViewModel
        /// </summary>
        public XilinxFirConfigPageViewModel(IXilinxFir model)
        {
            _model = model;
        }

        /// <summary>
        /// A hard cast, so the model object must also be an Element; if it is not, reading CoeFiles
        /// or setting CoeFile throws InvalidCastException.
        /// </summary>
        private Element ModelAsElement
        {
            get
            {
                return (Element)_model;
            }
        }

        #region IConfigurableNodeDialogPageViewModel Members

        /// <summary>
        /// The title of the coefficient page
        /// </summary>
        public string Title
        {
            get { return LocalizedStrings.XilinxFirConfigPageViewModel_Title; }
        }

        /// <summary>
        /// Get the View for this page
        /// </summary>
        public FrameworkElement PageView
        {
            get
            {
                // Each read builds a new view, so repeated reads create separate controls; setting
                // DataContext to this is what makes the XAML bindings resolve against this view
                // model.
                return new XilinxFirConfigPageView() { DataContext = this };
            }
        }
        #endregion

        /// <summary>
        /// The Frequency Response of the current parameterization
        /// </summary>
        public NationalInstruments.Controls.ChartCollection<double, double> FrequencyResponse
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Determines whether the coefficients are specified using a string.
        /// </summary>
        /// <value>
        /// <c>true</c> if using coefficient string; otherwise, <c>false</c>.
        /// </value>
        public bool UsingCoefficientString
        {
            get { return _model.CoefficientSource == XilinxFirCoefficientSource.Manual; }
            set
            {
                // A false assignment is ignored, so clearing this option leaves the source
                // unchanged; the source switches only when an option is set to true.
                if (value)
                {
                    _model.CoefficientSource = XilinxFirCoefficientSource.Manual;
                    // Changing the coefficient source can change the parsed coefficients, so every
                    // property that depends on them is re-raised.
                    NotifyCoeffsChanged();
                }
            }
        }

        /// <summary>
        /// Determines whether the coefficients are provided from a file.
        /// </summary>
        /// <value>
        /// <c>true</c> if using a coefficient file; otherwise, <c>false</c>.
        /// </value>
        public bool UsingCoeFile
        {
            get { return _model.CoefficientSource == XilinxFirCoefficientSource.DataFile; }
            set
            {
                if (value)
                {
                    // As with the manual option, a false value is ignored and only a true value
                    // switches the source.
                    _model.CoefficientSource = XilinxFirCoefficientSource.DataFile;
                    NotifyCoeffsChanged();
                }
            }
        }

        /// <summary>
        /// The string representation of the coefficients
        /// </summary>
        public string CoefficientString
        {
            get
            {
                return this._model.CoefficientString.Value;
            }
            set
            {
                // The text is stored as given and parsing is left to the model; the notifications
                // that follow let ParseError and the classification pick up the new result.
                this._model.CoefficientString.Value = value;
                NotifyCoeffsChanged();
            }
        }

        /// <summary>
        /// Property names are passed as strings, so renaming any listed property means updating
        /// this list, or its bindings will stop refreshing.
        /// </summary>
        private void NotifyCoeffsChanged()
        {
            OnPropertyChanged("CoefficientString");
            OnPropertyChanged("UsingCoefficientString");
            OnPropertyChanged("UsingCoeFile");
            OnPropertyChanged("FrequencyResponse");
            OnPropertyChanged("ParseError");
            OnPropertyChanged("ParseErrorVisibility");
            OnPropertyChanged("GraphVisibility");
            OnPropertyChanged("FilterClassification");
            OnPropertyChanged("RateChangeType");
            OnPropertyChanged("InputIntegerWordLength");
            OnPropertyChanged("InputWordLength");
            OnPropertyChanged("OutputWordLength");
            OnPropertyChanged("OutputIntegerWordLength");
            OnPropertyChanged("AdaptToInputEnabled");
        }

        /// <summary>
        /// The number of paths handled in parallel
        /// </summary>
        public int NumberOfPaths
        {
            get { return this._model.NumberOfPaths; }
            set
            {
                // The value goes through the model's SetNumberOfPaths, and the getter re-reads the
                // model, so the view shows whatever value the model holds after the call.
                this._model.SetNumberOfPaths(value);
                OnPropertyChanged("NumberOfPaths");
            }
        }

        /// <summary>
        /// The interpolation factor
        /// </summary>
        public int InterpolationFactor
        {
            get
            {
                return _model.InterpolationFactor.Value;
            }
            set
            {
                // Changing L changes the classification and the allowed throughput bounds;
                // ThroughputRange is built from MinThroughput and MaxThroughput, so it has to be
                // raised together with them.
                _model.InterpolationFactor.Value = value;
                OnPropertyChanged("InterpolationFactor");
                OnPropertyChanged("FilterClassification");
                OnPropertyChanged("RateChangeType");
                OnPropertyChanged(SharedPropertyNames.ThroughputPropertyName);
                OnPropertyChanged("ThroughputRange");
                OnPropertyChanged("MinThroughput");
                OnPropertyChanged("MaxThroughput");
            }
        }

        /// <summary>
        /// The decimation factor
        /// </summary>
        public int DecimationFactor
        {
            get
            {
                return _model.DecimationFactor.Value;
            }
            set
            {
                // Raises the same dependent properties as InterpolationFactor, because M feeds the
                // same classification and throughput bounds.
                _model.DecimationFactor.Value = value;
                OnPropertyChanged("DecimationFactor");
                OnPropertyChanged("FilterClassification");
                OnPropertyChanged("RateChangeType");
                OnPropertyChanged(SharedPropertyNames.ThroughputPropertyName);
                OnPropertyChanged("ThroughputRange");
                OnPropertyChanged("MinThroughput");
                OnPropertyChanged("MaxThroughput");
            }
        }

        /// <summary>
        /// The filter classification
        /// </summary>
        public string FilterClassification
        {
            get
            {
                // This check runs before the model's classification is consulted: with L = 8 and 5
                // coefficients the result is "Invalid" whatever the model reports. Count()
                // enumerates the coefficients on every read.
                if (InterpolationFactor > this._model.Coefficients.Count())
                    return "Invalid";

                // The integer and fixed-fractional variants collapse into one word; RateChangeType
                // carries that detail. Every invalid classification falls through to the default.
                switch (_model.FilterClassification)
                {
                    case XilinxFirFilterClassification.SingleRate:
                        return "Single Rate";
                    case XilinxFirFilterClassification.InterpolationInteger:
                    case XilinxFirFilterClassification.InterpolationFixedFractional:
                        return "Interpolation";
                    case XilinxFirFilterClassification.DecimationInteger:
                    case XilinxFirFilterClassification.DecimationFixedFractional:
                        return "Decimation";
                    default:
                        return "Invalid";
                }
            }
        }

        /// <summary>
        /// The rate change type
        /// </summary>
        public string RateChangeType
        {
            get
            {
                // Shows the finer detail that FilterClassification hides, including the reason
                // text when the classification is invalid.
                return _model.FilterClassification.GetDisplayString();
            }
        }

        /// <summary>
        /// Design clock frequency
        /// </summary>
        public double DesignClockFrequency
        {
            get
            {
                return this._model.DesignClockFrequency;
            }
        }

        /// <summary>
        /// Enable fixed-point controls
        /// </summary>
        public bool EnableFixedPoirenreVo
        {
            get
            {
                return this._model.IsFixedPointImplementation;
            }
        }

        /// <summary>
        /// Disable fixed-point controls
        /// </summary>
        public bool DisableFixedPoirenreVo
        {
            get
            {
                return !EnableFixedPoirenreVo;
            }
        }

        /// <summary>
        /// Throughput range
        /// </summary>
        public string ThroughputRange
        {
            get
            {
                // Both bounds are already rounded to two decimals and are then formatted with G4.
                // For example, a model minimum of 12.3456 becomes 12.35, shown as "12.35", while a
                // maximum of 1234.567 becomes 1234.57, shown as "1235", giving "[12.35, 1235]".
                // Number formatting follows the current culture, but the brackets and comma are
                // fixed.
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, "[{0}, {1}]", MinThroughput.ToString("G4", System.Globalization.CultureInfo.CurrentCulture), MaxThroughput.ToString("G4", System.Globalization.CultureInfo.CurrentCulture));
            }
        }

        /// <summary>
        /// Throughput
        /// </summary>
        public double Throughput
        {
            get
            {
                return this._model.DesignThroughput.Value;
            }
            set
            {
                // Only Throughput itself is re-raised here; the range strings are refreshed by the
                // factor setters.
                this._model.DesignThroughput.Value = value;
                OnPropertyChanged(SharedPropertyNames.ThroughputPropertyName);
            }
        }

        /// <summary>
        /// Minimum Allowed Throughput
        /// </summary>
        public double MinThroughput
        {
            // Rounded to two decimals before being shown or used in ThroughputRange.
            get { return Math.Round(this._model.MinThroughput, 2); }
        }

        /// <summary>
        /// Maximum Allowed Throughput
        /// </summary>
        public double MaxThroughput
        {
            get { return Math.Round(this._model.MaxThroughput, 2); }
        }

        /// <summary>
        /// The visibility of the frequency response
        /// </summary>
        public Visibility GraphVisibility
        {
            get
            {
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Get an error message if there was a problem parsing the coefficients
        /// </summary>
        public string ParseError
        {
            get
            {
                // A null or empty model message is replaced by a fixed localized message; a
                // non-empty model message is returned unchanged.
                if (string.IsNullOrEmpty(this._model.ParseError))
                    return LocalizedStrings.XilinxFir_FilterCoefficients_GraphDisplayError;

                return this._model.ParseError;
            }
        }

        /// <summary>
        /// The visibility of the error indicator
        /// </summary>
        public Visibility ParseErrorVisibility
        {
            get { return Visibility.Visible; }
        }

        /// <summary>
        /// Gets the image for the error icon.
        /// </summary>
        /// <value>
        /// The error icon.
        /// </value>
        public virtual ImageSource ErrorIcon
        {
            get
            {
                if (_errorIcon == null)
                {
                    // Converts the system error icon through its native handle into a WPF bitmap.
                    // Int32Rect.Empty takes the whole icon, scaled to 64 by 64, and the result is
                    // cached in _errorIcon so the conversion runs only once.
                    Icon sysicon = SystemIcons.Error;                    
                    _errorIcon = Imaging.CreateBitmapSourceFromHIcon
                        (sysicon.Handle,
                        Int32Rect.Empty,
                        BitmapSizeOptions.FromWidthAndHeight(64, 64));
                }

                return _errorIcon;
            }
        }

        /// <summary>
        /// The list of coe files in the project
        /// </summary>
        public virtual ProjectFilesListLookupCollection CoeFiles
        {
            get
            {
                // Built on the first read from the project's files ending in ".coe" and then
                // reused, so later reads get the same collection instance.
                return _coeFilesList ?? (_coeFilesList = ProjectRelativeFiles.ListOfFilesInProject(ModelAsElement, ".coe"));
            }
        }

        /// <summary>
        /// The currently selected '.coe' file
        /// </summary>
        public QualifiedName CoeFile
        {
            get
            {
                return this._model.CoefficientFile;
            }
            set
            {
                // Assigning the current value does nothing, so a binding refresh does not start
                // file processing. Otherwise ProcessFileSelection receives the file list, the
                // chosen value, the host, the localized browse title and filter, and
                // OnFileSelected as its callback; the model changes only through that callback.
                if (value != CoeFile)
                {
                    ProjectRelativeFiles.ProcessFileSelection(this, CoeFiles, value, ModelAsElement.Host, OnFileSelected, "CoeFile", LocalizedStrings.XilinxFirConfigPageViewModel_BrowseFile_Title, LocalizedStrings.XilinxFirConfigPageViewModel_CoeFileFilter);
                }
            }
        }

        /// <summary>
        /// Commits the chosen file to the model. CoeFile is raised separately because
        /// NotifyCoeffsChanged does not include it.
        /// </summary>
        private void OnFileSelected(QualifiedName coefficientFile)
        {
            this._model.CoefficientFile = coefficientFile;
            OnPropertyChanged("CoeFile");
            NotifyCoeffsChanged();
            OnPropertyChanged("ParseError");
            OnPropertyChanged("ParseErrorVisibility");
            OnPropertyChanged("GraphVisibility");
            OnPropertyChanged("FrequencyResponse");
        }
    }

    /// <summary>
    /// Helpers for the XilinxFirFilterClassification
    /// </summary>
    public static class XilinxFirFilterClassificationExtension
    {
        /// <summary>
        /// Return the correct display string based upon the XilinxFirFilterClassification
        /// </summary>
        /// <param name="classification">XilinxFirFilterClassification</param>
        /// <returns>User-friendly string</returns>
        public static string GetDisplayString(this XilinxFirFilterClassification classification)
        {
            // Integer and fixed-fractional share their text across interpolation and decimation
            // because FilterClassification already gives the direction. The invalid cases return a
            // short reason. Default covers SingleRate and any value not listed, so an unlisted
            // value shows "Single Rate".
            switch (classification)
            {
                case XilinxFirFilterClassification.InterpolationInteger:
                    return "Integer";
                case XilinxFirFilterClassification.InterpolationFixedFractional:
                    return "Fixed Fractional";
                case XilinxFirFilterClassification.DecimationInteger:
                    return "Integer";
                case XilinxFirFilterClassification.DecimationFixedFractional:
                    return "Fixed Fractional";
                case XilinxFirFilterClassification.InvalidCommonFactor:
                    return "Common factor in L/M";
                case XilinxFirFilterClassification.InvalidInterpolationFactorOutOfRange:
                    return "L exceeds node limit";
                case XilinxFirFilterClassification.InvalidDecimationFactorOutOfRange:
                    return "M exceeds node limit";
                case XilinxFirFilterClassification.InvalidInterpolationFactorExceedsCoefficientCount:
                    return "L exceeds coefficient count";                    
                default:
                    return "Single Rate";
            }
        }
    }
}
