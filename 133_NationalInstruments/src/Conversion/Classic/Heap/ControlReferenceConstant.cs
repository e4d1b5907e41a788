/*
 * Converts a control reference constant from the heap into a diagram node during post-traversal. A
 * reference with no data display and a VI-class object manager ID becomes a ThisVIReference. A
 * display that reports unsupported conversion, or one under a front-panel controller that cannot
 * be converted, becomes a placeholder carrying a message. A convertible display under a
 * front-panel controller becomes a StaticControlReference tied to the converted control's visual,
 * and anything else goes through NotImplemented.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.ControlReferenceConstant)]
    [ClassicSource("//labview/branches/2013/dev/source/heapobjs/CtlRefConst.cpp#5", Symbol="CtlRefConst")]
    public class ControlReferenceConstant : Node
    {
        [HeapTagName(HeapTagName.DataDisplay)]
        [TagDataType(TagDataType.ScopedObjectOtherHeap)]
        public Grouper DataDisplay
        {
            get; set;
        }

        [HeapTagName(HeapTagName.ObjectManagerID)]
        [TagDataType(TagDataType.ObjectManagerId)]
        public BaseType ObjectManagerID
        {
            get;
            set;
        }

        internal override System.Threading.Tasks.Task DoPostTraversalAsync(Converters.BasicObjectConversionContext context)
        {
            // Null when the grouper is not a DataDisplay, which keeps such objects out of the
            // front-panel branch below.
            var dataDisplay = DataDisplay as DataDisplay;

            // Checked first because it applies only when there is no data display at all.
            if (IsThisVIReferenceNode())
            {
                var thisVIReference = context.VirtualInstrument.CreateNode<ThisVIReference>();
                ClassicConversionHelpers.AddNode(context, this, thisVIReference);
            }
            
            else if (DataDisplay != null && !DataDisplay.IsControlReferenceNodeConversionSupported)
            {
                ReplaceWithPlaceholderNode(context, ClassicNodeResources.ControlReferenceConstant,
                    ConversionMessageFactory.ControlReferenceForControlNotSupported(DataDisplay.Label?.Text.Value ?? String.Empty));
            }
            else if (dataDisplay != null && dataDisplay.Ancestors.OfType<FrontPanelController>().Any())
            {
                var conversionState = dataDisplay.GetDataDisplayConversionState(context);
                // On failure, the first non-null message from the control creation result is
                // reused; if the state or the result is missing, the null-conditional chain falls
                // back to a generic error message.
                if (!ClassicConversionHelpers.CanConvertControlReferenceNode(context, dataDisplay))
                {
                    var firstMessage = conversionState?.ControlCreationResult?.ConversionMessages
                        .FirstOrDefault(x => x != null);
                    ReplaceWithPlaceholderNode(context, ClassicNodeResources.ControlReferenceConstant,
                        firstMessage ?? ConversionMessageFactory.ErrorConvertingObject(ClassicNodeResources.ControlReferenceConstant));
                    return AsyncHelpers.CompletedTask;
                }

                // A changed control class is only logged; the reference is still created.
                if (!conversionState.HasEquivalentControlClass)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ControlReferenceClassChanged(
                        dataDisplay.ControlName));
                }

                var staticControlReference = context.VirtualInstrument.CreateNode<StaticControlReference>();
                // Points the new reference at the visual model produced when this control was
                // converted.
                staticControlReference.SourceVisual = conversionState.ControlCreationResult.VisualModel;

                ClassicConversionHelpers.AddNode(context, this, staticControlReference);

            }
            else
            {
                NotImplemented(context);
            }
            return AsyncHelpers.CompletedTask;
        }

        private bool IsThisVIReferenceNode()
        {
            // True only for a reference with no data display whose object manager ID is a LabVIEW
            // object refnum of VI class.
            return DataDisplay == null && (ObjectManagerID as LabVIEWObjectRefnumType)?.ClassID == LabVIEWClassID.VI;
        }
    }
}
