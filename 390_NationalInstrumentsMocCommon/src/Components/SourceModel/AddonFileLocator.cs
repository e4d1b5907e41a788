/*
 * Holds the full path and URI path of an addon file, and parses the URI into a package reference
 * only when PackageReference is first read.
 */
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;
using System;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Export for .niaddon file
    /// </summary>
    public class AddonFileLocator
    {
        public string AddonFilePath { get; }

        public string AddonUriPath { get; }

        private readonly Lazy<AbstractedPackageReference> _packageReference;
        public AbstractedPackageReference PackageReference => _packageReference.Value;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="filePath"></param>
        public AddonFileLocator(string filePath, string uriPath)
        {
            // The given path is expanded to an absolute path, while the URI path is stored as
            // passed.
            AddonFilePath = LongPath.GetFullPath(filePath);
            AddonUriPath = uriPath;

            _packageReference = new Lazy<AbstractedPackageReference>(CreatePackageReference);
        }

        private AbstractedPackageReference CreatePackageReference()
        {
            // A URI that TryParse rejects gives null, and Lazy caches that null so parsing runs
            // only once.
            return AbstractedPackageReference.TryParse(AddonUriPath, out var abstractedPackageReference) ? abstractedPackageReference : null;
        }
    }
}
