using NationalInstruments.Composition;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// A light-weight implementation of the path resolver
    /// that doesn't require any composition
    /// </summary>
    public class BasicPathResolver : IDependentPathResolver
    {
        /// <summary>
        /// Both directories are fixed at construction; the resolver never changes them afterwards.
        /// </summary>
        private readonly LVPath _labviewDirectory;
        private readonly LVPath _relativeDirectory;

        /// <summary>
        /// Creates a path resolver by using the given host to get LabVIEW's installation
        /// path by version and port.
        /// </summary>
        /// <param name="host">The host</param>
        /// <param name="version">LabVIEW version</param>
        /// <param name="relativeDirectory">A relative directory to use when resolving relative paths</param>
        /// <param name="prefer64Bit">Whether we prefer resolving with 64Bit</param>
        public BasicPathResolver(ICompositionHost host, LabVIEWVersion version, LVPath relativeDirectory, bool prefer64Bit)
        {
            _labviewDirectory = host.GetSharedExportedValue<LabVIEWInstallationInfo>().GetLabVIEWInstalledPath(version, host, prefer64Bit);
            // An unrooted relative directory is stored as null, so ResolveRelativePath later
            // returns an InvalidPath instead of combining against a partial path.
            _relativeDirectory = LVPathHelper.IsPathRooted(relativeDirectory) ? relativeDirectory : null;
        }

        /// <summary>
        /// Same as the main constructor with the 64-bit preference off.
        /// </summary>
        public BasicPathResolver(ICompositionHost host, LabVIEWVersion version, LVPath relativeDirectory)
            : this(host, version, relativeDirectory, false)
        {

        }
        /// <summary>
        /// Creates a path resolver using the given directories
        /// </summary>
        /// <param name="lvDirectory">The LabVIEW directory to use</param>
        /// <param name="relativeDirectory">The relative directory to use</param>
        public BasicPathResolver(LVPath lvDirectory, LVPath relativeDirectory)
        {
            _labviewDirectory = lvDirectory;
            // Same rule as the host-based constructor: only a rooted directory is kept, anything
            // else becomes null.
            _relativeDirectory = LVPathHelper.IsPathRooted(relativeDirectory) ? relativeDirectory : null;
        }

        /// <summary>
        /// Resolves the given relative path against the relativeDirectory given at construction
        /// </summary>
        /// <param name="path">The relative path to resolve</param>
        /// <returns>The resolved directory, or an invalid path if the relativeDirectory is null</returns>
        public LVPath ResolveRelativePath(RelativePath path)
        {
            // Covers both a null directory (unrooted input at construction) and an empty one.
            if (LVPathHelper.IsNullOrEmpty(_relativeDirectory))
            {
                return new InvalidPath("Can't resolve this relative path against an unrooted directory");
            }

            // An empty relative path resolves to the relative directory itself rather than to a
            // combined path.
            return LVPathHelper.IsNullOrEmpty(path) ? _relativeDirectory : LVPathHelper.Combine(_relativeDirectory, (LVPath)path);
        }

        /// <summary>
        /// Resolves the given pseudopath against the LabVIEW directory given at construction
        /// </summary>
        /// <param name="path">The Pseudopath to resolve</param>
        /// <returns>The resolved directory, or the LabVIEW directory if the path is empty</returns>
        public LVPath ResolvePseudopath(Pseudopath path)
        {
            // An empty pseudopath maps to the installation directory itself.
            if (LVPathHelper.IsNullOrEmpty(path))
            {
                return _labviewDirectory;
            }
            return path.ConvertToAbsolutePath(_labviewDirectory);
        }
    }
}
