/*
 * Wraps a software component's version string and exposes the full string and a short numeric
 * form, which is worked out once on first use.
 */
using System;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    public class VersionViewModel
    {
        private Lazy<string> _shortVersion;

        public VersionViewModel(SoftwareComponent softwareComponent)
        {
            SoftwareComponent = softwareComponent;
            PackageVersion = new PackageVersion(SoftwareComponent.Version);
            _shortVersion = new Lazy<string>(GenerateShortVerson);
        }

        public SoftwareComponent SoftwareComponent { get; }

        public PackageVersion PackageVersion { get; }

        public string ShortVersion => _shortVersion.Value;

        public string FullVersion => SoftwareComponent.Version;

        public override string ToString() => FullVersion;

        private string GenerateShortVerson()
        {
            var version = PackageVersion.ToVersion();
            var fields = version.Build >= 0 ? 3 : 2;
            return version.ToString(fields);
        }
    }
}
