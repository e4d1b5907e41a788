using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using ClassicVirtualInstrument = NationalInstruments.Conversion.Classic.VI.VirtualInstrument;
using FileDialog = NationalInstruments.VI.SourceModel.FileDialog;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class FileDialogTransform : ExpressVITransform
    {
        protected override bool CanConvertInstanceVI(VirtualInstrumentBase instanceVI)
        {
            LVPath lvPath;
            // Only instances whose wizard path is this exact pseudopath to the express
            // configuration VI are converted; the string compare is exact.
            if (this.TryGetWizardPath(instanceVI, out lvPath) && lvPath.IsPseudopath() && lvPath.LVPathToString() == "<vilib>:\\express\\express input\\FileDialogConfig.llb\\Configure File Dialog.vi")
            {
                return true;
            }
            return false;
        }

        protected override async Task ConvertInstanceVIAsync(VirtualInstrumentBase instanceVI, InstrumentUse instanceVICall, BasicObjectConversionContext context)
        {
            FileDialog dialogNode = FileDialog.Create(ElementCreateInfo.ForNew);
            // Each position is a classic connector slot by persisted name. A null marks a slot
            // with no counterpart on the new node, and the list must stay in slot order.
            var persistedOrder = new List<String>() { "start path", "prompt", null, "button label", "selected path", null, null, "default name", "exists", null, "cancelled", "error in", "pattern (all files)", null, "pattern label", "error out" };

            // The node is added and its terminals mapped before the instance VI loads, so the
            // mapping does not depend on its diagram.
            context.AddNode(instanceVICall, dialogNode, instanceVICall.Bounds, new PersistedNameTerminalMapper(persistedOrder));

            // The instance VI must be loaded before its block diagram can be searched.
            await LoadInstanceVIAsync(instanceVI);

            //look for the first constant in the diagram
            var compiledVICase = ((ClassicVirtualInstrument)instanceVI).BlockDiagram.FindDescendant<BlockDiagramConstant>();
            // If there is no constant, the node keeps its default modes and multiple selection is
            // not set.
            if (compiledVICase != null)
            {
                // The first constant found picks the dialog kind. Each kind has two case values,
                // and both map to the same modes.
                var selectionCase = compiledVICase.GetConstantValue<uint>();
                // This is cleared first, so only the default case turns on multiple selection.
                dialogNode.AllowMultipleSelection = false;

                switch (selectionCase)
                {
                    case 0:   // Case 0 -> Open/Create/Replace File
                    case 6:   // Case 6 -> Open/Create/Replace PLANE -> use only upper bits of two bit enum
                        dialogNode.NewOrExistingMode = NewOrExisting.NewOrExisting;
                        dialogNode.FileDialogSelectionMode = FileDialogSelectionMode.File;
                        break;
                    case 3:   // Case 3 -> Open/Create/Replace Dir
                    case 10:  // Case 10 -> Open/Create/Replace Dir PLANE -> use only upper bits of two bit enum
                        dialogNode.NewOrExistingMode = NewOrExisting.NewOrExisting;
                        dialogNode.FileDialogSelectionMode = FileDialogSelectionMode.Folder;
                        break;
                    case 13:  // Case 13 -> Open/Create/Replace Dir or File
                    case 16:  // Case 16 -> Open/Create/Replace Dir or File PLANE -> use only upper bits of two bit enum
                        dialogNode.NewOrExistingMode = NewOrExisting.NewOrExisting;
                        dialogNode.FileDialogSelectionMode = FileDialogSelectionMode.FileOrFolder;
                        break;
                    case 1:   // Case 1 -> New File
                    case 7:   // Case 7 -> New File PLANE -> use only upper bits of two bit enum
                        dialogNode.NewOrExistingMode = NewOrExisting.New;
                        dialogNode.FileDialogSelectionMode = FileDialogSelectionMode.File;
                        break;
                    case 4:   // Case 4 -> New Dir
                    case 11:   // Case 11 -> New Dir PLANE -> use only upper bits of two bit enum
                        dialogNode.NewOrExistingMode = NewOrExisting.New;
                        dialogNode.FileDialogSelectionMode = FileDialogSelectionMode.Folder;
                        break;
                    case 14:   // Case 14 -> New Dir or File
                    case 17:   // Case 17 -> New Dir or File PLANE -> use only upper bits of two bit enum
                        dialogNode.NewOrExistingMode = NewOrExisting.New;
                        dialogNode.FileDialogSelectionMode = FileDialogSelectionMode.FileOrFolder;
                        break;
                    case 2:   // Case 2 -> Existing File
                    case 8:   // Case 8 -> Existing File PLANE -> use only upper bits of two bit enum
                        dialogNode.NewOrExistingMode = NewOrExisting.Existing;
                        dialogNode.FileDialogSelectionMode = FileDialogSelectionMode.File;
                        break;
                    case 5:   // Case 5 -> Existing Dir
                    case 12:   // Case 12 -> Existing Dir PLANE -> use only upper bits of two bit enum
                        dialogNode.NewOrExistingMode = NewOrExisting.Existing;
                        dialogNode.FileDialogSelectionMode = FileDialogSelectionMode.Folder;
                        break;
                    case 9:   // Case 9 -> Existing Dir or File
                    case 15:   // Case 15 -> Existing Dir or File PLANE -> use only upper bits of two bit enum
                        dialogNode.NewOrExistingMode = NewOrExisting.Existing;
                        dialogNode.FileDialogSelectionMode = FileDialogSelectionMode.FileOrFolder;
                        break;
                    // Any value not listed lands here and keeps the node's default new-or-existing
                    // and selection modes.
                    default:  // Default case (18) -> same as Old Sel File
                        dialogNode.AllowMultipleSelection = true;
                        break;
                }
            }
        }
    }
}
