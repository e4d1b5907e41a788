/*
 * Decides whether a package URI is auto-referenced, based on two feature toggles. When the
 * do-not-auto-reference toggle is on, no package is accepted. When it is off and the
 * auto-referenced-packages toggle is also off, every package is accepted. With that second toggle
 * on, only a package matching the standard library reference, ignoring minor version, is accepted.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.FeatureToggles;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.LabVIEW.Application
{
    /// <summary>
    /// Filters set of auto-referenced packages.
    /// </summary>
    [Export(typeof(IAutoReferencedPackageFilter))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class AutoReferencedPackageFilter : IAutoReferencedPackageFilter
    {
        private static readonly string _stdLibUri = "ref://ni/g/stdlib-src/1.0.0.0";
        /// <summary>
        /// Parsed once and shared by every call, so each check only builds a reference for the
        /// incoming URI.
        /// </summary>
        internal static readonly AbstractedPackageReference StdLibPackage = new AbstractedPackageReference(_stdLibUri);

        /// <inheritdoc cref="IAutoReferencedPackageFilter"/>
        public bool AutoReferencePackage(string packageUri)
        {
            // This toggle wins over the other one and rejects every package before any URI is
            // parsed.
            if (ComponentEditorFeatureToggles.IsDoNotAutoReferencePackagesEnabled)
            {
                return false;
            }
            // The left operand short-circuits, so the URI is parsed and compared only when the
            // auto-referenced-packages toggle is on.
            return !LabVIEWCoreFeatureToggles.IsAutoReferencedPackagesEnabled ||
                   PackageHelpers.IsEqualExceptMinorVersion(new AbstractedPackageReference(packageUri), StdLibPackage);
        }
    }
}
