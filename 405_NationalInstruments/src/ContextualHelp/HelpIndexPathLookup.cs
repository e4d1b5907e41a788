using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Threading;
using System.Xml.Linq;

namespace NationalInstruments.ContextualHelp
{
    // Written new (declared in no part; the platform's composition cache exports it): the C node's help reader asks it
    // for the help file of a help id.

    /// <summary>
    /// The help index: which help file holds a full help id. The help files are the XML files of the help folder beside
    /// the assembly, each a <c>domain</c> element of <c>member</c> elements whose <c>id</c> is a full help id
    /// (<see cref="HelpCommonHelpers.CreateFullHelpId(string, string, string)"/>); the index is read once.
    /// </summary>
    [Export(typeof(HelpIndexPathLookup))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class HelpIndexPathLookup
    {
        private Dictionary<string, string> _index;

        /// <summary>Gets the folder of the help files, beside the assembly.</summary>
        public static string HelpDirectory => Path.Combine(Path.GetDirectoryName(typeof(HelpIndexPathLookup).Assembly.Location) ?? string.Empty, "Help");

        /// <summary>
        /// Gets the path of the help file that holds a help id (the first such file by name), or null when none does.
        /// </summary>
        /// <param name="fullHelpId">The full help id.</param>
        /// <returns>The help file's path, or null.</returns>
        public string GetHelpFilePath(string fullHelpId)
        {
            LazyInitializer.EnsureInitialized(ref _index, ReadIndex);
            string path;
            return fullHelpId != null && _index.TryGetValue(fullHelpId, out path) ? path : null;
        }

        private static Dictionary<string, string> ReadIndex()
        {
            var index = new Dictionary<string, string>(StringComparer.Ordinal);
            if (!Directory.Exists(HelpDirectory))
            {
                return index;
            }
            var files = Directory.GetFiles(HelpDirectory, "*.xml");
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            foreach (var file in files)
            {
                var domain = XDocument.Load(file).Element("domain");
                if (domain == null)
                {
                    continue;
                }
                foreach (var member in domain.Elements("member"))
                {
                    var id = member.Attribute("id")?.Value.Trim();
                    if (!string.IsNullOrEmpty(id) && !index.ContainsKey(id))
                    {
                        index.Add(id, file);
                    }
                }
            }
            return index;
        }
    }
}
