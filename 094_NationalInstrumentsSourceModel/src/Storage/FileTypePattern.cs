/*
 * Turns a file-dialog filter string into description and pattern pairs, and pulls the last
 * extension out of each pattern. CreateList splits the pipe-separated string into pairs and builds
 * one FileTypePattern for each pair, and can append an all-files entry; each constructor checks
 * its pattern against a regular expression.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

namespace NationalInstruments.SourceModel.Storage
{
    public class FileTypePattern
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileTypePattern"/> class.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <param name="extensionPattern">The extension pattern.</param>
        public FileTypePattern(string description, string extensionPattern)
        {
            Description = description;
            ExtensionPattern = extensionPattern;

            // The greedy prefix keeps only the text after the last dot: "*.txt" gives "txt", "*.*"
            // gives "*", and "*.tar.gz" gives "gz". A pattern with no dot, such as "txt", fails
            // the match.
            Match match = Regex.Match(extensionPattern, @"^.*\.(?<ext>\w+|\*)$");
            if (!match.Success)
            {
                throw new NotSupportedException("Unsupported extension pattern");
            }

            Extension = match.Groups["ext"].Value;
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public static List<FileTypePattern> CreateList(string pattern, bool showAllFilesOption)
        {
            // A null or empty pattern yields no pairs, so the list holds only the optional
            // all-files entry.
            string[] filterElements = new string[0];
            if (!string.IsNullOrEmpty(pattern))
            {
                filterElements = pattern.Split('|');
                // "Text|*.txt|Any|*.*" has four elements and gives two patterns; "Text|*.txt|Any"
                // has three and throws.
                if (filterElements.Length % 2 != 0)
                {
                    throw new ArgumentException("Invalid file filter");
                }
            }
            List<FileTypePattern> patterns = new List<FileTypePattern>();
            for (int index = 0; index < filterElements.Length; index += 2)
            {
                patterns.Add(new FileTypePattern(filterElements[index], filterElements[index + 1]));
            }

            if (showAllFilesOption)
            {
                patterns.Add(new FileTypePattern("All Files (*.*)", "*.*"));
            }

            return patterns;
        }

        public string Description { get; private set; }

        public string ExtensionPattern { get; private set; }

        public string Extension { get; private set; }
    }
}
