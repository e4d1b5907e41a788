using NationalInstruments.Core;
using System.Linq;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Extension methods for the <see cref="IProjectServiceMetadataView"/> interface.
    /// </summary>
    public static class ProjectServiceMetadataViewExtensions
    {
        /// <summary>
        /// Determines whether or not the feature should be immediatly bound without knowing
        /// if it was actually provided
        /// </summary>
        /// <param name="metadata"><see cref="IProjectServiceMetadataView"/></param>
        /// <returns>True will cause bind immediatly, else False</returns>
        public static bool IsImmediateBind(this IProjectServiceMetadataView metadata)
        {
            // A missing ImmediateBind entry means no immediate binding.
            if (metadata.ImmediateBind != null)
            {
                // Since the attribute allows several uses, the metadata holds one flag per export;
                // any true flag is enough.
                return metadata.ImmediateBind.Any(r => r);
            }
            return false;
        }
    }
}
