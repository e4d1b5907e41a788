/*
 * Base for the contexts of constants nested in a container constant. Each keeps a link to the
 * parent ConstantContainerContext, which subclasses read for the parent literal and type, and each
 * must implement how a literal is configured.
 */
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    public abstract class ConstantElementContext : IConstantContext
    {
        public ConstantContainerContext ParentConstantContainerContext { get; set; }

        public virtual ValriTor ConstantDataType { get; set; }

        public abstract Task ConfigureConstantAsync(BasicObjectConversionContext context,
                                                    Literal literal, DataDisplay dataDisplay);
    }
}
