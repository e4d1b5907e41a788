namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    using AllowSharp = NationalInstruments.Restricted.Conversion.Classic.ConversionWizard.AllowSharp;
    using System.Threading.Tasks;
    using ComponentModel = System.ComponentModel;
    using Conversion.Classic.ConversionWizard.Resources;
    using CultureInfo = System.Globalization.CultureInfo;
    using ICompositionHost = Composition.ICompositionHost;
    using Media = System.Windows.Media;
    using NationalInstruments.Conversion.Classic.Converters;

    /// <summary>
    /// A general source-agnostic representation of a reference to package.
    /// Intended to be used by the UI layer of conversion for choosing packages
    /// outside of the LabVIEW build spec.
    /// </summary>
    [AllowSharp(NationalInstruments.Restricted.RestrictionLevels.Sharp11)]
    public class PackageReference : ComponentModel.INotifyPropertyChanged
    {
        internal const string IsInstalledPropertyName = "IsInstalled";
        internal const string IsInstalledImageSourcePropertyName = "IsInstalledImageSource";
        internal const string IsInstalledTextPropertyName = "IsInstalledText";
        private readonly string _title;
        private readonly PackageManagement.AbstractedPackageReference _abstractedPackageReference;
        private bool _isInstalled;
        private readonly ICompositionHost _host;

        public event ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The package's component name.
        /// </summary>
        public string ComponentName { get; private set; }

        /// <summary>
        /// The product for which this package is intended.
        /// </summary>
        public string ProductName { get; private set; }

        /// <summary>
        /// The publisher who made this package (also known as company name).
        /// </summary>
        public string CompanyName { get; private set; }

        /// <summary>
        /// The version of the package.
        /// </summary>
        public string Version { get; private set; }

        /// <summary>
        /// Whether this package is installed.
        /// </summary>
        public bool IsInstalled
        {
            get { return _isInstalled; }
            private set
            {
                if (value != _isInstalled)
                {
                    _isInstalled = value;
                    NotifyPropertyChanged(IsInstalledPropertyName);
                    NotifyPropertyChanged(IsInstalledImageSourcePropertyName);
                    NotifyPropertyChanged(IsInstalledTextPropertyName);
                }
            }
        }

        /// <summary>
        /// A URI to an image representing IsInstalled.
        /// </summary>
        public string IsInstalledImageSource
        {
            get
            {
                return IsInstalled ? null : ConversionWizardHelpers.ErrorImage;
            }
        }

        /// <summary>
        /// Text representing the state of IsInstalled.
        /// </summary>
        public string IsInstalledText
        {
            get
            {
                return IsInstalled ? ConversionWizardResources.Installed : ConversionWizardResources.NotInstalled;
            }
        }

        /// <summary>
        /// Title of this package reference.
        /// </summary>
        public string Title
        {
            get { return _title; }
        }

        /// <summary>
        /// A source for an image associated with this package.  Always null until
        /// we support retrieving package images.
        /// </summary>
        public Media.ImageSource Source
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Constructs a PackageReference.
        /// </summary>
        /// <param name="packageUri">URI of the package.</param>
        /// <param name="host">Host the package will be installed in.</param>
        public PackageReference(string packageUri, ICompositionHost host)
        {
            _host = host;
            if (PackageManagement.AbstractedPackageReference.TryParse(packageUri, out _abstractedPackageReference))
            {
                CompanyName = _abstractedPackageReference.Company;
                ProductName = _abstractedPackageReference.Product;
                ComponentName = _abstractedPackageReference.Feature;
                Version = _abstractedPackageReference.Version.ToString();
                if (ProductName.Equals(ComponentName, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    _title = ProductName;
                }
                else
                {
                    _title = string.Format(CultureInfo.InvariantCulture, "{0} {1}", ProductName, ComponentName);
                }
            }
            else
            {
                _title = packageUri;
            }
        }

        public async Task SetWhetherInstalledAsync()
        {
            var helper = _host.GetSharedExportedValue<PackageLocatorServiceHelper>();
            bool result = _abstractedPackageReference != null;
            if (result)
            {
                result = await helper.IsPackageInstalledAsync(_host, _abstractedPackageReference);
            }

            IsInstalled = result;
        }

        /// <summary>
        /// Fires the NotifyPropertyChanged event.
        /// </summary>
        /// <param name="name">The name of the property changed.</param>
        protected virtual void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new ComponentModel.PropertyChangedEventArgs(name));
            }
        }
    }
}
