using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Licensing;
using NationalInstruments.Shell;

namespace NationalInstruments.LabVIEW.Application
{
    /// <summary>
    /// The start information of the themed desktop application (written new: declared in no part; 230's product information
    /// makes it): its feature set, the product's (the communications product's where it runs), and the splash screen shown while the shell starts, closed when the start
    /// ends. Its licensing provider is the licence manager's, made with the product's licence information (the licence
    /// check stays in force).
    /// </summary>
    public class LabVIEWThemedStartupInfo : StartupInfo
    {
        private readonly SplashScreen _splashScreen;

        /// <summary>Initializes a new instance of the <see cref="LabVIEWThemedStartupInfo"/> class.</summary>
        /// <param name="codeReadiness">The readiness of the features the application shows.</param>
        /// <param name="splashScreen">The splash screen already shown, or null.</param>
        /// <param name="isComms">Whether the communications product is running.</param>
        public LabVIEWThemedStartupInfo(CodeReadiness codeReadiness, SplashScreen splashScreen, bool isComms)
        {
            CodeReadiness = codeReadiness;
            _splashScreen = splashScreen;
            IsComms = isComms;
        }

        /// <summary>Gets the readiness of the features the application shows.</summary>
        public CodeReadiness CodeReadiness { get; }

        /// <summary>Gets whether the communications product is running.</summary>
        public bool IsComms { get; }

        /// <inheritdoc />
        public override string ApplicationIdentifier => LabVIEWFamilyApplicationFeatureSet.DefaultIdentifier;

        /// <inheritdoc />
        /// <remarks>The communications product's feature set where that product runs (its licence is installed), else the product's.</remarks>
        public override IApplicationFeatureSet CreateFeatureSet() =>
            IsComms ? (IApplicationFeatureSet)Activator.CreateInstance(Type.GetType(CommsFeatureSetTypeName, true)) : new ProductFeatureSet(this);

        // The communications product's feature set (329), installed beside the program; this part can't name its type, 329 builds on it.
        private const string CommsFeatureSetTypeName = "NationalInstruments.Restricted.RFComms.Core.RFCommsFeatureSet, NationalInstruments.LabVIEW.Comms";

        /// <inheritdoc />
        public override ILicensingProvider CreateLicensingProvider() => PririZoLicensingProviderHelper.CreateLicensingProvider(new LabVIEWApplicationLicenseInfo());

        /// <inheritdoc />
        public override void OnStartupEnded() => _splashScreen?.Close(TimeSpan.Zero);

        /// <summary>The product's feature set: the product base's, made with this start information.</summary>
        private sealed class ProductFeatureSet : LabVIEWProductApplicationFeatureSetBase
        {
            public ProductFeatureSet(StartupInfo startupInfo)
                : base(startupInfo)
            {
            }
        }
    }
}
