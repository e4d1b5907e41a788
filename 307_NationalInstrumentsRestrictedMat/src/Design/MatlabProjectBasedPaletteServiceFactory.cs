using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// ProjectBasedPaletteService that receives requests from the MatlabEnvoy
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectBasedPaletteService))]
    [BindsToKeyword("Matlab.Moc", "http://www.ni.com/Matlab")]
    public class MatlabProjectBasedPaletteServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Created through the host so the service gets its composition dependencies.
            return Host.CreateInstance<MatlabProjectBasedPaletteService>();
        }

        private class MatlabProjectBasedPaletteService : EnvoyService, IProjectBasedPaletteService
        {
            /// <summary>
            /// Returns the content to display on a palette. 
            /// </summary>
            /// <param name="envoy">The envoy to display.</param>
            /// <param name="paletteKey">The identifier for the palette type.</param>
            /// <returns>The palette content representing this project item.</returns>
            public Task<IEnumerable<PaletteElement>> GetPaletteContentAsync(Envoy envoy, PaletteKey paletteKey)
            {
                List<PaletteElement> paletteContent = new List<PaletteElement>();
                // A null or invalid envoy produces an empty list, not a failed task.
                if (envoy != null && envoy.IsValidState())
                {
                    // The category is named after the file name without extension and gets a new
                    // GUID on every call, so repeated requests give categories with different ids.
                    MatlabProjectBasedPaletteCategory category = new MatlabProjectBasedPaletteCategory(
                        LongPath.GetFileNameWithoutExtension(envoy.Name.Last),
                        string.Empty,
                        Guid.NewGuid().ToString(),
                        paletteKey.BaseName,
                        0.51,
                        envoy);
                    paletteContent.Add(category);
                }

                // The work is synchronous; the result is wrapped in a completed task to fit the
                // async interface.
                return Task.FromResult(paletteContent.AsEnumerable());
            }

            /// <summary>
            /// Returns whether or not this service can create content for the specified palette.
            /// </summary>
            /// <param name="paletteKey"></param>
            /// <returns></returns>
            public bool CanCreatePaletteContent(PaletteKey paletteKey)
            {
                // Claims every palette; GetPaletteContentAsync does the filtering on envoy state.
                return true;
            }
        }
    }
}
