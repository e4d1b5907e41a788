using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Renames the references of a saved file to typedefs of libraries that were renamed: an attribute value that
    /// names the library and the old file name names the new file name instead.
    /// </summary>
    public class TypedefInComponentRenameMutation
    {
        private readonly IReadOnlyList<KeyValuePair<TargetNameForMutation, TargetNameForMutation>> _renames;

        /// <summary>
        /// Initializes a new mutation.
        /// </summary>
        /// <param name="renameInfo">Each old typedef location and its replacement.</param>
        public TypedefInComponentRenameMutation(IDictionary<TargetNameForMutation, TargetNameForMutation> renameInfo)
        {
            _renames = renameInfo.ToList();
        }

        /// <summary>
        /// Renames the typedef references of a file.
        /// </summary>
        /// <param name="rootElement">The root element of the file.</param>
        /// <returns>Whether anything was renamed.</returns>
        public bool Mutate(ref XElement rootElement)
        {
            var modified = false;
            foreach (var attribute in rootElement.DescendantsAndSelf().Attributes().ToList())
            {
                var value = attribute.Value;
                foreach (var rename in _renames)
                {
                    if (string.IsNullOrEmpty(rename.Key.LibraryNamespace) || value.IndexOf(rename.Key.LibraryNamespace, System.StringComparison.Ordinal) < 0)
                    {
                        continue;
                    }
                    value = Regex.Replace(value, rename.Key.FileNamePattern, rename.Value.FileName.Replace("$", "$$"));
                }
                if (value != attribute.Value)
                {
                    attribute.Value = value;
                    modified = true;
                }
            }
            return modified;
        }
    }
}
