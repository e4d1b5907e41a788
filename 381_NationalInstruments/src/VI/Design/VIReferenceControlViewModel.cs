using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Dfir;
using static NationalInstruments.SourceModel.SourceFileParser;
using NationalInstruments.VI.SourceModel;

using DragDropEffects = System.Windows.DragDropEffects;
using DragEventArgs = NationalInstruments.Core.DragEventArgs;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A view model binding the ReferenceControlModel to its control, which sets the strict VI
    /// refnum type when a VI is dropped on it.
    /// </summary>
    public partial class VIReferenceControlViewModel : SecondaryElementViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">ReferenceControlModel for this viewmodel.</param>
        /// <param name="primaryViewModel">The primary view model.</param>
        public VIReferenceControlViewModel(Element model, IElementViewModel primaryViewModel)
            : base(model, primaryViewModel)
        {
            // This handler subscription lasts as long as the primary view model.
            primaryViewModel.ViewChanged += OnViewModelViewChanged;
        }

        /// <summary>
        /// Determines if a drop of an envoy represented by a qualified name at the position of this ReferenceControlModel is acceptable.
        /// E.g. if it happens over the control that represents this ReferenceControlModel.
        /// </summary>
        private bool IsDragOverVIReferenceModel { get; set; }

        /// <summary>
        /// Keeps the envoy that is dragged and dropped
        /// </summary>
        private Envoy EnvoyToDragDrop { get; set; }

        /// <summary>
        /// Checks whether the dragged data names an envoy that can be dropped on this reference control.
        /// </summary>
        public void HandleDragEnter(object sender, DragEventArgs eventArgs)
        {
            // Only data in the VI reference control format is considered; anything else leaves the
            // drag state untouched.
            if (eventArgs.Data.GetDataPresent(VirtualInstrument.VIReferenceControlFormat))
            {
                string envoyName = eventArgs.Data.GetData(VirtualInstrument.VIReferenceControlFormat) as string;
                if (envoyName == null)
                {
                    return;
                }

                // The flag is set only when the name resolves to an envoy, so drag-over and drop
                // ignore names that do not resolve.
                EnvoyToDragDrop = GetEnvoyForQualifiedName(envoyName);
                if (EnvoyToDragDrop != null)
                {
                    IsDragOverVIReferenceModel = true;
                }
            }
        }

        /// <summary>
        /// Resets the IsDragOverVIReferenceModel flag if such an envoy is dragged away.
        /// </summary>
        private void HandleDragLeave(object sender, DragEventArgs eventArgs)
        {
            if (eventArgs.Data.GetDataPresent(VirtualInstrument.VIReferenceControlFormat))
            {
                IsDragOverVIReferenceModel = false;
            }
        }

        /// <summary>
        /// Handles the DragOver event when reference control is present.
        /// </summary>
        private void HandleDragOver(object sender, DragEventArgs eventArgs)
        {
            // Claims the drag as a move only after a resolvable envoy entered; other drags pass
            // through unhandled.
            if (IsDragOverVIReferenceModel)
            {
                eventArgs.Effects = DragDropEffects.Move;
                eventArgs.Handled = true;
            }
        }

        /// <summary>
        /// When drag and drop happens sets the refnum type of the model to the signature of the dropped VI.
        /// </summary>
        private async void HandleDropAsync(object sender, DragEventArgs eventArgs)
        {
            if (eventArgs.Data.GetDataPresent(VirtualInstrument.VIReferenceControlFormat))
            {
                string envoyName = eventArgs.Data.GetData(VirtualInstrument.VIReferenceControlFormat) as string;
                if (IsDragOverVIReferenceModel && envoyName != null)
                {
                    // A cached signature is used when present; otherwise the VI is loaded first,
                    // which may fail and yield null.
                    var viSignatureCache = EnvoyToDragDrop.GetFunctionDefinitionSignatureCache() ??
                                           await LoadVIAndGetSignatureCacheAsync();
                    if (viSignatureCache == null)
                    {
                        IsDragOverVIReferenceModel = false;
                        EnvoyToDragDrop = null;
                        return;
                    }

                    // The refnum type change runs inside a transaction so it is recorded as one
                    // named, undoable edit.
                    using (var transaction = TransactionManager.BeginTransaction("Set VI Refnum type"))
                    {
                        ((OpaqueRefnumModel)Model).RefnumType =
                            DfirTypes.MakeStrictVIReference(viSignatureCache.Signature);
                        transaction.Commit();
                    }
                }
            }

            // Drag state is cleared after every drop, including ones that were not accepted.
            IsDragOverVIReferenceModel = false;
            EnvoyToDragDrop = null;
        }

        /// <summary>
        /// Loads the signature of the VI.
        /// </summary>
        /// <returns>
        /// The signature of the VI, or <see langword="null"/> if the VI fails to load.
        /// </returns>
        private async Task<FunctionDefinitionSignatureCache> LoadVIAndGetSignatureCacheAsync()
        {
            var dependencyTargetExportService = EnvoyToDragDrop.GetFunctionDefinitionSignatureCacheService();

            FunctionDefinitionSignatureCache viSignatureCache;
            try
            {
                await dependencyTargetExportService.InitializeAsync();
                viSignatureCache = EnvoyToDragDrop.GetFunctionDefinitionSignatureCache();
            }
            catch (Exception e) when (e is EnvoyLoadException || e is InvalidSourceFileException)
            {
                // A failed load clears the drag state and returns null so the drop makes no
                // change; other exception types propagate.
                IsDragOverVIReferenceModel = false;
                EnvoyToDragDrop = null;
                return null;
            }

            return viSignatureCache;
        }

        private Envoy GetEnvoyForQualifiedName(string envoyName)
        {
            var parsedEnvoyName = QualifiedName.Parse(envoyName);
            var originalEnvoy =
                TargetScopeServiceHelpers.GetOwningTargetScope((OpaqueRefnumModel)Model)
                    .TargetScope.LocalResolve(parsedEnvoyName)
                    .FirstOrDefault();
            // Prefers the preferred envoy when one exists, falling back to the one resolved; null
            // when the name resolves to nothing.
            return originalEnvoy?.TryGetPreferredEnvoy() ?? originalEnvoy;
        }
    }
}
