// Stand-in for the package manager's client library (not in the tree): reading and writing control stanzas,
// the form of a feed's Packages index and of the session's state file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace NationalInstruments.PackageManagement.Core
{
    internal static class ControlFile
    {
        public static List<Dictionary<string, IEnumerable<string>>> Read(string path)
        {
            var records = new List<Dictionary<string, IEnumerable<string>>>();
            var current = new Dictionary<string, IEnumerable<string>>(StringComparer.OrdinalIgnoreCase);
            List<string> values = null;
            foreach (var line in File.ReadAllLines(path).Concat(new[] { string.Empty }))
            {
                if (line.Trim().Length == 0)
                {
                    if (current.Count > 0)
                    {
                        records.Add(current);
                    }

                    current = new Dictionary<string, IEnumerable<string>>(StringComparer.OrdinalIgnoreCase);
                    values = null;
                }
                else if (char.IsWhiteSpace(line[0]) && values != null)
                {
                    if (line.Trim() != ".")
                    {
                        values.Add(line.Substring(1));
                    }
                }
                else
                {
                    int colon = line.IndexOf(':');
                    if (colon <= 0)
                    {
                        throw new NIPkgException(NIPkgResult.InvalidFeedError, $"Malformed line in {path}: {line}");
                    }

                    values = new List<string>();
                    var value = line.Substring(colon + 1).Trim();
                    if (value.Length > 0)
                    {
                        values.Add(value);
                    }

                    current[line.Substring(0, colon).Trim()] = values;
                }
            }

            return records;
        }

        public static void Write(string path, IEnumerable<IDictionary<string, IEnumerable<string>>> records)
        {
            var text = new StringBuilder();
            foreach (var record in records)
            {
                foreach (var field in record)
                {
                    var lines = field.Value.ToList();
                    text.Append(field.Key).Append(':');
                    if (lines.Count > 0)
                    {
                        text.Append(' ').Append(lines[0]);
                    }

                    text.Append('\n');
                    foreach (var line in lines.Skip(1))
                    {
                        text.Append(' ').Append(line.Length == 0 ? "." : line).Append('\n');
                    }
                }

                text.Append('\n');
            }

            File.WriteAllText(path, text.ToString());
        }

        public static string Get(IDictionary<string, IEnumerable<string>> record, string key)
        {
            return record.TryGetValue(key, out var values) ? values.FirstOrDefault() : null;
        }

        /// <summary>
        /// The package names of a relationship field ("a (>= 1.0), b | c" gives a, b and c).
        /// </summary>
        public static IEnumerable<string> GetRelationshipNames(IDictionary<string, IEnumerable<string>> record, string key)
        {
            var value = record.TryGetValue(key, out var values) ? string.Join(" ", values) : string.Empty;
            return value.Split(new[] { ',', '|' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(item => item.Trim().Split(' ', '(', '[')[0])
                .Where(name => name.Length > 0);
        }
    }
}
