using System;
using System.ComponentModel;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Describes the progress of converting a single project from CG to NG
    /// </summary>
    public class ProgressInfo : INotifyPropertyChanged, IEquatable<ProgressInfo>
    {
        /// <summary>
        /// Fixed at construction. It picks the icon and controls progress bar visibility.
        /// </summary>
        private readonly bool _isYetToBeConverted;
        private string _phase;

        /// <summary>
        /// Image to be displayed on the conversion progress page
        /// </summary>
        public System.Windows.Media.ImageSource Source
        {
            get
            {
                // Each read builds a new bitmap, decoded at 32 by 32 pixels instead of the image's
                // full size.
                var png = new System.Windows.Media.Imaging.BitmapImage();
                png.BeginInit();
                png.UriSource = new Uri(@"pack://application:,,," + (_isYetToBeConverted
                                                                         ? ConversionWizardHelpers.CGProjectIcon
                                                                         : ConversionWizardHelpers.NGProjectIcon));
                png.DecodePixelHeight = 32;
                png.DecodePixelWidth = 32;
                png.EndInit();

                return png;
            }
        }

        /// <summary>
        /// Gets or sets the conversion status image.
        /// </summary>
        /// <value>The conversion status image.</value>
        public string ConversionStatusImage { get; set; }

        /// <summary>
        /// Gets a boolean for whether or not to display a progress bar.
        /// </summary>
        public bool ProgressBarVisibility
        {
            // DoneWithLoadPhase raises no change notification, so bindings to this property do not
            // refresh on their own.
            get { return DoneWithLoadPhase && _isYetToBeConverted; }
        }

        /// <summary>
        /// Project name
        /// </summary>        
        public string Name { get; set; }

        /// <summary>
        /// Get or sets the package id.
        /// </summary>
        /// <value>The package id.</value>
        public string PackageId { get; set; }

        private string _dependencyName;
        /// <summary>
        /// The dependency being resolved (e.g. API_LCDS
        /// </summary>
        public string DependencyName
        {
            get { return _dependencyName; }
            set
            {
                if (value != _dependencyName)
                {
                    _dependencyName = value;
                    // Only CurrentConversionInfo is announced. A binding to DependencyName itself
                    // is not notified.
                    NotifyPropertyChanged("CurrentConversionInfo");
                }
            }
        }

        /// <summary>
        /// Gets or sets the conversion status. Choices are determined by <see cref="ConversionProgressHelper"/>.
        /// </summary>
        public string ConversionStatus
        {
            get { return _phase; }
            set
            {
                if (value != _phase)
                {
                    _phase = value;
                    // As with DependencyName, only the combined text is announced.
                    NotifyPropertyChanged("CurrentConversionInfo");
                }
            }
        }

        /// <summary>
        /// The current info about what this package is doing at the moment
        /// </summary>
        public string CurrentConversionInfo
        {
            // Status "S" with dependency "D" gives "S D". A null dependency gives "S " with a
            // trailing space.
            get { return ConversionStatus + " " + DependencyName; }
        }

        private int _conversionProgress;
        /// <summary>
        /// Gets or sets the package percentage progress.
        /// </summary>
        /// <value>The package percentage progress.</value>
        public int PackagePercentageProgress
        {
            get { return _conversionProgress; }
            set
            {
                if (value != _conversionProgress)
                { 
                    _conversionProgress = value;
                    NotifyPropertyChanged("PackagePercentageProgress");
                }
            }
        }

        /// <summary>
        /// Whether the load phase of this project is finished.
        /// </summary>       
        public bool DoneWithLoadPhase { get; set; }

        /// <summary>
        /// Whether this project failed to convert because of fatal errors.
        /// </summary>
        public bool ConversionPackageFailed { get; set; }

        /// <summary>
        /// Inverse of <see cref="ConversionPackageFailed"/>
        /// </summary>
        public bool ConversionSuccessful
        {
            get { return !ConversionPackageFailed; }
        }

        /// <summary>
        /// Path to current generation version of a project
        /// </summary>       
        public LVPath CurrentGenProjectPath { get; set; }

        /// <summary>
        /// Path to where the converted project should be placed after conversion finishes
        /// </summary>
        public LVPath NextGenProjectPath { get; set; }

        public FileType FileType { get; set; }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressInfo"/> class.
        /// </summary>
        /// <param name="conversionPackage">The conversion package.</param>
        /// <param name="isYetToBeConverted">Whether the project has not been converted yet.</param>
        public ProgressInfo(ConversionPackageProgressInfo conversionPackage, bool isYetToBeConverted)
        {
            CurrentGenProjectPath = conversionPackage.CurrentGenProjectPath;
            // The name is the next-gen file name without its extension.
            Name = LongPath.GetFileNameWithoutExtension(conversionPackage.NextGenFileName);
            // Always a project here, whatever the package holds.
            FileType = FileType.LabVIEWProject;
            ConversionPackageFailed = conversionPackage.ConversionPackageFailed;
            PackageId = conversionPackage.PackageId;
            _isYetToBeConverted = isYetToBeConverted;
        }

        /// <summary>
        /// Sends the notification of the property changed
        /// </summary>
        /// <param name="name">The name of the property which is changed</param>
        protected virtual void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #region IEquatable

        /// <inheritdoc />
        public bool Equals(ProgressInfo other)
        {
            // Equal when PackageId matches ordinally, which is case-sensitive. Two null ids count
            // as equal, and a null other is never equal.
            return other != null && string.Compare(PackageId, other.PackageId, StringComparison.Ordinal) == 0;
        }

        #endregion
    }
}
