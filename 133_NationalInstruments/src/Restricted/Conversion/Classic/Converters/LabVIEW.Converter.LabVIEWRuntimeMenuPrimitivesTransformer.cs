/*
 * Converts two classic runtime-menu primitives to next-generation nodes. The Get Menu Item Info
 * primitive becomes a GetMenuItemInfo node whose terminals are remapped in a different order, and
 * the shortcut input passes through a coerce node typed as a fixed three-field cluster. The
 * Current VI's Menu Bar primitive becomes a control reference to the front panel, wired into a
 * property node that reads ApplicationMenu. ShouldTransformOfT selects exactly these two primitive
 * IDs, and TransformOfTAsync branches on the same IDs.
 */
using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Exported once as a shared MEF part, so one instance serves every conversion and the class
    /// must hold no per-conversion state.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class RuntimeMenuPrimitivesTransformer : SingleTypeConversionTransformer<Primitive>
    {
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            return obj.PrimitiveId == PrimitiveId.CurrentVIsMenuBar || obj.PrimitiveId == PrimitiveId.GetMenuItemInfo;
        }

        protected override async Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            if (obj.PrimitiveId == PrimitiveId.GetMenuItemInfo)
            {
                var newNode = context
                    .VirtualInstrument
                    .CreateNode<GetMenuItemInfo>();
                
                ClassicConversionHelpers.AddNode(context, obj, newNode);
                
                // Classic terminal 6 is not mapped directly; a coerce node of the shortcut cluster
                // type goes between it and new terminal 9, placed at x 0 and at the top of the new
                // node.
                await ClassicConversionHelpers.CreateAndInsertCoerceToTypeNodeAsync(context, RuntimeMenuShortcutConversionHelper.ConversionTerminalType, obj.Terminals[6], newNode.Terminals.ElementAt(9), new Rectangle(new Point(0, (int)newNode.Top), new Size()), true);
                context.ErrorLog.LogMessage(ConversionMessageFactory.NodeInsertedToPreserveClusterNaming());
                
                // Classic-to-new terminal positions differ; for example classic 9 maps to new 0
                // and classic 4 to new 8, and together with the coerce above, each of the ten
                // classic terminals 0 to 9 is connected once.
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[9], newNode.Terminals.ElementAt(0));
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[3], newNode.Terminals.ElementAt(1));
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[8], newNode.Terminals.ElementAt(2));
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[0], newNode.Terminals.ElementAt(3));
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[7], newNode.Terminals.ElementAt(4));
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[5], newNode.Terminals.ElementAt(5));
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[2], newNode.Terminals.ElementAt(6));
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[1], newNode.Terminals.ElementAt(7));
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[4], newNode.Terminals.ElementAt(8));
            }
            else if (obj.PrimitiveId == PrimitiveId.CurrentVIsMenuBar)
            {
                // The menu-bar primitive has no single-node equivalent, so it becomes a static
                // reference to this VI's front panel that feeds a property node.
                var staticControlReference = ClassicConversionHelpers.CreateControlReferenceNode(context, context.VirtualInstrument.FrontPanel);

                var propertyNode = ClassicConversionHelpers.CreatePropertyNode(context, staticControlReference.OutputTerminal.DataType);
                // The property node's first property item is set to read ApplicationMenu.
                var propertyNodeInputTerminal = propertyNode.PropertyItemTerminalsInSemanticOrder.ElementAt(0);
                propertyNodeInputTerminal.Property = new PropertyItem("ApplicationMenu");
                propertyNodeInputTerminal.Action = NIFieldAccessPolicies.Read;
                
                ClassicConversionHelpers.AddNode(context, obj, staticControlReference);
                ClassicConversionHelpers.AddNode(context, obj, propertyNode);
                
                context.VirtualInstrument.WireTerminals(staticControlReference.OutputTerminal, new NationalInstruments.SourceModel.Terminal[] { propertyNode.InstanceInTerminal });
                // The classic primitive's first output is mapped to the first terminal in the
                // property node's first vertical chunk, which is the terminal the read property
                // produces.
                context.TerminalMapping.CreateTerminalMapping(obj.OutputTerminals.First(), propertyNode.GetTerminalsInVerticalChunk(0).First());
            }
        }

        /// <summary>
        /// Builds, and keeps for reuse, the cluster type used to coerce the menu shortcut input.
        /// </summary>
        private static class RuntimeMenuShortcutConversionHelper
        {
            /// <summary>
            /// Lazy builds the cluster type once, on first access, and every later use gets the
            /// same instance.
            /// </summary>
            private static readonly Lazy<ValriTor> _shortcutTypeForConversion = new Lazy<ValriTor>(BuildShortcutConversionType);
            /// <summary>
            /// Field order matters: index 0 and 1 are the Shift and Ctrl booleans and index 2 is
            /// the key string, matching the DefineField calls below.
            /// </summary>
            private static readonly string[] ConvertedFieldNames = { "include Shift key?", "include Ctrl key?", "shortcut key" };

            public static ValriTor ConversionTerminalType
            {
                get { return _shortcutTypeForConversion.Value; }
            }

            private static ValriTor BuildShortcutConversionType()
            {
                var cluster = SolvaNia.Factory.DefineCluster();
                cluster.DefineField(SolvaNia.Boolean, ConvertedFieldNames[0]);
                cluster.DefineField(SolvaNia.Boolean, ConvertedFieldNames[1]);
                cluster.DefineField(SolvaNia.String, ConvertedFieldNames[2]);
                return cluster.CreateType();
            }
        }
    }
}
