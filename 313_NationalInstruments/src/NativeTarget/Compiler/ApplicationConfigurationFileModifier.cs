using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.Compiler;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Writes a built application's configuration (INI) file in the output folder: creates it, merges the given
    /// sections' settings into it (a setting already there gets the new value, the file's other lines and comments
    /// stay), or removes the given settings from it.
    /// </summary>
    public class ApplicationConfigurationFileModifier : FileBuilder
    {
        private const string DefaultCommentDelimiter = ";";

        private readonly string _fileName;
        private readonly IReadOnlyList<IniSection> _sections;
        private readonly string _commentDelimiter;
        private readonly ConfigureOperation _operation;

        /// <summary>
        /// Merges <paramref name="sections"/> into the file, which is created when it doesn't exist.
        /// </summary>
        /// <param name="fileName">The file name, relative to the output folder.</param>
        /// <param name="sections">The sections and settings to write.</param>
        /// <param name="commentDelimiter">The text a comment line starts with.</param>
        public ApplicationConfigurationFileModifier(string fileName, IEnumerable<IniSection> sections, string commentDelimiter)
            : this(fileName, sections, commentDelimiter, ConfigureOperation.Merge)
        {
        }

        /// <summary>
        /// Applies <paramref name="operation"/> with <paramref name="sections"/> to the file.
        /// </summary>
        /// <param name="fileName">The file name, relative to the output folder.</param>
        /// <param name="sections">The sections and settings to write or remove.</param>
        /// <param name="operation">Create (a new file of the sections), Merge or Remove.</param>
        public ApplicationConfigurationFileModifier(string fileName, IEnumerable<IniSection> sections, ConfigureOperation operation)
            : this(fileName, sections, DefaultCommentDelimiter, operation)
        {
        }

        private ApplicationConfigurationFileModifier(string fileName, IEnumerable<IniSection> sections, string commentDelimiter, ConfigureOperation operation)
        {
            _fileName = fileName;
            _sections = sections.ToList();
            _commentDelimiter = commentDelimiter;
            _operation = operation;
        }

        /// <inheritdoc/>
        public override string OutputRelativeFilePath => _fileName;

        /// <inheritdoc/>
        protected override Task BuildInternalAsync(string outputFolderPath, CompileCancellationToken cancellationToken)
        {
            var filePath = LongPath.Combine(outputFolderPath, _fileName);
            var lines = _operation != ConfigureOperation.Create && File.Exists(filePath)
                ? File.ReadAllLines(filePath).ToList()
                : new List<string>();

            foreach (var section in _sections)
            {
                foreach (var setting in section.Settings)
                {
                    if (_operation == ConfigureOperation.Remove)
                    {
                        int index = FindSetting(lines, section.Name, setting.Key);
                        if (index >= 0)
                        {
                            lines.RemoveAt(index);
                        }
                    }
                    else
                    {
                        SetSetting(lines, section.Name, setting.Key, setting.Value);
                    }
                }
            }

            File.WriteAllLines(filePath, lines);
            return Task.CompletedTask;
        }

        private void SetSetting(List<string> lines, string sectionName, string key, string value)
        {
            string line = key + "=" + value;
            int index = FindSetting(lines, sectionName, key);
            if (index >= 0)
            {
                lines[index] = line;
                return;
            }

            int sectionIndex = lines.FindIndex(l => IsSectionHeader(l, sectionName));
            if (sectionIndex < 0)
            {
                lines.Add("[" + sectionName + "]");
                lines.Add(line);
                return;
            }

            // After the section's last setting, before any blank lines or comments that lead into the next section.
            int insertAt = sectionIndex + 1;
            for (int i = sectionIndex + 1; i < lines.Count && !IsAnySectionHeader(lines[i]); i++)
            {
                if (!IsBlankOrComment(lines[i]))
                {
                    insertAt = i + 1;
                }
            }

            lines.Insert(insertAt, line);
        }

        private int FindSetting(List<string> lines, string sectionName, string key)
        {
            int sectionIndex = lines.FindIndex(l => IsSectionHeader(l, sectionName));
            if (sectionIndex < 0)
            {
                return -1;
            }

            for (int i = sectionIndex + 1; i < lines.Count && !IsAnySectionHeader(lines[i]); i++)
            {
                if (IsBlankOrComment(lines[i]))
                {
                    continue;
                }

                int separator = lines[i].IndexOf('=');
                if (separator > 0 && string.Equals(lines[i].Substring(0, separator).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }

            return -1;
        }

        private bool IsBlankOrComment(string line)
        {
            var trimmed = line.Trim();
            return trimmed.Length == 0 || trimmed.StartsWith(_commentDelimiter, StringComparison.Ordinal);
        }

        private static bool IsAnySectionHeader(string line)
        {
            var trimmed = line.Trim();
            return trimmed.StartsWith("[", StringComparison.Ordinal) && trimmed.EndsWith("]", StringComparison.Ordinal);
        }

        private static bool IsSectionHeader(string line, string sectionName)
        {
            var trimmed = line.Trim();
            return IsAnySectionHeader(trimmed)
                && string.Equals(trimmed.Substring(1, trimmed.Length - 2).Trim(), sectionName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
