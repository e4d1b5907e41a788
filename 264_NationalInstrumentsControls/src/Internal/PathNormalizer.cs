using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Normalizes a user-entered path so that it represents a 
    /// proper path in canonical form. For instance, this class 
    /// simplifies "C:\foo\bar\..\.\.\test.vi" to "C:\foo\test.vi".
    /// </summary>
    internal static class PathNormalizer
    {
        /// <summary>
        /// Single-character string form of the separator, used both for splitting and for joining.
        /// </summary>
        private static readonly string _directorySeparator = new string(NationalInstruments.Core.IO.LongPath.DirectorySeparatorChar, 1);
        private static readonly string _absoluteDirBase = _directorySeparator;

        private const string UpDirectory = "..";
        private const string ThisDirectory = ".";
        private const string UNCBase = @"\\";
        private const string AbsoluteDriveSuffix = @":\";

        // matches paths that begin with a name without separators or colons, followed by colons, like C:...
        private static readonly Regex _absoluteDirectoryEx = new Regex(@"^(([^\\:]+)[:]+)", RegexOptions.Compiled);

        /// <summary>
        /// Normalizes the given path.
        /// </summary>
        /// <param name="input">The string to process.</param>
        /// <returns>The normalized path.</returns>
        public static string NormalizePath(string input)
        {
            Stack<string> normalizedPath = new Stack<string>();

            string rootString;
            // The root is returned separately so that ".." in the rest can never walk above it
            // except by dropping it.
            int pathStart = ParsePathBase(input, out rootString);

            // Empty entries are removed, so doubled and trailing separators vanish.
            string[] pathExpressions = input.Substring(pathStart).Split(
                new string[] { _directorySeparator },
                StringSplitOptions.RemoveEmptyEntries);

            // Empty input or a lone ".." fall through to the loop; empty input returns an empty
            // string.
            if (pathExpressions.Length == 1 && pathExpressions[0].Equals(ThisDirectory) && rootString == null)
            {
                // the one special case: a lone relative "." is kept as is.
                normalizedPath.Push(pathExpressions[0]);
            }
            else
            {
                foreach (var expr in pathExpressions)
                {
                    if (expr.Equals(UpDirectory))
                    {
                        // If there are existing "rightmost" identifiers in the path, and they're not  
                        // directory up universals, remove the rightmost directory specifier.
                        if (normalizedPath.Count != 0 && !normalizedPath.Peek().Equals(UpDirectory))
                        {
                            normalizedPath.Pop();
                        }
                        // Going up from the root drops the root.
                        else if (normalizedPath.Count == 0 && rootString != null)
                        {
                            // Only the first surplus ".." drops the root; later ones are pushed,
                            // so "C:\..\..\x" becomes "..\x".
                            rootString = null;
                        }
                        else
                        {
                            normalizedPath.Push(expr);
                        }
                    }
                    else if (!expr.Equals(ThisDirectory))
                    {
                        // Drop ThisDirectory specifiers since they don't mean anything given the context, they're just cruft
                        normalizedPath.Push(expr);
                    }
                }
            }

            // the reverse order "expr1/expr2/expr3"
            return rootString + string.Join(_directorySeparator, normalizedPath.Reverse());
        }

        private static int ParsePathBase(string input, out string rootString)
        {
            int pathBase = 0;

            // A leading separator without a drive means the root of the current directory's drive.
            if (input.StartsWith(_absoluteDirBase, StringComparison.CurrentCulture)) // we're an absolute directory architecture
            {
                if (input.StartsWith(UNCBase, StringComparison.CurrentCulture))
                {
                    // UNC pathing: find where the host separators end so that we can keep them and normalize after
                    int separatorAfterHost = input.IndexOf(_directorySeparator, UNCBase.Length, StringComparison.CurrentCulture);
                    if (separatorAfterHost < 0)
                    {
                        // if we are pointed at root only, the last valid separator is at end of input
                        separatorAfterHost = input.Length - 1;
                    }
                    rootString = input.Substring(0, separatorAfterHost + 1);
                    pathBase = rootString.Length;
                }
                else
                {
                    // we're just absolute from root.
                    string currentDirectory = Environment.CurrentDirectory;
                    rootString = LongPath.GetPathRoot(currentDirectory);
                    // Only the single leading separator is skipped; the drive root from the
                    // current directory replaces it.
                    pathBase = _absoluteDirBase.Length;
                }
            }
            else if (MatchesAbsoluteDirectory(input, out rootString, out pathBase))
            {
                // path start already has been modified by the call.
            }
            else
            {
                // we're relative somewhere in the locality directory
                rootString = null;
                pathBase = 0;
            }

            return pathBase;
        }

        private static bool MatchesAbsoluteDirectory(string input, out string root, out int offset)
        {
            Match drivePrefixMatch = _absoluteDirectoryEx.Match(input);

            if (drivePrefixMatch.Success && drivePrefixMatch.Groups.Count == 3)
            {
                // Group 2 excludes the colons, so exactly one colon and a separator are put back.
                root = drivePrefixMatch.Groups[2].Value + AbsoluteDriveSuffix; // without a colon
                // The offset covers the prefix and its colons only, so "C:foo" becomes "C:\foo".
                offset = drivePrefixMatch.Groups[1].Length;
            }
            else
            {
                offset = 0;
                root = null;
            }

            return drivePrefixMatch.Success;
        }
    }
}
