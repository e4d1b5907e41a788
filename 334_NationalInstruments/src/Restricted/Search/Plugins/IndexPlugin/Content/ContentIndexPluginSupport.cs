using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.Search.Plugins.Logging;
using NationalInstruments.Search;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// Support code for the native plugins.
    /// </summary>
    public static class ContentIndexPluginSupport
    {
        /// <summary>
        /// Get the envoy asynchronously from the envoy absolute name.
        /// </summary>
        /// <param name="fileAbsoluteName"> The absolute name of an envoy. </param>
        /// <param name="host"> The composition host to provide project identification. </param>
        public static async Task<Envoy> GetEnvoyAsync(string fileAbsoluteName, ICompositionHost host)
        {
            Envoy element = null;
            QualifiedName entryName = QualifiedName.Parse(fileAbsoluteName);
            Project activeProject = null;
            // The active project is read through host.Invoke with a label, and null means no
            // match.
            host.Invoke(() => activeProject = host.GetSharedExportedValue<IDocumentManager>().ActiveProject, "GetEnvoyAsync");
            if (activeProject != null)
            {
                IEnumerable<Envoy> matchingEnvoys = await activeProject.ResolveAsync(entryName);
                // Only the first envoy that resolves is used when several match.
                element = matchingEnvoys.FirstOrDefault();
            }

            return element;
        }

        /// <summary>
        /// Get the element by its identifier.
        /// </summary>
        public static Element GetElement(Envoy envoy, ContentId elementIdentifier)
        {
            if (envoy != null)
            {
                try
                {
                    global::NationalInstruments.SourceModel.Content element = null;
                    var editorRootElement = envoy.ReferenceDefinition;
                    // A missing reference definition or identifier leaves the element null.
                    editorRootElement?.TransactionRecruiter.IdentifierDictionary.TryGetValue(elementIdentifier, out element);
                    return element;
                }
                catch (ArgumentNullException)
                {
                    // return null because the envoy has been removed.
                }
            }

            return null;
        }

        /// <summary>
        /// Get the model element according to the result item.
        /// </summary>
        public static async Task<Element> GetElementFromHitAsync(IHit hit, ICompositionHost host)
        {
            // Hits whose target is not a non-empty string identifier resolve to no element.
            if (hit.Target is not string elementIdentifier || string.IsNullOrEmpty(elementIdentifier))
            {
                return null;
            }

            var envoyAbsoluteName = SearchProjectHelper.GetCategoryId(hit);
            if (string.IsNullOrEmpty(envoyAbsoluteName))
            {
                return null;
            }

            var hostingEnvoy = await GetEnvoyAsync(envoyAbsoluteName, host);
            return GetElement(hostingEnvoy, ContentId.Parse(elementIdentifier));
        }
    }
}
