using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Represents a <see cref="CachedDependency"/> for a target of <see cref="IMethodCallTarget"/> export kind.
    /// </summary>
    public class CachedTypeDefinitionDependency : SignatureImpactingCachedDependency<IMethodCallTarget>
    {
        /// <summary>
        /// The XML element name for the <see cref="CachedTypeDefinitionDependency"/>.
        /// </summary>
        private const string ElementName = "CachedTypeDefinitionDependency";

        /// <summary>
        /// Gets an XName defining the XML element name to be used when serialized. Derived classes must override this property.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, PanelCommonNamespace.NamespaceName);
            }
        }

        /// <summary>
        /// Factory method for creating a new instance of <see cref="CachedTypeDefinitionDependency"/> when the
        /// corresponding XML element is being parsed.
        /// </summary>
        /// <param name="elementCreateInfo">The <see cref="IElementCreateInfo"/> used to create the instance.</param>
        /// <returns>The <see cref="CachedTypeDefinitionDependency"/> instance.</returns>
        [XmlParserFactoryMethod(CachedTypeDefinitionDependency.ElementName, PanelCommonNamespace.NamespaceName)]
        public static CachedTypeDefinitionDependency CreateCachedMethodCallDependency(IElementCreateInfo elementCreateInfo)
        {
            CachedTypeDefinitionDependency instance = new CachedTypeDefinitionDependency();
            // Init fills the new instance from the parsed XML element; the protected constructor
            // leaves it empty.
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// Constructor for internal usage
        /// </summary>
        protected CachedTypeDefinitionDependency()
            : base()
        { }

        /// <summary>
        /// Gets the <see cref="IMethodCallTarget"/> instance from the active dependency target export.
        /// </summary>
        /// <returns>The <see cref="IMethodCallTarget"/> export instance; null if the target is unable to be resolved or no longer exports the same ClassId.</returns>
        protected async override Task<IMethodCallTarget> GetTargetExportAsync()
        {
            var targetEntity = (Element)await ResolveAsync();
            // Null comes back when the target fails to resolve or no longer exports
            // IMethodCallTarget.
            return targetEntity?.QueryService<IMethodCallTarget>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the current signature of the <see cref="IPathDependency"/> based on the <paramref name="progressToken"/>.
        /// 
        /// Overriden to supply a default implementation that loads file system export instances if they have not
        /// yet been loaded. The base implementation is to return the CommonModel.RevisionToken.Invalid object.
        /// </summary>
        /// <param name="progressToken">Token that identifies the stage of editor initialization for which Source Model elements should return their most up-to-date information.
        /// Revision numbers and signatures may not be well-defined at stages of editor initialization prior to the one represented. May be <see cref="InitializationToken.Complete"/> if no
        /// more-specific information is available.</param>
        /// <returns>The <see cref="RevisionToken"/> representing the signature of the path dependency.</returns>
        protected override async Task<RevisionToken> GetCurrentSignatureOfDependencyAsync(InitializationToken progressToken)
        {
            // Force our target export instance to be loaded if it must be so that we are on the latest version when
            // we compute our corresponding revision number used in the base method.
            await LoadControlDefinitionIfNecessaryAsync();

            return await base.GetCurrentSignatureOfDependencyAsync(progressToken);
        }

        /// <summary>
        /// Loads the ControlDefinition exporting this dependency if its type export has not been created yet.
        /// </summary>
        /// <returns>A Task that completes when the ControlDefinition has been loaded or does not need to be loaded.</returns>
        private async Task LoadControlDefinitionIfNecessaryAsync()
        {
            // Currently, we must check each time if the target is the parent vi of the definition, since the type export
            // will not exist until the definition is loaded.

            // We only look to load this export if our TargetName indicates that we know we have to
            //  access an export on the file system (which is currently the case for ControlDefinitions) 
            //  and GetTargetExportAsync fails to find the capability, indicating we have not loaded it.
            if (TargetName.Last.Equals(LocalizationHelpers.NotLocalized("ControlDefinition"), StringComparison.OrdinalIgnoreCase))
            {
                // A non-null export means the definition is already loaded, so no load is needed.
                var export = await GetTargetExportAsync();

                // If target is null, the type export has not been created or populated since it has not been loaded.
                //  Check if the ControlDefinition is loaded, which would indicate a brand new definition.
                if (export == null)
                {
                    var envoy = await ResolveAsync(TargetName.BeginningSegment);

                    // Exit if we cannot find the ControlDefinition envoy exporting this dependency
                    if (envoy == null) return;

                    // An envoy under a null target has nothing to load, so the method returns
                    // without loading.
                    if (envoy.IsUnderNullTarget())
                    {
                        return;
                    }

                    try
                    {
                        // The load is done only for its side effect of creating the type export;
                        // the loaded definition is disposed right away.
                        using (var eDef = await envoy.LoadAsync())
                        {
                            // We must rely on caching within our TargetName subscription to ensure we don't needlessly load these
                            //  ControlDefinition paths on consistent dependency checks, as we are forced to re-resolve our target
                            //  to look for the necessary function.
                        }
                    }
                    catch (EnvoyLoadException)
                    {
                        // Ignore envoys that are no longer on disk. There is no member export to look at as the ref is new or deleted.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Calculates the cache signature of the given <paramref name="dependencyTargetExportService"/> object
        /// </summary>
        /// <returns>A Task containing the current cache signature based on the givven <paramref name="dependencyTargetExportService"/>.</returns>
        protected override Task<RevisionToken> CalculateCacheSignatureAsync(IMethodCallTarget dependencyTargetExportService)
        {
            // An Unset signature gives a null token text, so a dependency with no signature is
            // distinct from any hashed one.
            var type = dependencyTargetExportService.Signature;
            // The hash is formatted with InvariantCulture so the token text does not depend on the
            // current culture.
            string signature = (type == NationalInstruments.DataTypes.ValriTor.Unset) ? null : type.GetHashCode().ToString(CultureInfo.InvariantCulture);
            return Task.FromResult(new RevisionToken(signature));
        }
    }
}
