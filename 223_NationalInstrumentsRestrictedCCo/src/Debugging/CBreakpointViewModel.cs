namespace NationalInstruments.Restricted.CCode.Debugging
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Windows.Threading;
   using NationalInstruments.MocCommon.SourceModel;
   using NationalInstruments.Restricted.CCode.Resources;
   using NationalInstruments.SourceModel;
   using NationalInstruments.TextCode.Design;
   using NationalInstruments.TextCode.SourceModel;

   /// <summary>
   /// Breakpoint view model class
   /// </summary>
   public class CBreakpointViewModel : TextCodeBreakpointViewModel
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="CBreakpointViewModel" /> class.
      /// </summary>
      /// <param name="breakpoint">The breakpoint.</param>
      public CBreakpointViewModel(TextCodeBreakpoint breakpoint) : base(breakpoint)
      {
      }

      /// <summary>
      /// Defines properties which must be accessible publicly for the language loader,
      /// including the group against which the breakpoint will be associated and the
      /// display name of the breakpoint.
      /// </summary>
      public override string Name
      {
         get { return CNodeStrings.CNodeDisplayName; }
      }

      /// <summary>
      /// Handle model changes.
      /// </summary>
      public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
      {
         base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
         if (propertyName == "Location")
         {
            // Content and line are captured now, and the merge runs later at Background priority,
            // after the current change has been processed.
            var breakpointModel = (CBreakpoint)modelElement;
            var dispatcher = breakpointModel.Host.Dispatcher.Dispatcher;
            var content = breakpointModel.Content;
            var line = ((CBreakpoint)modelElement).Line;
            dispatcher.InvokeAsync(() => MergeBreakpoints(content, line), DispatcherPriority.Background);
         }
      }

      /// <summary>
      /// Merge breakpoints if there are any that exists on the same line
      /// </summary>
      /// <param name="content">The content.</param>
      /// <param name="line">The line.</param>
      private void MergeBreakpoints(Content content, int line)
      {
         // Includes this breakpoint itself, along with any other CBreakpoint on the same line of
         // the content.
         List<CBreakpoint> brekpointsInSameLocation = content.GetBreakpoints<CBreakpoint>()
             .Where(bp => bp.Line == line).ToList();

         // With zero or one breakpoint on the line, nothing is merged.
         if (brekpointsInSameLocation.Count() > 1)
         {
            // Pick the enabled breakpoint and other duplicated can be removed
            CBreakpoint enabledBreakpoint = brekpointsInSameLocation.FirstOrDefault(bp => bp.Enabled) ?? brekpointsInSameLocation.First();
            // The first enabled breakpoint, or else the first one found, is kept and taken out of
            // the list, so only the others are deleted.
            brekpointsInSameLocation.Remove(enabledBreakpoint);

            foreach (CBreakpoint breakpoint in brekpointsInSameLocation)
            {
               // May be get collection was modified if the delete is not done in a seperate transaction
               breakpoint.TransactionManager.Transact("Delete Breakpoint", TransactionPurpose.Other, () => breakpoint.Delete());
            }
         }
      }
   }
}
