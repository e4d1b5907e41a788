/*
 * Converts the classic create-user-event primitive into a CreateUserEvent node whose event name is
 * taken from the name of the primitive's first input terminal.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.VI.SourceModel;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    [Export(typeof(IBasicObjectConversionTransformer)), PartCreationPolicy(CreationPolicy.Shared)]
    internal class CreateUserEventTransformer : SingleTypeConversionTransformer<Primitive>
    {
        protected override bool ShouldTransformOfT(Primitive obj) =>
             obj.PrimitiveId == PrimitiveId.CreateUserEvent;

        protected override System.Threading.Tasks.Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            var createUserEvent = (CreateUserEvent)ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);
            // ElementAt(0) throws if the primitive has no input terminals. The name is copied
            // before AddNode, so the node is added already named.
            createUserEvent.EventName = obj.InputTerminals.ElementAt(0).TerminalName;
            ClassicConversionHelpers.AddNode(context, obj, createUserEvent);
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }
    }
}
