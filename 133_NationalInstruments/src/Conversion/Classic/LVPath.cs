using System;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.Conversion.Classic.PathVisitors;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using System.Linq;
using NationalInstruments.SourceModel;
using System.Globalization;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Abstract base class for all LabVIEW paths.
    /// </summary>
    [Serializable]
    public abstract class LVPath : IComparable
    {
        /// <summary>
        /// Gets the hashcode of the string representation of this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // The hash is built from the upper-cased text so that it agrees with Equals, which
            // ignores case. For example, "C:\A.vi" and "c:\a.vi" hash the same.
            return ToString().ToUpperInvariant().GetHashCode();
        }

        /// <summary>
        /// Returns whether the paths are equal.
        /// </summary>
        /// <param name="path1">The first path.</param>
        /// <param name="path2">The second path.</param>
        /// <returns>True, if the paths are equal; false, otherwise.</returns>
        public static bool operator ==(LVPath path1, object path2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(path1, path2))
            {
                // Reference equality covers both the case where both sides are null and the case
                // where they are the same instance.
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)path1 == null) || (path2 == null))
            {
                return false;
            }

            // Return true if the all values in the subclass match
            return path1.Equals(path2);
        }

        /// <summary>
        /// Returns whether the paths are not equal.
        /// </summary>
        /// <param name="path1">The first path.</param>
        /// <param name="path2">The second path.</param>
        /// <returns>True, if the paths are not equal; false, otherwise.</returns>
        public static bool operator !=(LVPath path1, object path2)
        {
            return !(path1 == path2);
        }
        
        /// <summary>
        /// Tests whether the current LVPath is equal to the specified object.
        /// </summary>
        /// <param name="obj">The object with which to compare the current LVPath. This object must implement the IComparable&lt;LVPath&gt; interface.</param>
        /// <returns><see langword="true"/> if obj is equal to this LVPath; otherwise, <see langword="false"/>.</returns>
        public override bool Equals(object obj)
        {
            // Equality depends only on the text and ignores the subclass. An AbsolutePath and an
            // InMemoryFilePath with the same text are therefore equal, and a plain string never
            // equals a path.
            return (obj is LVPath) && (ToString().Equals((obj as LVPath).ToString(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Compares the current LVPath path to a specified object.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns>A value that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the specified LVPath.</returns>
        public int CompareTo(object obj)
        {
            // A null argument sorts before every path.
            if (obj == null)
            {
                return 1;
            }

            LVPath path = obj as LVPath;
            if (path != null)
            {
                // Paths are ordered by case-insensitive ordinal comparison of their text, which
                // matches Equals and GetHashCode.
                return string.Compare(ToString(), path.ToString(), StringComparison.OrdinalIgnoreCase);
            }

            throw new ArgumentException("Object is not a LVPath");
        }

        /// <summary>
        /// Acceptor for visitor pattern.
        /// </summary>
        /// <param name="visitor"> 
        ///     The visitor visiting this class.
        /// </param>
        public abstract void AcceptVisitor(ILVPathVisitor visitor);
    }

    /// <summary>
    /// Represents an absolute path.
    /// </summary>
    [Serializable]
    public class AbsolutePath : LVPath
    {
        private readonly string _path;
        
        /// <summary>
        /// Constructor for AbsolutePath
        /// </summary>
        /// <param name="path">The absolute path.</param>
        public AbsolutePath(string path)
        {
            // Rooting is checked before the path is stored, so every AbsolutePath instance holds a
            // rooted string.
            if (!LongPath.IsPathRooted(path))
            {
                throw new ArgumentException("Path must be rooted", "path");
            }

            this._path = path;
        }

        /// <summary>
        /// The absolute path.
        /// </summary>
        public string Path => _path;

        /// <summary>
        /// Converts this instance into its equivalent <see cref="System.String"/> representation.
        /// </summary>
        /// <returns>The <see cref="Path"/>.</returns>
        public override string ToString()
        {
            return Path;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(ILVPathVisitor visitor)
        {
            visitor.VisitAbsolutePath(this);
        }
    }

    /// <summary>
    /// Represents a pseudopath.
    /// </summary>
    [Serializable]
    public class Pseudopath : LVPath
    {
        private readonly string _pathPrefix;
        private readonly LVPath _path;

        /// <summary>
        /// Constructor for Pseudopath
        /// </summary>
        /// <param name="pathPrefix">Pseudopath prefix</param>
        /// <param name="path">LVPath</param>
        public Pseudopath(string pathPrefix, string path)
            : this(pathPrefix, LVPathHelper.CreateLVPath(path))
        {
            
        }

        /// <summary>
        /// Constructor for Pseudopath
        /// </summary>
        /// <param name="pathPrefix">Pseudopath prefix</param>
        /// <param name="path">LVPath</param>
        public Pseudopath(string pathPrefix, LVPath path)
        {
            // The prefix is stored as given. ToString joins it directly to the inner path with no
            // separator.
            this._pathPrefix = pathPrefix;
            this._path = path;
        }

        /// <summary>
        /// Path associated with this pseudopath.
        /// </summary>
        public LVPath Path => _path;

        /// <summary>
        /// Pseudopath prefix.
        /// </summary>
        public string PathPrefix => _pathPrefix;

        /// <summary>
        /// Converts this instance into its equivalent <see cref="System.String"/> representation.
        /// </summary>
        /// <returns>The <see cref="PathPrefix"/> concatenated with the <see cref="Path"/>.</returns>
        public override string ToString()
        {
            // A null inner path throws here.
            return PathPrefix + Path.ToString();
        }

        /// <inheritdoc />
        public override void AcceptVisitor(ILVPathVisitor visitor)
        {
            visitor.VisitPseudopath(this);
        }
    }

    /// <summary>
    /// Represents a relative path.
    /// </summary>
    [Serializable]
    public class RelativePath : LVPath
    {
        /// <summary>
        /// The path without any up directories or dot slashes.
        /// </summary>
        private readonly string _path;

        /// <summary>
        /// Represents the number of up directories.
        /// </summary>
        private readonly int _upDirectories;

        /// <summary>
        /// Whether the relative path contained a ./
        /// </summary>
        private readonly bool _containsDotSlash;

        /// <summary>
        /// This pattern recognizes only the backslash form of an up directory.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex _matchUpDirectory = new System.Text.RegularExpressions.Regex(@"\.\.\\", System.Text.RegularExpressions.RegexOptions.Compiled);
        /// <summary>
        /// The "..\..\" alternative comes first so that a pair of up directories is consumed whole.
        /// Without it, ".." would match as a directory name and cancel against the following "..\".
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex _cancelDownUpDirectory = new System.Text.RegularExpressions.Regex(@"\.\.\\\.\.\\|([^\\]+\\\.\.\\)", System.Text.RegularExpressions.RegexOptions.Compiled);

        /// <summary>
        /// Represents an up directory string.
        /// </summary>
        private const string UpDirectoryString = @"..\";

        /// <summary>
        /// Represents a dot slash string.
        /// </summary>
        private const string ForwardDotSlashString = @"./";

        /// <summary>
        /// Represents a dot slash string.
        /// </summary>
        private const string BackwardDotSlashString = @".\";

        /// <summary>
        /// Constructor for a RelativePath.
        /// </summary>
        /// <param name="relativePath">Path to construct relative path from.</param>
        public RelativePath(string relativePath)
        {
            // A leading "./" or ".\" is removed and only remembered in a flag. ToString does not
            // write it back out.
            if (relativePath.StartsWith(BackwardDotSlashString, StringComparison.Ordinal) || 
                relativePath.StartsWith(ForwardDotSlashString, StringComparison.Ordinal))
            {
                relativePath = relativePath.Remove(0, 2);
                _containsDotSlash = true;
            }

            // The cancelling is repeated until the text stops changing, because removing one
            // "name\..\" can expose another. For example, "a\b\..\..\c" becomes "a\..\c" and then
            // "c".
            string result_ = relativePath;
            do
            {
                relativePath = result_;
                result_ = _cancelDownUpDirectory.Replace(relativePath, match =>
                {
                    // Only a "name\..\" match, captured in group 1, is removed. A matched "..\..\"
                    // is returned unchanged.
                    return match.Groups[1].Success ? string.Empty : match.Value;
                });

            }
            while (result_ != relativePath);

            // All up directories left in the string are counted, and the next line assumes they
            // are all at the start. For example, "..\..\x\y.vi" gives 2 up directories and the
            // path "x\y.vi".
            var numberUps = _matchUpDirectory.Matches(relativePath).Count;
            

            // Trimming removes any leading or trailing backslashes left after the up directories
            // are cut off.
            _path = relativePath.Substring(numberUps * UpDirectoryString.Length).Trim('\\');
            _upDirectories = numberUps;
        }

        /// <summary>
        /// Constructor for a RelativePath.
        /// </summary>
        /// <param name="pathWithoutDotsAndSlashes">
        /// A path with no dots or due directories, such as subdirectory\file.vi.
        /// </param>
        /// <param name="numberOfUpDirectories">The number of up directories.</param>
        /// <param name="containsDotSlash">Whether the relative path contains a leading ./ to keep track of.</param>
        public RelativePath(string pathWithoutDotsAndSlashes, int numberOfUpDirectories, bool containsDotSlash)
        {
            // This constructor does no parsing or normalizing, so the caller must pass an
            // already-clean path.
            _path = pathWithoutDotsAndSlashes;
            _upDirectories = numberOfUpDirectories;
            _containsDotSlash = containsDotSlash;
        }

        /// <summary>
        /// The number of up directories in the relative path.
        ///  E.g. ..\path\foo.vi would have an UpDirectory value of 1.
        /// </summary>
        public int UpDirectories => _upDirectories;

        /// <summary>
        /// Gets whether the relative path contains a leading ./.
        /// </summary>
        public bool ContainsDotSlash => _containsDotSlash;

        /// <summary>
        /// The path without, any up directories or dot slashes in it.
        ///  E.g. for "..\Subfolder\file.vi", the path would be "Subfolder\file.vi".
        /// </summary>
        public string Path => _path;

        /// <summary>
        /// Converts this instance into its equivalent <see cref="System.String"/> representation.
        /// </summary>
        /// <returns>The <see cref="UpDirectoryString"/> concatenated with the <see cref="Path"/>.</returns>
        public override string ToString()
        {
            // The text is rebuilt as the up directories followed by Path. For example, 2 up
            // directories and "x\y.vi" give "..\..\x\y.vi".
            return string.Concat(System.Linq.Enumerable.Repeat(UpDirectoryString, UpDirectories)) + Path;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(ILVPathVisitor visitor)
        {
            visitor.VisitRelativePath(this);
        }
    }

    /// <summary>
    /// Represents an invalid path.
    /// </summary>
    [Serializable]
    public class InvalidPath : LVPath
    {
        private readonly string _path;
        private readonly Exception _exception;
        private readonly string _reason;

        // Path associated with this path. Typically,
        // it is a copy of the original path.
        //
        // It may be empty though, when the path was constructed from a string.
        /// <summary>
        /// Path for invalid path.
        /// </summary>
        public string Path => _path;

        /// <summary>
        /// Constructs an invalid path that represents an empty path.
        /// </summary>
        /// <param name="reason">A reason for the path being invalid.</param>
        public InvalidPath(string reason)
        {
            _reason = reason;
            _path = string.Empty;
        }

        /// <summary>
        /// Constructs an invalid path that represents an empty path.
        /// </summary>
        /// <param name="path">The path the reason is associated with.</param>
        /// <param name="reason">A reason for the path being invalid.</param>
        public InvalidPath(string path, string reason)
        {
            _reason = reason;
            _path = path;
        }

        /// <summary>
        /// Create an invalid path from a path.
        /// </summary>
        /// <param name="path">Base path.</param>
        /// <param name="reason">Reason for the invalid path.</param>
        public InvalidPath(LVPath path, string reason)
        {
            _reason = reason;
            _path = LVPathHelper.LVPathToString(path);
        }

        /// <summary>
        /// Create an invalid path from a string.
        /// </summary>
        /// <param name="path">Base path.</param>
        /// <param name="exception">Exception that indicates an invalid path.</param>
        public InvalidPath(string path, Exception exception)
        {
            _exception = exception;
            // A null exception leaves the reason empty instead of failing.
            _reason = exception != null ? exception.Message : string.Empty;
            _path = path;
        }

        /// <summary>
        /// Create an invalid path from an existing path.
        /// </summary>
        /// <param name="path">Base path.</param>
        /// <param name="exception">Exception that indicates an invalid path.</param>
        public InvalidPath(LVPath path, Exception exception)
        {
            // When wrapping a path that is already invalid, its original exception and reason are
            // kept, and the exception passed in is ignored.
            var invalidPath = path as InvalidPath;
            _path = LVPathHelper.LVPathToString(path);

            if (invalidPath != null)
            {
                _exception = invalidPath.Exception;
                _reason = invalidPath.Reason;
            }
            else
            {
                _exception = exception;
                _reason = exception != null ? exception.Message : string.Empty;
            }
        }

        /// <summary>
        /// Exception that describes why the path is invalid, if it exists.
        /// </summary>
        public Exception Exception => _exception;

        /// <summary>
        /// Reason the path is invalid. This is not a localized string, and is suitable for logging or debugging.
        /// </summary>
        public string Reason => _reason;

        /// <inheritdoc />
        public override void AcceptVisitor(ILVPathVisitor visitor)
        {
            visitor.VisitInvalidPath(this);
        }

        /// <summary>
        /// Converts this instance into its equivalent <see cref="System.String"/> representation,
        /// assuming the path was provided in the constructor.
        /// </summary>
        /// <returns>The <see cref="Path"/>, an empty string otherwise.</returns>
        public override string ToString()
        {
            // The stored text is what equality and hashing compare, so two invalid paths with the
            // same text are equal regardless of their reasons.
            return _path;
        }
    }

    /// <summary>
    /// Represents a path to an in memory LV file.
    /// </summary> 
   [Serializable]
    public class InMemoryFilePath : LVPath
    {
        private const string InMemoryFileQualifiedNamePrefix = "InMemory";
        private readonly string _path;
        private readonly LVPath _originatingDirectory;

        /// <summary>
        /// Constructor for an InMemoryFilePath.
        /// </summary>
        /// <param name="path">Path to construct InMemoryFilePath from.</param>
        public InMemoryFilePath(string path)
            : this(path, null)
        {
        }

        /// <summary>
        /// Constructor for an InMemoryFilePath.
        /// </summary>
        /// <param name="path">Path to construct InMemoryFilePath from.</param>
        /// <param name="originatingDirectory">
        /// When given valid absolute path, this represents the resolved directory the mutation path was found in.
        /// Providing the originating directory allows us to find child VIs that are described with relative paths
        /// </param>
        public InMemoryFilePath(string path, LVPath originatingDirectory)
        {
            // The path is stored unparsed. It never becomes an LLB path or a relative path.
            _path = path;
            _originatingDirectory = originatingDirectory;
        }

        /// <summary>
        /// Directory this path was resolved in. Or, null if the mutation path was expressed as a relative path.
        /// </summary>
        public LVPath OriginatingDirectory => _originatingDirectory;

        /// <summary>
        /// The qualified name of this path.
        /// </summary>
        public QualifiedName QualifiedName => new QualifiedName(new[] {InMemoryFileQualifiedNamePrefix, _path});

        /// <inheritdoc />
        public override void AcceptVisitor(ILVPathVisitor visitor)
        {
            visitor.VisitInMemoryFilePath(this);
        }

        /// <summary>
        /// Converts this instance into its equivalent <see cref="System.String"/> representation.
        /// This is just the path.
        /// </summary>
        /// <returns>The <see cref="Path"/>.</returns>
        public override string ToString()
        {
            return _path;
        }
    }

    /// <summary>
    /// Represents a path within an llb
    /// </summary>
    [Serializable]
    public class LLBPath : LVPath
    {
        private readonly LVPath _pathToLLB;
        private readonly string _pathInLLB;

        /// <summary>
        /// Constructor for an LLBPath.
        /// </summary>
        /// <param name="llbPath">LLBPath to construct LLBPath from.</param>
        /// <param name="internalPath">Internal path.</param>
        public LLBPath(LVPath llbPath, string internalPath)
        {
            this._pathToLLB = llbPath;
            // At most one leading and one trailing backslash are removed. ToString adds exactly
            // one separator back. For example, (C:\a.llb, "\b.vi\") gives "C:\a.llb\b.vi".
            internalPath = internalPath.StartsWith(@"\", StringComparison.Ordinal) ? internalPath.Substring(1) : internalPath;
            this._pathInLLB = internalPath.EndsWith(@"\", StringComparison.Ordinal) ? internalPath.Substring(0, internalPath.Length - 1) : internalPath;
        }

        /// <summary>
        /// Path to LLB.
        /// </summary>
        public LVPath PathToLLB => _pathToLLB;

        /// <summary>
        /// Path in LLB.
        /// </summary>
        public string PathInLLB => _pathInLLB;

        /// <inheritdoc />
        public override void AcceptVisitor(ILVPathVisitor visitor)
        {
            visitor.VisitLLBPath(this);
        }

        /// <summary>
        /// Converts this instance into its equivalent <see cref="System.String"/> representation.
        /// </summary>
        /// <returns>The <see cref="LLBPath"/> concatenated with a '\' and the <see cref="PathInLLB"/>.</returns>
        public override string ToString()
        {
            // An empty inner path makes the text equal to the LLB's own path, without a trailing
            // separator.
            if (PathInLLB.Length == 0)
            {
                return _pathToLLB.ToString();
            }
            else
            {
                return _pathToLLB.ToString() + "\\" + _pathInLLB;
            }
        }    
    }

    /// <summary>
    /// Helper functions for dealing with ILVPaths.
    /// </summary>
    public static class LVPathHelper
    {
        /// <summary>
        /// Create an LVPath, which can be a relative path or an absolute path. If not, it
        /// represents an invalid path.
        /// </summary>
        public static LVPath CreateLVPath(this string path)
        {
            try
            {
                // Null becomes an invalid path instead of throwing, so callers always receive an
                // object.
                if (path == null)
                {
                    return new InvalidPath("Creating an LVPath with a null string");
                }

                // Find the first index of ".llb", such that the next character is null, or a directory character.
                var extensionIndex = path.IndexOf(ClassicLLBType.LLBExtension, StringComparison.OrdinalIgnoreCase);
                // Only the first ".llb" occurrence is considered. If it is followed by something
                // other than a separator or the end, as in "x.llbx", the whole string is parsed as
                // a non-LLB path.
                if (extensionIndex >= 0)
                {
                    var endOfLLBIndex = extensionIndex + ClassicLLBType.LLBExtension.Length;
                    var isEndOfPath = endOfLLBIndex == path.Length;
                    var isEndOfDirectory = !isEndOfPath && (path[endOfLLBIndex] == LongPath.DirectorySeparatorChar || path[endOfLLBIndex] == LongPath.AltDirectorySeparatorChar);

                    if (isEndOfPath || isEndOfDirectory)
                    {
                        // The LLB file part is parsed separately, so it can itself be absolute,
                        // relative or a pseudopath.
                        var llbPath = CreateNonLLBLVPath(path.Substring(0, endOfLLBIndex));
                        if (llbPath is InvalidPath)
                        {
                            // Preserve the path that was passed in.
                            return new InvalidPath(path, (llbPath as InvalidPath)?.Exception);
                        }

                        // If this path is just a direct reference to the llb, return the llb path itself.
                        // Otherwise, form an LLB path
                        return isEndOfPath ? llbPath : new LLBPath(llbPath, path.Substring(extensionIndex + ClassicLLBType.LLBExtension.Length));
                    }
                }

                // This line is reached for paths with no ".llb", or with one that does not end a
                // path segment.
                return CreateNonLLBLVPath(path);
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Exceptions allowed by the filter are turned into an invalid path that keeps the
                // input text.
                return new InvalidPath(path, e);
            }
        }

        internal static LVPath CreateNonLLBLVPath(string path)
        {
            // The length check comes first, so an overlong string is never parsed as a pseudopath.
            if (path.Length >= MaxPathLength)
            {
                return new InvalidPath(path, "Path too long");
            }

            // Pseudopaths are detected before the invalid-character check, so that check never
            // sees them.
            if (PathExtensions.IsPseudopath(path))
            {
                var pseudopath = PathExtensions.ParsePseudopath(path);
                if (pseudopath.Path is InvalidPath)
                {
                    return new InvalidPath(pseudopath.ToString(), "Pseudopath is invalid");
                }

                return pseudopath;
            }

            if (path.ContainsInvalidCharacters())
            {
                return new InvalidPath(path, "Path contains invalid characters");
            }

            // A path with a single leading backslash, such as "\dir\a.vi", is treated as relative
            // even though it is rooted. A UNC path starting with "\\" stays absolute.
            if (PathStartsWithSingleSlash(path) || !LongPath.IsPathRooted(path))
            {
                return new RelativePath(path);
            }

            // Must be absolute.
            // Make sure to preserve the data in path to be returned later.
            return new AbsolutePath(path);
        }

        private static bool PathStartsWithSingleSlash(string path)
        {
            // This check ignores the forward-slash form.
            return path.StartsWith(@"\") && !(path.StartsWith(@"\\"));
        }


        /// <summary>
        /// The length of the longest path allowed for an LV file (without UNC support)
        /// </summary>
        public static readonly int MaxPathLength = LongPath.MaxTotalPathLength;

        /// <summary>
        /// Determines whether an LVPath exists on disk.
        /// </summary>
        /// <param name="path">The path of the LVPath to check for existence.</param>
        /// <param name="host">The host providing services during the resolution.</param>
        /// <param name="pathResolver">Helper that will be used to resolve dependent paths.</param>
        /// <returns>True if the LVPath exists on disk. False otherwise.</returns>
        public static bool FileExists(this LVPath path, ICompositionHost host = null,
            IDependentPathResolver pathResolver = null)
        {
            if (path == null)
            {
                return false;
            }

            return LVPathFileExistsVisitor.FileExists(path, host, pathResolver);
        }

        /// <summary>
        /// Determines whether an LVPath exists on disk.
        /// </summary>
        /// <param name="path">The path of the LVPath to check for existence.</param>
        /// <param name="host">The host providing services during the resolution.</param>
        /// <param name="pathResolver">Helper that will be used to resolve dependent paths.</param>
        /// <returns>True if the LVPath exists on disk. False otherwise.</returns>
        public static bool DirectoryExists(this LVPath path, ICompositionHost host = null,
            IDependentPathResolver pathResolver = null)
        {
            // These cases return false instead of reaching the visitor: an LLB path needs a host,
            // and relative paths and pseudopaths need a resolver.
            if (path == null || (host == null && path is LLBPath) || (pathResolver == null && (path is Pseudopath || path is RelativePath)))
            {
                return false;
            }

            return LVPathDirectoryExistsVisitor.DirectoryExists(path, host, pathResolver);
        }

        /// <summary>
        /// Gets the extension of the path.
        /// If path is null, this will return string.Empty.
        /// </summary>
        public static string GetExtension(this LVPath path)
        {
            // An invalid path with empty text also counts as empty here.
            return IsNullOrEmpty(path) ?
                string.Empty : LVPathGetExtensionVisitor.GetExtension(path);
        }

        /// <summary>
        /// Gets the file name of an LVPath with the supplied extension.
        /// If path is null, this will return string.Empty.
        /// </summary>
        public static string GetFileName(this LVPath path)
        {
            return IsNullOrEmpty(path) ?
                string.Empty : LVPathGetFileNameVisitor.GetFileName(path);
        }

        /// <summary>
        /// Gets the file name of an LVPath without the supplied extension.
        /// If path is null, this will return string.Empty.
        /// </summary>
        public static string GetFileNameWithoutExtension(this LVPath path)
        {
            return IsNullOrEmpty(path) ?
                string.Empty : LVPathGetFileNameWithoutExtensionVisitor.GetFileNameWithoutExtension(path);
        }

        /// <summary>
        /// Determines whether a path is rooted.
        /// </summary>
        public static bool IsPathRooted(LVPath path)
        {
            return !IsNullOrEmpty(path) && LVPathIsRootedVisitor.IsRooted(path);
        }

        /// <summary>
        /// Gets the directory name of an LVPath
        /// If path is null, this will return empty path.
        /// </summary>
        public static LVPath GetDirectoryName(this LVPath path)
        {
            // A null or empty input gives an empty RelativePath, because an empty string is not
            // rooted.
            return IsNullOrEmpty(path) ?
                CreateLVPath(string.Empty) :
                LVPathGetDirectoryNameVisitor.GetDirectoryName(path);
        }

        /// <summary>
        /// Returns an explicit empty path when path is null
        /// </summary>
        /// <param name="path">The path to replace with an empty path if it is null.</param>
        /// <returns>An empty path if path is null, or path otherwise.</returns>
        public static LVPath EmptyIfNull(LVPath path)
        {
            // The empty path is a RelativePath with empty text, so IsNullOrEmpty treats it as
            // empty.
            return path ?? new RelativePath(string.Empty);
        }

        /// <summary>
        /// Replaces occurrences of the old value with the new value at the beginning
        /// or anywhere in the path.
        /// </summary>
        /// <remarks>
        /// Replace currently mimics this behavior in LabVIEW: If the searchString is at the beginning of
        /// the path, it will replace that text. If the searchString is not at the beginning, then it will
        /// do a case insensitive search and replace all occurrences.
        /// This matches the behavior of Xcode 4.4
        /// </remarks>
        /// <exception cref="ArgumentException">
        /// oldValue is null or Empty.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// newValue is null.
        /// </exception>
        /// <param name="path">The path to find and replace in.</param>
        /// <param name="oldValue">The string to search for at the beginning of the path or anywhere in the path.</param>
        /// <param name="newValue">The string to replace.</param>
        /// <param name="comparisonType">The comparison type used for searching (not replacing).</param>
        /// <returns>The path with replaced text.</returns>
        public static LVPath Replace(this LVPath path, string oldValue, string newValue, StringComparison comparisonType)
        {
            return IsNullOrEmpty(path) ?
                CreateLVPath(string.Empty) :
                LVPathReplaceVisitor.Replace(path, oldValue, newValue, comparisonType);
        }

        /// <summary>
        /// Replaces occurrences of the old value with the new value at the beginning
        /// or anywhere in the path.
        /// </summary>
        /// <exception cref="ArgumentException">
        /// oldValue is null or Empty.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// newValue is null.
        /// </exception>
        /// <param name="path">The path to find and replace in.</param>
        /// <param name="oldValue">The string to search for at the beginning of the path or anywhere in the path.</param>
        /// <param name="newValue">The string to replace.</param>
        /// <returns>The path with replaced text.</returns>
        public static LVPath Replace(this LVPath path, string oldValue, string newValue)
        {
            return Replace(path, oldValue, newValue, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Combines two LVPaths together such that the result is path1 + path2.
        /// </summary>
        /// <param name="path1">The first path.</param>
        /// <param name="path2">The second path.</param>
        /// <returns>The two paths combined.</returns>
        public static LVPath Combine(this LVPath path1, LVPath path2)
        {
            return LVPathCombineVisitor.Combine(path1, path2);
        }
        
        /// <summary>
        /// Combines two LVPaths together such that the result is path1 + path2.
        /// </summary>
        /// <param name="path1">The first path.</param>
        /// <param name="path2">The second path.</param>
        /// <returns>The two paths combined.</returns>
        public static LVPath Combine(this LVPath path1, string path2)
        {
            return Combine(path1, CreateLVPath(path2));
        }

        /// <summary>
        /// Changes an LVPath's extension to the extension passed in.
        /// </summary>
        /// <param name="path">The LVPath to change the extension of.</param>
        /// <param name="extension">The extension that hte LVPath will have.</param>
        /// <returns>An LVPath with it's extension changed.</returns>
        public static LVPath ChangeExtension(LVPath path, string extension)
        {
            return LVPathChangeExtensionVisitor.ChangeExtension(path, extension);
        }

        /// <summary>
        /// Replaces the filename * wildcard inside of an LVPath with a new filename.
        /// </summary>
        /// <param name="path">The LVPath that contains the filename *</param>
        /// <returns>A new LVPath with the * being replaced with the new filename.</returns>
        public static LVPath ResolveWildcards(this LVPath path)
        {
            return LVPathResolveWildcardsVisitor.ResolveWildcards(path);
        }
        /// <summary>
        /// Gets the root of the current path
        /// </summary>
        /// <param name="path">the path to get the root from</param>
        /// <returns>the root path</returns>
        public static LVPath GetPathRoot(this LVPath path)
        {
            // A null or empty input is returned unchanged and may be null.
            return IsNullOrEmpty(path) ?
                path :
                LVPathGetPathRootVisitor.GetPathRoot(path);
        }

        /// <summary>
        /// Expands an LVPath into a full path. If path is already a full path, then it will return
        /// itself as the result. If path is a relative path, this will determine what the full path is
        /// relative to based on the VisitorContext.
        /// </summary>
        /// <param name="path">The path that should be expanded to an absolute path.</param>
        /// <param name="pathResolver">PathResolver created for the parent VI.</param>
        /// <returns>The fully expanded LVPath.</returns>
        public static LVPath GetFullPath(this LVPath path, IDependentPathResolver pathResolver = null)
        {
            // A null or empty input is returned unchanged, and the resolver is not consulted.
            return IsNullOrEmpty(path) ?
                path :
                LVPathGetFullPathVisitor.GetFullPath(path, pathResolver);
        }

        /// <summary>
        /// Retrieves a substring from this LVPath
        /// </summary>
        /// <exception cref="ArgumentException">
        /// E.g. if path is empty.
        /// </exception>
        /// <param name="path">The path to retreieve the Substring from.</param>
        /// <param name="startIndex">The index of start of the substring.</param>
        /// <param name="length">The length of the substring.</param>
        public static LVPath Substring(this LVPath path, int startIndex, int length)
        {
            return IsNullOrEmpty(path) ? path : LVPathSubstringVisitor.Substring(path, startIndex, length);
        }

        /// <summary>
        /// Retrieves a substring from this instance.
        /// </summary>
        /// <param name="path">The path to retrieve the substring from.</param>
        /// <param name="startIndex">The index of the first character of the substring.</param>
        /// <exception cref="ArgumentException">
        /// E.g. if path is empty.
        /// </exception>
        public static LVPath Substring(this LVPath path, int startIndex)
        {
            // The length is measured on the text form, so startIndex is an index into ToString().
            return IsNullOrEmpty(path) ? path : path.Substring(startIndex, path.Length() - startIndex);
        }

        /// <summary>
        /// Computes the length of the path.
        /// If path is null or empty, this will return 0.
        /// </summary>
        public static int Length(this LVPath path)
        {
            // The length is counted in characters of the text form.
            return path?.ToString()?.Length ?? 0;
        }

        /// <summary>
        /// Determines if the LVPath contains the specified value.
        /// </summary>
        /// <param name="path"> Path on which to perform string comparison. </param>
        /// <param name="value"> Value to determine if the path contains. </param>
        public static bool Contains(this LVPath path, string value)
        {
            // The comparison is ordinal and case-sensitive.
            return path != null && path.ToString().Contains(value);
        }

        /// <summary>
        /// Determines if the beginning of the LVPath matches the specified string.
        /// </summary>
        /// <param name="path"> Path on which to perform string comparison. </param>
        /// <param name="value"> Value to determine if the path starts with. </param>
        /// <param name="ignoreCase"> A System.Boolean that specifies whether the case should be ignored. </param>
        /// <param name="culture"> A System.Globalization.CultureInfo that supplies culture-specific comparison information.</param>
        public static bool StartsWith(this LVPath path, string value, bool ignoreCase, CultureInfo culture)
        {
            // A null path gives false regardless of the value.
            return path != null && path.ToString().StartsWith(value, ignoreCase, culture);
        }

        /// <summary>
        /// Determines if the beginning of the LVPath matches the specified string.
        /// </summary>
        /// <param name="path"> Path on which to perform string comparison. </param>
        /// <param name="value"> Value to determine if the path starts with. </param>
        /// <param name="ignoreCase"> A System.Boolean that specifies whether the case should be ignored. </param>
        /// <param name="culture"> A System.Globalization.CultureInfo that supplies culture-specific comparison information.</param>
        public static bool StartsWith(this LVPath path, LVPath value, bool ignoreCase, CultureInfo culture)
        {
            // A null value path is passed on as a null string.
            return path != null && path.ToString().StartsWith(LVPathToString(value), ignoreCase, culture);
        }

        /// <summary>
        /// Compares two instances of LVPath and returns an integer that indicates whether first is 
        /// less than, equal to, or greater than second.
        /// </summary>
        /// <param name="pathA"> First path to compare. </param>
        /// <param name="pathB"> Second path to compare. </param>
        /// <param name="comparisonType"> One of the System.StringComparison values. </param>
        public static int Compare(this LVPath pathA, LVPath pathB, StringComparison comparisonType)
        {
            // A null path compares as a null string, which sorts before any text.
            return string.Compare(LVPathToString(pathA), LVPathToString(pathB), comparisonType);
        }

        /// <summary>
        /// Determines if the beginning of the path matches the specified string.
        /// </summary>
        /// <param name="path"> Path on which to perform string comparison. </param>
        /// <param name="value"> Value to determine if the path starts with. </param>
        /// <param name="comparisonType"> One of the System.StringComparison values. </param>
        public static bool StartsWith(this LVPath path, LVPath value, StringComparison comparisonType)
        {
            return path != null && path.ToString().StartsWith(LVPathToString(value), comparisonType);
        }

        /// <summary>
        /// Determines if the beginning of the path matches the specified string.
        /// </summary>
        /// <param name="path"> Path on which to perform string comparison. </param>
        /// <param name="value"> Value to determine if the path starts with. </param>
        /// <param name="comparisonType"> One of the System.StringComparison values. </param>
        public static bool StartsWith(this LVPath path, string value, StringComparison comparisonType)
        {
            return path != null && path.ToString().StartsWith(value, comparisonType);
        }

        /// <summary>
        /// Splits a LVPath into a list of substrings by the separator.
        /// </summary>
        /// <param name="path"> Path to split. </param>
        /// <param name="separator"> Separator to split by. </param>
        public static IEnumerable<LVPath> Split(this LVPath path, char separator)
        {
            // Each piece is parsed again, so a piece that cannot be parsed becomes an InvalidPath
            // instead of throwing.
            return path.SplitToString(separator).Select(CreateLVPath);
        }

        /// <summary>
        /// Splits a LVPath into a list of substrings by the separator.
        /// </summary>
        /// <param name="path"> Path to split. </param>
        /// <param name="separator"> Separator to split by. </param>
        public static string[] SplitToString(this LVPath path, char separator)
        {
            if (IsNullOrEmpty(path))
            {
                // A null or empty path gives an empty array instead of one empty element.
                return new string[0];
            }

            return path.ToString().Split(separator);
        }

        /// <summary>
        /// Determines if the LVPath is ignoreCase and ignores culture characteristics.
        /// </summary>
        /// <param name="path"> Path on which to perform string comparison. </param>
        /// <param name="value"> Value to determine if the path ends with. </param>
        /// <param name="ignoreCase"> A System.Boolean that specifies whether the case should be ignored. </param>
        /// <param name="culture"> A System.Globalization.CultureInfo that supplies culture-specific comparison information.</param>
        public static bool EndsWith(this LVPath path, string value, bool ignoreCase, CultureInfo culture)
        {
            return path != null && path.ToString().EndsWith(value, ignoreCase, culture);
        }

        /// <summary>
        /// Determines if the LVPath is ignoreCase and ignores culture characteristics.
        /// </summary>
        /// <param name="path"> Path on which to perform string comparison. </param>
        /// <param name="value"> Value to determine if the path ends with. </param>
        /// <param name="comparisonType"> One of the System.StringComparison values. </param>
        public static bool EndsWith(this LVPath path, string value, StringComparison comparisonType)
        {
            return path != null && path.ToString().EndsWith(value, comparisonType);
        }

        /// <summary>
        /// Determines if the LVPath is ignoreCase and ignores culture characteristics.
        /// </summary>
        /// <param name="path"> Path on which to perform string comparison. </param>
        /// <param name="value"> Value to determine if the path ends with. </param>
        /// <param name="ignoreCase"> A System.Boolean that specifies whether the case should be ignored. </param>
        /// <param name="culture"> A System.Globalization.CultureInfo that supplies culture-specific comparison information.</param>
        public static bool EndsWith(this LVPath path, LVPath value, bool ignoreCase, CultureInfo culture)
        {
            return path != null && path.ToString().EndsWith(LVPathToString(value), ignoreCase, culture);
        }

        /// <summary>
        /// Indicates whether the LVPath is null or an empty string.
        /// </summary>
        public static bool IsNullOrEmpty(this LVPath path)
        {
            // This test is based on the text, so an InvalidPath with no text counts as empty.
            return path == null || path.Length() == 0;
        }

        /// <summary>
        /// Indicates whether the LVPath is null or an invalid path.
        /// </summary>
        public static bool IsNullOrInvalid(this LVPath path)
        {
            return path == null || path is InvalidPath;
        }

        /// <summary>
        /// Checks the LVPath is not null as well as not invalid or an empty path.
        /// </summary>
        public static bool IsInvalidOrEmpty(this LVPath path)
        {
            // Null, empty and InvalidPath values all give true here.
            return IsNullOrEmpty(path) || IsInvalid(path);
        }

        /// <summary>
        /// Converts the LVPath to a string, or null if the path is null.
        /// </summary>
        public static string LVPathToString(this LVPath path)
        {
            return path == null ? null : path.ToString();
        }

        /// <summary>
        /// Returns a copy of this LVPath where any "." in path was trimmed from the beginning
        /// </summary>
        public static LVPath TrimStart(this LVPath path, char trimValue)
        {
            // The trimmed text is parsed again, so the kind of path can change, for example from
            // relative to invalid.
            return IsNullOrEmpty(path) ? path : CreateLVPath(path.ToString().TrimStart(trimValue));
        }

        /// <summary>
        /// Returns a copy of this LVPath where any "." in path was trimmed from the end
        /// </summary>
        public static LVPath TrimEnd(this LVPath path, char trimValue)
        {
            // The trimmed text is parsed again, so the kind of path can change.
            return IsNullOrEmpty(path) ? path : CreateLVPath(path.ToString().TrimEnd(trimValue));
        }

        /// <summary>
        /// Returns whether the LVPath is null.
        /// </summary>
        public static bool IsNull(LVPath path)
        {
            return path == null;
        }

        /// <summary>
        /// Replaces all instances of the specified text in the current LVPath field with another string.
        /// </summary>
        public static LVPath ReplaceTextInField(this LVPath path, string oldText, string newText)
        {
            // The result is parsed again from the edited text.
            return IsNullOrEmpty(path) ? path : CreateLVPath(SearchableHelper.ReplaceTextInField(path.ToString(), oldText, newText));
        }

        /// <summary>
        /// Inserts a string into the given LVPath.
        /// </summary>
        public static LVPath Insert(this LVPath path, int startIndex, string value)
        {
             // The path must not be null. The edited text is parsed again.
             return CreateLVPath(LVPathToString(path).Insert(startIndex, value));
        }

        /// <summary>
        /// Returns a copy of this LVPath converted to lowercase taking
        /// into account the casing rules of the invariant culture.
        /// </summary>
        public static LVPath ToLowerInvariant(this LVPath path)
        {
            // The lowered text is parsed again, so the result can be a different kind of path.
            return IsNullOrEmpty(path) ? path : CreateLVPath(path.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Returns a copy of this LVPath converted to uppercase taking
        /// into account the casing rules of the invariant culture.
        /// </summary>
        public static LVPath ToUpperInvariant(this LVPath path)
        {
            // The upper-cased text is parsed again, so the result can be a different kind of path.
            return IsNullOrEmpty(path) ? path : CreateLVPath(path.ToString().ToUpperInvariant());
        }

        /// <summary>
        /// Indicates whether a path is invalid.
        /// </summary>
        public static bool IsInvalid(this LVPath path)
        {
            // Null counts as invalid here, but an empty valid path does not.
            return IsNull(path) || path is InvalidPath;
        }

        /// <summary>
        /// Indicates whether a path is a relative path.
        /// </summary>
        public static bool IsRelative(this LVPath path)
        {
            // An LLB path counts as relative when the LLB file itself was given relative to
            // something.
            return path is RelativePath || (path is LLBPath && ((LLBPath) path).PathToLLB.IsRelative());
        }

        /// <summary>
        /// Indicates whether a path is a pseudopath.
        /// </summary>
        public static bool IsPseudopath(this LVPath path)
        {
            // The check looks through an LLB path to the path of the LLB file.
            return path != null && (path is Pseudopath ||
                                    (path is LLBPath && ((LLBPath) path).PathToLLB.IsPseudopath()));
        }

        /// <summary>
        /// Get's the prefix of the pseudopath. Returns null if the path wasn't a pseudopath
        /// </summary>
        /// <param name="path">The path to retrieve the pseudopath prefix for.</param>
        public static string GetPseudopathPrefix(this LVPath path)
        {
            // An LLB path reports the prefix of the LLB file's own path. Every other kind of path
            // gives null.
            var result = path as Pseudopath;
            if (result != null)
            {
                return result.PathPrefix;
            }
            var llbPath = path as LLBPath;
            if (llbPath != null)
            {
                return llbPath.PathToLLB.GetPseudopathPrefix();
            }
            return null;
        }

        /// <summary>
        /// Determines the DLL file name.
        /// </summary>
        public static bool IsDLLFileName(this LVPath path)
        {
            // This is an exact, case-sensitive match on the whole text.
            return LVPathToString(path) == "LabVIEW";
        }

        /// <summary>
        /// Determines if the path extension determines it to be an LV document type that SimpleFileLoader can load
        /// </summary>
        public static bool IsDocumentExtension(this LVPath path, ICompositionHost host)
        {
            var fileType = FileHelper.DetermineClassicFileTypeBasedOnExtension(path, host);
            // External library types are excluded even though they are document types.
            return fileType is DocumentType && (!(fileType is ExternalLibraryType));
        }
        /// <summary>
        /// Determines if the path extension determines it to be an LV document type that SimpleFileLoader can load
        /// </summary>
        public static bool IsDocumentExtension(this string path, ICompositionHost host)
        {
            return CreateLVPath(path).IsDocumentExtension(host);
        }
        
        /// <summary>
        /// Determines if a path contains invalid path characters.
        /// </summary>
        /// <param name="path"></param>
        private static bool ContainsInvalidCharacters(this string path)
        {
            // A new array of invalid characters is requested for each character checked.
            if (path.Any(c => LongPath.GetInvalidPathChars().Contains(c)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes the invalid filename characters from the string.
        /// </summary>
        /// <param name="fileName">File name to remove invalid characters from.</param>
        /// <returns>The file name with its invalid characters removed.</returns>
        public static string RemoveInvalidFileNameCharacters(this string fileName)
        {
            if (fileName == null)
            {
                return null;
            }

            var invalid = LongPath.GetInvalidFileNameChars();
            // The characters keep their original order, and an input made only of invalid
            // characters becomes an empty string.
            return new string(fileName.Where(c => !invalid.Contains(c)).ToArray());
        }

        /// <summary>
        /// Determines if the given <see cref="LLBPath"/> points to a location that contains a
        /// valid object within the specified <paramref name="host" /> (depending on the value
        /// of <paramref name="checkDirectory" />)- either a file within the LLB, or a directory name
        /// pointing to a sub-llb or library, in the specifed <paramref name="host" />'s file system.
        /// </summary>
        /// <param name="path">The <see cref="LLBPath"/>.</param>
        /// <param name="host">Contains context with which the visitor can visit the file system.</param>
        /// <param name="pathResolver">Helper that will be used to resolve dependent paths.</param>
        /// <param name="checkDirectory">A value indicating whether to check to see if it is a valid directory or file.</param>
        /// <returns>
        /// <see langword="true"/> if the given <see cref="LLBPath"/> points to a location that contains
        /// a valid directory or file; <see langword="false"/> otherwise.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// host is null.
        /// </exception>
        internal static bool PathInLLBExists(this LLBPath path, ICompositionHost host, IDependentPathResolver pathResolver, bool checkDirectory)
        {
            bool fileFound = false;
            if (host == null)
            {
                // The host is required to load the archive, so the check fails early instead of
                // inside the loader.
                throw new ArgumentException("Host should not be null when resolving an llb path");
            }

            // Try to load the llb
            var llbDependentPath = path.PathToLLB.GetFullPath(pathResolver);
            // The loader is given the fully resolved LLB path, so relative paths and pseudopaths
            // must be resolvable through pathResolver.
            var archive = FileLoader.GetFile(llbDependentPath, host) as Archive;

            if (archive != null)
            {
                // go through all files names
                if (archive.FileNames.Contains(path.PathInLLB))
                {
                    // The inner path has already had its outer backslashes removed, so it is
                    // compared directly with the archive entry names.
                    fileFound = true;
                }
                else if (checkDirectory)
                {
                    // Check for whether the path is a sub directory
                    foreach (string filename in archive.FileNames)
                    {
                        // A directory inside the archive exists if any entry begins with the inner
                        // path plus a backslash. For example, "sub" matches the entry "sub\a.vi".
                        if (filename.StartsWith(path.PathInLLB + @"\", StringComparison.OrdinalIgnoreCase))
                        {
                            fileFound = true;
                        }
                    }
                }
            }
            else
            {
                // handle nested llbs in the llb
                var nestedLLBPath = CreateLVPath(path.PathInLLB) as LLBPath;
                // If the outer file did not load as an archive and the inner path names another
                // LLB, the two are joined into one absolute LLB path and checked again.
                if (nestedLLBPath != null)
                {
                    return PathInLLBExists(new LLBPath(new AbsolutePath(LongPath.Combine(LVPathToString(llbDependentPath), LVPathToString(nestedLLBPath.PathToLLB))), nestedLLBPath.PathInLLB), host, pathResolver, checkDirectory);
                }
                // what if the llb path isn't an archive type? It's rare, but maybe someone did something
                // like set the extension of a .vi to .llb
                else
                {
                    // When nothing loads as an archive, the whole text is checked as an ordinary
                    // path of the same kind as the LLB file's path.
                    if (path.PathToLLB is AbsolutePath)
                    {
                        // Try to resolve it as a regular path on the file system
                        fileFound = checkDirectory ? new AbsolutePath(path.ToString()).DirectoryExists(host, pathResolver) : new AbsolutePath(path.ToString()).FileExists(host, pathResolver);
                    }
                    else if (path.PathToLLB is RelativePath)
                    {
                        fileFound = checkDirectory ? new RelativePath(path.ToString()).DirectoryExists(host, pathResolver) : new RelativePath(path.ToString()).FileExists(host, pathResolver);
                    }
                    else if (path.PathToLLB is Pseudopath)
                    {
                        fileFound = checkDirectory ? PathExtensions.ParsePseudopath(path.ToString()).DirectoryExists(host, pathResolver) : PathExtensions.ParsePseudopath(path.ToString()).FileExists(host, pathResolver);
                    }
                }
            }

            return fileFound;
        }
    }

    /// <summary>
    /// Used to compare LVPaths. Can make LVPath comparison case insensitive
    /// depending on which constructor is used.
    /// </summary>
    public class LVPathComparer : IEqualityComparer<LVPath>
    {
        
        /// <summary>
        /// Constructor for an LVPathComparer.
        /// </summary>
        /// <param name="comparison">Comparison to construct LVPathComparer from.</param>
        public LVPathComparer(StringComparison comparison)
        {
            // The same comparison decides both equality and the hashing rule, which keeps the two
            // consistent.
            _comparison = comparison;
        }

        /// <summary>
        /// Compares two paths.
        /// </summary>
        /// <param name="x">First path.</param>
        /// <param name="y">Second path.</param>
        /// <returns>True, if the paths are equal; false, otherwise.</returns>
        public bool Equals(LVPath x, LVPath y)
        {
            // Null paths compare as null strings, so two nulls are equal.
            return LVPathHelper.Compare(x, y, _comparison) == 0;
        }

        /// <summary>
        /// Gets the hashcode of the path.
        /// </summary>
        /// <param name="obj">The path.</param>
        /// <returns>The hashcode of the path.</returns>
        public int GetHashCode(LVPath obj)
        {
            switch (_comparison)
            {
                case StringComparison.CurrentCultureIgnoreCase:
                case StringComparison.InvariantCultureIgnoreCase:
                case StringComparison.OrdinalIgnoreCase:
                    // For every case-insensitive comparison, the text is upper-cased so that paths
                    // differing only in case hash the same. A null path throws.
                    return obj.ToString().ToUpperInvariant().GetHashCode();
                default:
                    // Case-sensitive comparisons hash the text as it is.
                    return obj.ToString().GetHashCode();
            }
        }

        private readonly StringComparison _comparison;
    }
}
