using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;

namespace NationalInstruments.X3.X3VI.Design.Designer
{
    /// <summary>
    /// the X3 implementation of DiagramCanvas, which queries events from X3DiagramCanvasHelper
    /// </summary>
    public class X3DiagramCanvas : DiagramCanvas, IDesignerParent
    {
        /// <summary>
        /// holds event handler code
        /// </summary>
        public X3DiagramCanvasHelper X3DiagramCanvasHelper
        {
            get
            {
                // This returns null when the edit control is not an X3VIDiagramControl, and the
                // overrides below dereference the result without checking it.
                var vidc = DocumentEditControl.GetDocumentEditControl(this) as X3VIDiagramControl;
                if (vidc != null)
                    return vidc.X3DiagramCanvasHelper;
                return null;
            }
        }
        /// <summary>
        /// default ctor
        /// </summary>
        public X3DiagramCanvas()
            : base()
        {
            Loaded += X3DiagramCanvas_Loaded;
        }
        void X3DiagramCanvas_Loaded(object sender, RoutedEventArgs e)
        {
            // The handler detaches itself first, so the imports are satisfied at most once even if
            // the canvas is loaded again.
            Loaded -= X3DiagramCanvas_Loaded;
            // No imports are composed for sites that DoNotUseMe reports, and the unsubscribe above
            // still takes effect.
            if (DocumentEditSite.DoNotUseMe(this))
                return;
            AttributedModelServices.SatisfyImportsOnce(DocumentEditSite.GetEditSite(this).Host.CompositionContainer, this);
        }
        private bool GraphProgrammingDocument
        {
            // This cast assumes the document being edited is always an X3VIDocument; any other
            // document type throws InvalidCastException.
            get { return ((X3VIDocument)DesignerEditControl.GetDesigner(this).DocumentEditor.EditorInfo.Document).IsGraphProgrammingDocument; }
        }
        #region Overriden methods
        public override ReparentingStyle ReparentingStyle
        {
            get
            {
                return base.ReparentingStyle;
            }
        }
        /// <summary>
        /// Determines if reparenting (child add/remove) may occur
        /// NationalInstruments.SourceModel.Designer.ReparentingService.EvaluateAddChildren(out Exception ex, ReparentingInformation parentInfo, IEnumerable{ReparentingInformation} infos) validates with this method whether reparenting may occurr
        /// NationalInstruments.SourceModel.Designer.ReparentingService.RemoveChildren(IEnumerable{ReparentingInformation} infos) validates with this method whether reparenting may occur
        /// </summary>
        public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            return base.CanAddChildren(infos);
        }
        /// <summary>
        /// Determines if reparenting (child removal) may occur
        /// </summary>
        public override bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            return base.CanRemoveChildren(infos);
        }
        /// <summary>
        /// ReparentingService.AddChildren has called CanAddChildren to determine whether reparenting may occur.
        /// ReparentingService.AddChildren then calls update positions to verify that locations are as desired.
        /// Finally ReparentingService.AddChildren calls DiagramCanvas.AddChildren to perform the reparenting.
        /// We must pas all business logic onto X3DiagramCanvasHelper so that the business logic is not limited to legacy DiagramCanvas subclasses.
        /// Finally, FinishPlacement is called to complete placement
        /// </summary>
        public override void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // The add runs inside an inner transaction so the child additions form one undoable
            // step; the transaction is disposed before SetReparenting runs.
            using (IActiveTransaction transaction = X3DiagramCanvasHelper.BeginInnerTransactionIfNecessary(this, "AddChildren"))
            {
                base.AddChildren(infos);
                transaction.CheckNullCommit();
            }
            // AddChildren and RemoveChildren set the reparenting flag to true, and UpdatePositions
            // always clears it afterwards, so the flag is only true between a child change and the
            // next position update.
            X3DiagramCanvasHelper.SetReparenting(true);
        }
        /// <summary>
        /// ReparentingService.RemoveChildren has called CanRemoveChildren to determine whether reparenting may occur.
        /// Then calls DiagramCanvas.RemoveChildren to perform the reparenting.
        /// Finally ReparentingService.RemoveChildren calls update positions to verify that locations are as desired.
        /// We must pass all business logic onto X3DiagramCanvasHelper so that the business logic is not limited to legacy DiagramCanvas subclasses.
        /// </summary>
        public override void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            // The helper sees the children while they are still attached, because the base removal
            // runs only after it returns.
            X3DiagramCanvasHelper.RemoveChildren(infos, this, GraphProgrammingDocument);
            base.RemoveChildren(infos);
            X3DiagramCanvasHelper.SetReparenting(true);
        }
        /// <summary>
        /// Called when objects need to be finish in their current state. This is required for ComplexPrimitives on the block diagram so that label size reactions can be completed.
        /// </summary>
        public override void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
            // The base placement completes first, then the helper completes its own placement
            // work.
            base.FinishPlacement(infos);
            X3DiagramCanvasHelper.FinishPlacement();
        }
        /// <summary>
        /// Called when a reparenting transaction is required to be canceled due to unexpected outcome
        /// NationalInstruments.SourceModel.Designer.ReparentingService.EvaluateAddChildren(out Exception ex, ReparentingInformation parentInfo, IEnumerable{ReparentingInformation} infos) calls this method when reparenting may not occur
        /// NationalInstruments.SourceModel.Designer.ReparentingService.RemoveChildren(IEnumerable{ReparentingInformation} infos) calls this method when reparenting may not occur
        /// </summary>
        public void CanceledTransactionFinishPlacement()
        {
            // This runs the helper's placement completion without the base FinishPlacement, for
            // the path where the reparenting is canceled.
            X3DiagramCanvasHelper.FinishPlacement();
        }
        /// <summary>
        /// Called to update positions after reparenting occurs
        /// </summary>
        public override void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
            // When the helper declines, the base layout runs instead; either way the reparenting
            // flag is cleared afterwards.
            if (X3DiagramCanvasHelper.ShouldRun(this))
                X3DiagramCanvasHelper.UpdatePositions(infos, this, GraphProgrammingDocument);
            else
                base.UpdatePositions(infos);
            X3DiagramCanvasHelper.SetReparenting(false);
        }
        #endregion
    }
}
