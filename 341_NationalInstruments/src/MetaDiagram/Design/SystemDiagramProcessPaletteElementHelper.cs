using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.PackageManagement;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// System diagram specific methods for keeping palette elements
    /// in sync with their underlying system model content.
    /// </summary>
    public static class SystemDiagramProcessPaletteElementHelper
    {
        /// <summary>
        /// Handles a model property changed event
        /// on a palette element.
        /// </summary>
        /// <param name="paletteName">The name of the associated palette.</param>
        /// <param name="paletteElement">The palette element whose underlying model has changed.
        /// Should not be null.</param>
        /// <param name="transactionItem">The transaction item that caused the event.
        /// Should not be null.</param>
        internal static void OnModelPropertyChanged(string paletteName, PaletteElement paletteElement, TransactionItem transactionItem)
        {
            // The cast yields null when the target is not system model content; rooted content is
            // checked before anything is read from it.
            var content = transactionItem.TargetElement as ISystemModelContent;
            if (content.IsRooted())
            {
                var propertyOfInterest = transactionItem.PropertyName;
                // A data type change is handled like a rename, so the label and merge text are
                // rebuilt for either property.
                if (propertyOfInterest == Symbols.AliasName.Name ||
                    propertyOfInterest == Symbols.DataType.Name)
                {
                    // Only the label and merge script are updated here; visibility of siblings is
                    // refreshed through the parent in the other branch.
                    HandleAliasNameChange(paletteName, paletteElement, content);
                }
                else if (propertyOfInterest == SystemDocumentSymbols.ShowInPalette.Name)
                {
                    ((PaletteElement)paletteElement.Parent).RefreshChildrenVisibility();
                }
                // The image is refreshed for every property change on rooted content, including
                // ones matched by neither branch.
                paletteElement.RefreshImage();
            }
        }

        /// <summary>
        /// Does nothing when content is null; only leaf elements carry a merge script to refresh.
        /// </summary>
        private static void HandleAliasNameChange(string paletteName, PaletteElement paletteElement, ISystemModelContent content)
        {
            if (content != null)
            {
                // The label drops any extension, so an alias of "Pump.sys" shows as "Pump".
                paletteElement.Display = LongPath.GetFileNameWithoutExtension(content.AliasName);
                var leaf = paletteElement as PaletteElementLeaf;
                if (leaf != null)
                {
                    RefreshMergeScriptData(paletteName, leaf, content);
                }
            }
        }

        /// <summary>
        /// Updates the <see cref="PaletteElement.Target"/> property of the given
        /// <see cref="PaletteElementLeaf"/> with the <see cref="MergeScriptData.MergeText">MergeText</see>
        /// of the <see cref="MergeScriptData"/> comming from the associated <see cref="Envoy"/>
        /// defined for the given palette.
        /// </summary>
        /// <param name="paletteName">Name of the merge script defined for the used palette.</param>
        /// <param name="leaf">A Palette Tree node to update.</param>
        /// <param name="content">The node's associated system element.</param>
        public static void RefreshMergeScriptData(string paletteName, PaletteElementLeaf leaf, ISystemModelContent content)
        {
            Verifier.VerifyArgumentIsNotNull(leaf, "leaf");
            Verifier.VerifyArgumentIsNotNull(content, "content");
            // Content with no associated envoy leaves the leaf's target unchanged.
            var envoy = EnvoyManagementUtilities.GetAssociatedEnvoy(content.FindSystemModelFacade(), content);
            if (envoy != null)
            {
                var services = envoy.QueryService<IProvideMergeScriptData>();
                MergeScriptData msData = null;
                // Services are tried in order and the first one with a script for this palette
                // wins, so service order decides which merge text is used.
                foreach (var service in services)
                {
                    // first is OK, one merge script per palette.
                    msData = service.MergeScriptData.FirstOrDefault(x => x.PaletteIdentifier == paletteName);
                    if (msData != null)
                    {
                        break;
                    }
                }

                // With no matching script the previous target is kept rather than cleared.
                if (msData != null)
                {
                    // Update palette tree node with detailed merge text
                    leaf.Target = msData.MergeText;
                }
            }
        }

        internal static void OnItemRemoved(PaletteElement paletteElement, TransactionItem transactionItem)
        {
            // Only removals recorded as owner component changes drop the palette entry; other
            // removal items are ignored.
            if (transactionItem is OwnerComponentTransactionItem)
            {
                var content = transactionItem.TargetElement as ISystemModelContent;
                var paletteManager = paletteElement.GetPaletteManager();
                if (paletteManager != null && content != null)
                {
                    // The removal is enlisted by unique id, so it is matched by identity rather
                    // than by the displayed name.
                    paletteManager.EnlistRemoveElement(content.GetUniqueId());
                }
            }
        }
    }
}
