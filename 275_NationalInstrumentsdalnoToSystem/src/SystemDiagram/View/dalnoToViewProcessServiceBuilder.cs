/*
 * Registers this plugin's view-side services for its timing and sync module kind when the host
 * calls Build. A context-help service, dispatched on the pair of module kind and process kind,
 * takes its text from the element's name as reshaped by HyphenatePxiName. A hardware-driver
 * service declares the one driver package the module needs.
 */
using System;
using System.ComponentModel.Composition;
using System.Text.RegularExpressions;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.dalnoTo.SystemDesign.Plugin.SystemModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.dalnoTo.SystemDesign.Plugin.SystemDiagram.View
{
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ProcessServiceBuilder(dalnoToLabVIEWExtensionsSystemModelNamespaceSchema.ParsableNamespaceName)]
	public class dalnoToViewProcessServiceBuilder : IProcessServiceBuilder
	{
		public void Build(IProcessServiceBuilderHelper helper)
		{
			// The lambda ignores domain and returns content.Name normalised by HyphenatePxiName
			// with proper casing.
			helper.RegisterServiceForDoubleDispatch<IContextHelpProcessService>(dalnoToModuleKind.Name, ProcessKind.Name,
				new ContextHelpProcessService(
					(domain, content) => HyphenatePxiName(content.Name, true), id: "Model"));
            var hardwareDriverService = new SimpleHardwareDriverService(new[]
            {
                HardwareDriverPackageInfo.CreateBuilder("ni-sync", LocalizedStrings.dalnoToPackageDisplayName)
                    .AsRequired(true)
                    .WithMinimumRequiredVersion("17.5.0")
                    .Build()
            });
	        helper.RegisterService<IHardwareDriverService>(dalnoToModuleKind.Name, hardwareDriverService);

        }

        /// <summary>
        /// Regex.Match takes the first match anywhere, so surrounding text is dropped: "NI
        /// pxie6674t rev" gives group 1 "pxie" and group 2 "6674t", and the result with
        /// toProperCase is "PXIe-6674t". A name without pxi comes back unchanged, and a null name
        /// throws.
        /// </summary>
        private static string HyphenatePxiName(string name, bool toProperCase = false)
		{
			var output = name;
			var originalMatch = Regex.Match(name, @"(pxie?)-?(\w+)", RegexOptions.IgnoreCase);
			if (!originalMatch.Success)
			{
				return output;
			}

			var formFactor = originalMatch.Groups[1].ToString();
			if (toProperCase)
			{
				formFactor = Regex.Replace(formFactor, "pxie", "PXIe", RegexOptions.IgnoreCase);
				// This also matches the "PXI" inside an already rewritten "PXIe", but it writes
				// back the same letters, so "PXIe" survives.
				formFactor = Regex.Replace(formFactor, "pxi", "PXI", RegexOptions.IgnoreCase);
			}

			var modelName = originalMatch.Groups[2].ToString();
			output = $"{formFactor}-{modelName}";
			return output;
		}
	}
}
