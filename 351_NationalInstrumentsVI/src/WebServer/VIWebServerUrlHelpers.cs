using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.WebServer;

namespace NationalInstruments.VI.WebServer
{
    /// <summary>
    /// Helpers for Qualified Naming / Building paths used for visit javascript component, resources, and vi requests.
    /// </summary>
    public static class VIWebServerUrlHelpers
    {
        private const string ComponentDefinitionExtensionWithDot = ".gcomp";

        /// <summary>
        /// Gets the folder of the web panels' static resources (scripts, styles, images), beside this assembly, under the
        /// name the deployed pages reach them by ("ni-webvi-resource-v0/..."). Written new (declared in no part) from its callers.
        /// </summary>
        public static string StaticResourceDirectory =>
            LongPath.Combine(Path.GetDirectoryName(typeof(VIWebServerUrlHelpers).Assembly.Location) ?? string.Empty, "ni-webvi-resource-v0");

        /// <summary>
        /// Returns the name relative to the nearest ancestor that is a build specification or the
        /// owning component's root namespace, or just the envoy's own name if neither is found.
        /// </summary>
        public static QualifiedName GetQualifiedNameWithNamespaces(Envoy envoy)
        {
            QualifiedName fullyQualifiedName;
            Envoy lastNameSpaceRoot;

            // The name and ancestors are read under the envoy's lock, then the ancestor's name
            // under its own lock, so both locks are never held together.
            using (envoy.AcquireModelReadLock())
            {
                fullyQualifiedName = envoy.MakeAbsoluteQualifiedName();
                var owningComponent = envoy.GetSelfOrOwningComponentDefinition();
                var rootNamespace = owningComponent?.RootNamespace;
                lastNameSpaceRoot =
                    envoy.GetAncestors().OfType<Envoy>().FirstOrDefault(a =>
                        a.IsBuildSpecificationEnvoy() || a == rootNamespace);
                if (lastNameSpaceRoot == null)
                {
                    return envoy.Name;
                }
            }

            using (lastNameSpaceRoot.AcquireModelReadLock())
            {
                // For example "/P.gcomp/Lib.gcomp/A/B.vi" trimmed by "/P.gcomp/Lib.gcomp" leaves
                // "A/B.vi".
                return fullyQualifiedName.TrimCommonBeginningSegment(lastNameSpaceRoot.MakeAbsoluteQualifiedName());
            }
        }

        /// <summary>
        /// Builds a relative file system path from a QualifiedName. 
        /// As an example, given "QuickDrop.gtdd/QuickDrop.gsms/Variables/CurrentProjectFile" with skipLast = true 
        /// => "QuickDrop.gtdd/QuickDrop.gsms/Variables"
        /// </summary>
        /// <param name="name">Qualified Name.</param>
        /// <param name="skipLast">Indicates whether or not the last element of the qualified name is added to the relative path.</param>
        public static string RelativePathFromQualifiedName(QualifiedName name, bool skipLast)
        {
            var nameList = name.Identifiers.ToList();

            // Absolute names start with an empty identifier, which would otherwise become a
            // leading empty path segment. An empty name makes this index throw.
            if (string.IsNullOrEmpty(nameList[0]))
            {
                nameList.RemoveAt(0);
            }

            if (skipLast)
            {
                // A name with a single identifier becomes empty here and gives an empty path.
                nameList.RemoveAt(nameList.Count - 1);
            }

            return LongPath.Combine(nameList.ToArray());
        }

        /// <summary>
        /// Compute a relative Path following the following format: ResourceUri(HTMLVI/)..(vi path - resource path).
        /// </summary>
        /// <param name="resourceEnvoy">Resource envoy to compute relative to HTMLVI. (Ie - A/B/C/D)</param>
        /// <param name="htmlVIEnvoy">HTML Envoy to use as base. (Ie - A/B/E/F/G)</param>
        /// <returns>HtmlVI/../../../C/D</returns>
        public static string GetResourceRelativeUriPath(Envoy resourceEnvoy, Envoy htmlVIEnvoy)
        {
            var resourceQualifiedName = GetQualifiedNameWithNamespaces(resourceEnvoy);
            var htmlVIQualifiedName = GetQualifiedNameWithNamespaces(htmlVIEnvoy);
            // The VI's name without its last segment is its folder, so the relative Uri walks up
            // from that folder to the resource.
            var htmlVILocation = new Uri(WebServerUrlUtilities.RelativeUriPathFromQualifiedName(htmlVIQualifiedName, skipLast: true), UriKind.Relative);
            var resourceLocation = new Uri(WebServerUrlUtilities.RelativeUriPathFromQualifiedName(resourceQualifiedName, skipLast: false), UriKind.Relative);

            return WebServerUrlUtilities.MakeRelativeUri(htmlVILocation, resourceLocation).ToString();
        }

        /// <summary>
        /// Rebase the VIName relative to the Component Rootnamespace
        /// </summary>
        /// <param name="viName">Full VI QualifiedName</param>
        /// <param name="dfirRoot">VI DfirRoot</param>
        /// <returns>VI Name relative to the component root namespace.</returns>
        public static QualifiedName GetVIRelativeQualifiedName(CompilableDefinitionName viName, DfirRoot dfirRoot)
        {
            var componentRootNamespace = dfirRoot.GetComponentRoot().RootNamespaceName;

            return viName.SourceName.TrimCommonBeginningSegment(componentRootNamespace);
        }

        /// <summary>
        /// Compute the Component Qualified name from a Path.
        /// </summary>
        /// <param name="uriPath">URI Path relative from the HtmlVIRoot. SampleProject.gcomp/LibWithFeedback.gcomp/WebVIWithFeedback.vi</param>
        /// <returns>LibWithFeedback.gcomp</returns>
        public static QualifiedName GetQualifiedComponentNameFromRelativeUriPath(string uriPath)
        {
            // Collects segments up to and including the first one ending in ".gcomp"; for
            // "P.gcomp/Lib.gcomp/x.vi" that gives "P.gcomp" only.
            var splittedPath = WebServerUrlUtilities.GetStringSegmentsFromUriPath(uriPath);
            List<string> namePath = new List<string>();
            foreach (var element in splittedPath)
            {
                namePath.Add(element);
                if (element.EndsWith(ComponentDefinitionExtensionWithDot))
                {
                    break;
                }
            }

            // Empty is returned when no segment ends in ".gcomp", and callers check IsEmpty.
            if (namePath.Count == 0 || !namePath.Last().EndsWith(ComponentDefinitionExtensionWithDot))
            {
                return QualifiedName.Empty;
            }

            return new QualifiedName(namePath);
        }

        /// <summary>
        /// Returns null when the component cannot be loaded synchronously, and callers treat null
        /// or empty as an error.
        /// </summary>
        public static string GetComponentOutputDirectory(Envoy componentEnvoy)
        {
            if (componentEnvoy.GetReferencedFileService().ReferencedFileLoaded)
            {
                return GetOutputLocationFromLoadedEnvoy(componentEnvoy);
            }

            // Load component on demand
            string outputDirectory = null;
            Task<ILockedSourceFile> componentTask = componentEnvoy.LoadAsync();
            // Blocks the calling thread until the load finishes or the wait gives up; on failure
            // no output directory is found.
            if (componentTask.TrySynchronouslyWait())
            {
                // Disposing the result releases the loaded file once the directory has been read.
                using (componentTask.Result)
                {
                    outputDirectory = GetOutputLocationFromLoadedEnvoy(componentEnvoy);
                }
            }

            return outputDirectory;
        }

        private static string GetOutputLocationFromLoadedEnvoy(Envoy componentEnvoy)
        {
            using (componentEnvoy.AcquireModelReadLock())
            {
                return componentEnvoy.GetActiveComponentConfiguration().GetOutputDirectory();
            }
        }

        public static QualifiedName GetQualifiedHtmlFileName(ComponentConfiguration componentConfiguration, Envoy viEnvoy, string htmlFileName)
        {
            using (viEnvoy.AcquireModelReadLock())
            {
                var viQualifiedName = GetQualifiedNameWithNamespaces(viEnvoy);
                List<string> htmlUri = viQualifiedName.Identifiers.ToList();
                // Keeps the VI's namespace path but swaps its final segment for the HTML file
                // name, such as "A/B.vi" becoming "A/B.html". The configuration parameter is
                // unused.
                htmlUri[htmlUri.Count - 1] = htmlFileName;
                return new QualifiedName(htmlUri);
            }
        }       
    }
}
