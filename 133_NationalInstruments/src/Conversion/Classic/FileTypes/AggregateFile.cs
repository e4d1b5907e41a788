using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.Conversion.Classic.VI;
using NationalInstruments.Conversion.Classic.FileTypes.Common;

namespace NationalInstruments.Conversion.Classic.FileTypes
{
    /// <summary>
    /// Defines an xml based aggregate file
    /// </summary>
    public abstract class AggregateFile : ClassicFile
    {
        /// <summary>
        /// The project folder "separator's" equivalent to the file system's Path.DirectorySeparatorChar
        /// </summary>
        public const char ProjectFolderSeparatorChar = '\\';
        /// <summary>
        /// Property keys that mark a project file as nested in a library; the value of
        /// ContainingLib has the form "Outer:Inner".
        /// </summary>
        private const string ContainingLib = "NI.Lib.ContainingLib";
        private const string ContainingLibPath = "NI.Lib.ContainingLibPath";

        /// <summary>
        /// Gets or sets the root node.
        /// </summary>
        /// <value>The root node.</value>
        public RootNode RootNode { get; set; }
        /// <summary>
        /// Internal so the parser can fill it; it is not set in this class.
        /// </summary>
        internal Collection<string> FileList;

        /// <summary>
        /// Gets the encoding used for writing strings with this file.
        /// </summary>
        /// <value>The encoding.</value>
        public override Encoding StringEncoding
        {
            get { return Encoding.UTF8; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AggregateFile"/> class.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="path">The path.</param>
        protected AggregateFile(ICompositionHost host, LVPath path)
            : base(host, path)
        {
            RootNode = new RootNode();
        }

        /// <summary>
        /// A nested project file will have nested qualified names. If that 
        /// is indicated by the file, return the qualified name here.
        /// </summary>
        public QualifiedName ContainingLibraryQualifiedName { get; private set; } = QualifiedName.Empty;
        /// <summary>
        /// A nested project file will have nested qualified names. If that 
        /// is indicated by the file, return the lvlib path here.
        /// </summary>
        public LVPath ContainingLibraryPath { get; private set; }

        /// <summary>
        /// Gets or sets the password hash.
        /// </summary>
        /// <value>The password hash.</value>
        internal byte[] PasswordHash { get; set; }

        #region Unloading and Loading

        protected override Task<LoadResult> LoadInternal(Stream stream)
        {
            var parser = new XmlFileParser(stream);
            var result = parser.Parse(this);

            // The version is taken before checking the parse result, so RootNode.LVVersion is read
            // even when parsing failed.
            Version = LabVIEWVersion.From7Or8DigitString(RootNode.LVVersion);

            if (!result)
            {
                return Task.FromResult(LoadResult.ParseFailure);
            }

            // The version check runs before access validation, so an unsupported file is never
            // checked for a password.
            if (!Version.HasFeature(v => v.IsSupportedVersion))
            {
                return Task.FromResult(LoadResult.UnsupportedVersion);
            }

            if (RootNode.HasTypedProperty<string>(ContainingLib))
            {
                var containingLibValue = RootNode.GetTypedProperty<string>(ContainingLib);
                // Example: "A.lvlib:B.lvlib" becomes the names A.lvlib and B.lvlib.
                ContainingLibraryQualifiedName = new QualifiedName(containingLibValue.Split(':'));
                ContainingLibraryPath = LVPathHelper.CreateLVPath(XmlFileParser.StandardizeItemUrl(RootNode.GetTypedProperty<string>(ContainingLibPath)));
            }
            // Access is validated last, once the file's version and containing library are known.
            return Task.FromResult(ValidateAccess());
        }

        protected override void UnloadInternal()
        {
            // After unload, RootNode is null, so TryResolvePath and ValidateAccess cannot run
            // until the file is loaded again.
            RootNode = null;
        }

        #endregion

        /// <summary>
        /// Gets the fully qualified name.
        /// </summary>
        public override QualifiedName ComputeQualifiedName()
        {
            // ContainingLibraryQualifiedName is set only for nested files; otherwise it stays at
            // its default.
            return ContainingLibraryQualifiedName.Add(LVPathHelper.GetFileName(Path));
        }

        /// <summary>
        /// Tries the resolve path.
        /// </summary>
        /// <param name="path">The original path to resolve.</param>
        /// <param name="resolvedPath">The resulting resolved path.</param>
        /// <returns>true iff path resolved successfully</returns>
        public override bool TryResolvePath(LVPath path, out LVPath resolvedPath)
        {
            // Pseudopaths are resolved against an installation directory instead of this file's
            // location.
            if (LVPathHelper.IsPseudopath(path))
            {
                var targetVersion = LabVIEWVersion.From7Or8DigitString(RootNode.LVVersion);
                var installationInfo = Host.GetSharedExportedValue<LabVIEWInstallationInfo>();

                // Try to use the current LV installation as first priority for resolving the path
                LVPath installPath = installationInfo.GetCurrentLabVIEWInstalledPath(Path) ??
                                        installationInfo.GetLabVIEWInstalledPath(targetVersion, Host);

                if (!LVPathHelper.IsNullOrInvalid(installPath))
                {
                    resolvedPath = LVPathHelper.GetFullPath(path, new BasicPathResolver(installPath, null));
                    return !LVPathHelper.IsNullOrEmpty(resolvedPath);
                }

                // An invalid path with a reason is returned rather than null, so callers still get
                // a value.
                resolvedPath = new InvalidPath(String.Empty, "Could not resolve pseudopath for AggregateFile");
                return false;
            }
            return base.TryResolvePath(path, out resolvedPath);
        }

        /// <summary>
        /// Resolves the path using the base implementation.
        /// </summary>
        /// <param name="path">The path.</param>
        [Obsolete("Use TryResolvePath instead.", false)]
        [SuppressMessage("Microsoft.Design", "CA1065")]
        public override LVPath ResolvePath(LVPath path)
        {
            return base.ResolvePath(path);
        }

        protected LoadResult ValidateAccess()
        {
            var result = LoadResult.Success;
            var passwordStore = Host.GetSharedExportedValue<IPasswordStore>();
            // A file without the lock property is always accessible.
            if (RootNode.HasProperty("NI.Lib.Locked"))
            {
                var locked = (string)RootNode.GetProperty("NI.Lib.Locked");
                // "locked" is kept as-is and the file loads; any other value is read as a
                // hex-encoded password hash.
                if (locked != "locked")
                {
                    // The check runs before hashing, so when MD5 is forbidden, loading stops
                    // instead of trying passwords.
                    if (ConversionHelper.IsMD5Forbidden())
                    {
                        result = LoadResult.MD5HashingForbidden;
                        return result;
                    }

                    // The hash is stored so AttemptPasswordHash can compare candidate passwords
                    // against it.
                    PasswordHash = ValueUnflattener.HexDigitsToBytes(locked);
                    if (!CheckPassword(Path, passwordStore, AttemptPasswordHash))
                    {
                        // Password-protected
                        result = LoadResult.PasswordProtected;
                    }
                }
            }
            return result;
        }

        private bool AttemptPasswordHash(string password)
        {
            using (var hasher = new MD5Cng())
            {
                // The password is encoded as ASCII, so non-ASCII characters become '?' before
                // hashing.
                return PasswordHash.SequenceEqual(hasher.ComputeHash(Encoding.ASCII.GetBytes(password)));
            }
        }
    }
}
