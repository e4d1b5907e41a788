using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// A <see cref="PaletteElementLeaf"/> that gets its visuals using the system model content's first method call target,
    /// and can also subscribe to the system model content's export changes.
    /// </summary>
    public class SystemDocumentSoftwareProcessPaletteElementLeaf : SystemDocumentProcessPaletteElementLeaf, IDependencyTargetExportChanged
    {
        /// <summary>
        /// Constructor to create this element. The init method is the second called and is used for culture specific actions.
        /// </summary>
        /// <param name="name">The name of the new item.</param>
        /// <param name="tooltip">The tooltip of the new item.</param>
        /// <param name="mergeScriptData">The content of the clipboard's data. Usually "$new(<Typename>) assembly-qualified to be transmitted, received and deserialized safely. There are unit tests specifically for this.</param>
        /// <param name="uniqueId">The unique id of the new item.</param>
        /// <param name="weight">How high up in the palette the item should show-up.</param>
        /// <param name="content">The system model content to apply.</param>
        /// <param name="propertyMapperService">The service responsible for user properties.</param>
        /// <param name="paletteManager">The palette manager giving us the backing object.</param>
        public SystemDocumentSoftwareProcessPaletteElementLeaf(string name, string tooltip, MergeScriptData mergeScriptData, string uniqueId, double weight, ISystemModelContent content, IPropertyMapperService propertyMapperService, IFacadeBackedPaletteManager paletteManager)
            : base(name, tooltip, mergeScriptData.MergeText, uniqueId, weight, content, propertyMapperService, paletteManager)
        {
            // Kept because Target returns its MergeText; the base value is ignored after
            // construction.
            MergeScriptData = mergeScriptData;
        }

        /// <inheritdoc/>
        public override void Initialize()
        {
            // Runs first so the model observer is attached before the icon export observer.
            base.Initialize();
            ISystemModelContent systemModelContent = SystemModelContent;
            if (!systemModelContent.IsRooted())
            {
                return;
            }

            // Observes only the icon property of the first method call target, so other export
            // changes do not reach this entry.
            Envoy envoy = (systemModelContent as IProcess).GetSourceFileReferenceFromProcess();
            IMethodCallTarget firstEnvoyMethodCallTarget = envoy?.QueryService<IMethodCallTarget>().FirstOrDefault();
            // Observation is set up only once, here; a target found later, after re-rooting, is
            // not observed.
            firstEnvoyMethodCallTarget?.AddObserver(this, EnumerableHelper.ToEnumerable(IconPropertyName));
        }

        /// <inheritdoc/>
        public override PlatformImage CreatePaletteImage(IViewModel destination, NationalInstruments.Composition.ICompositionHost host, SMSize renderSize)
        {
            ISystemModelContent systemModelContent = SystemModelContent;
            if (systemModelContent != null)
            {
                // Null content falls through to the base path, which draws the rectangle fallback.
                return GetImageForSystemModelContent(systemModelContent, destination);
            }

            return base.CreatePaletteImage(destination, host, renderSize);
        }

        /// <summary>
        /// Overrides the Target to return the script data instead of the file path since the file path is just the script data now
        /// </summary>
        public override string Target
        {
            get
            {
                // Always the merge script text, whatever was passed to the base constructor or
                // assigned later.
                return MergeScriptData.MergeText;
            }

            set
            {
                // Target should not be settable
                // as the content of the Structure data is just the MergeScriptData.MergeText
            }
        }

        private string IconPropertyName => MethodCallTargetCache.IconPropertyName;

        private MergeScriptData MergeScriptData { get; }

        private PlatformImage GetImageForSystemModelContent(ISystemModelContent systemModelContent, IViewModel destination)
        {
            if (systemModelContent is IProcess softwareProcess)
            {
                IMethodCallTarget firstMethodCallTarget = SystemDocumentPaletteUtilities.GetFirstMethodCallTargetFromSoftwareProcess(softwareProcess);
                if (firstMethodCallTarget != null)
                {
                    // The case where it's a softwareProcess with a NIVI method target
                    // If the softwareFacade is done loading in the background, a refresh will update the image once the export on complete
                    if (!this.PrepareMethodCallTargetImage(firstMethodCallTarget))
                    {
                        // Null means no image yet; the async initialisation refreshes the image
                        // once the target is ready.
                        return null;
                    }
                }
            }

            return SystemDocumentPaletteUtilities.GetImageFromSoftwareProcess(systemModelContent as IProcess, destination, systemModelContent, PropertyMapperService, ImagePath);
        }

        private bool PrepareMethodCallTargetImage(IMethodCallTarget methodCallTarget)
        {
            if (methodCallTarget.Initialized)
            {
                return true;
            }

            // Fire and forget: this is a synchronous image request, so it cannot wait, and
            // RefreshImage runs later.
            AsyncHelpers.IgnoreAwait(this.InitializeMethodCallTargetAndRefreshImageAsync(methodCallTarget));
            return false;
        }

        private async Task InitializeMethodCallTargetAndRefreshImageAsync(IMethodCallTarget methodCallTarget)
        {
            // Refreshes only if initialisation succeeded; on failure the entry stays without a
            // target image.
            if (await MethodCallTargetExtensions.TryInitializeAsync(methodCallTarget))
            {
                RefreshImage();
            }
        }

        /// <inheritdoc/>
        public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // Unrooted envoys and changes to other exports are ignored to avoid needless redraws.
            if (envoy.Rooted && data.HasChangedProperty(this.IconPropertyName))
            {
                this.RefreshImage();
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Gets if this item is visible, which is whenever its system model content is rooted.
        /// </summary>
        public override bool Visible
        {
            get
            {
                // Throws if the content was collected; unlike the base class, this ignores
                // ShowInPalette.
                return SystemModelContent.IsRooted();
            }
        }
    }
}
