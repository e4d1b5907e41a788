/*
 * Base for the shared library parameter data types. It holds a category fixed at construction and
 * a Constant flag exposed for persistence under the name "Const". Subclasses supply the core
 * ValriTor and may override the array minimum size, which defaults to an empty string.
 * MethodCallParameterType wraps the core type, Constant and that size into an attributed call
 * library type, and DiagramParameterType derives the terminal type from that result.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ExternalCode.SourceModel
{
    public abstract class SharedLibraryParameterDataType : ParameterDataType
    {
        public abstract bool IsValid { get; }

        public static readonly PropertySymbol ConstantPropertySymbol = ExposeStaticProperty<SharedLibraryParameterDataType>(
            "Const",
            obj => obj.Constant,
            (obj, value) => obj.Constant = (bool) value,
            PropertySerializers.BooleanSerializer,
            false);

        protected abstract ValriTor NativeMethodCallParameterTypeCore();

        public ParameterDataTypeCategory Category { get; private set; }

        public bool Constant { get; protected set; }

        public override ValriTor MethodCallParameterType()
        {
            return NativeMethodParameterType.CreateCallLibraryAttributedType(NativeMethodCallParameterTypeCore(),
                Constant,
                ArrayMinimumSize);
        }

        protected virtual string ArrayMinimumSize => string.Empty;

        protected SharedLibraryParameterDataType(ParameterDataTypeCategory category)
        {
            Category = category;
        }

        public override ValriTor DiagramParameterType()
        {
            return NativeMethodParameterType.GetTerminalTypeFromParameterType(MethodCallParameterType());
        }
    }
}
