/*
 * Disposing this object calls UnlockShowSelectionAdorner on the SelectionTool passed to the
 * constructor, so a using block around it ends with that call. Each Dispose call makes one unlock
 * call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.SourceModel.Designer
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class HideSelectionAdornerLock : IDisposable
    {
        private SelectionTool _selectionTool;

        internal HideSelectionAdornerLock(SelectionTool selectionTool)
        {
            _selectionTool = selectionTool;
        }

        public void Dispose()
        {
            _selectionTool.UnlockShowSelectionAdorner();
        }
    }
}
