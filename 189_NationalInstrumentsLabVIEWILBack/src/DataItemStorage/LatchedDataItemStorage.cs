using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.ExecutionFramework;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.DataItemStorage
{
    /// <summary>
    /// Latched storage encapsulates the storage requirement for a latched boolean.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class LatchedDataItemStorage : BaseDataItemStorage
    {
        /// <summary>
        /// Latched storage only holds a bool, backed by LatchedBindableData.
        /// </summary>
        public LatchedDataItemStorage(Type dataItemType)
            : base(dataItemType)
        {
            LogicException.Assert(dataItemType == typeof(bool));
            this.FieldType = typeof(LatchedBindableData);
        }

        /// <summary>
        /// Reads go through DiagramRead on the latched object rather than through a plain property
        /// read.
        /// </summary>
        public override void GenerateReadMethod(ILGeneratorWrapper generator)
        {
            generator.EmitCall(FieldType.GetMethod("DiagramRead"));
        }

        public override void GenerateWriteMethod(ILGeneratorWrapper generator)
        {
            // A latched item can only be read from the diagram, so emitting any store to it fails
            // at compile time.
            throw new NotSupportedException("Writing to a latched boolean from the diagram is not supported");
        }

        public override void GenerateSpecificConstructor(ILGeneratorWrapper generator, LocalBuilder local, object defaultValue)
        {
            // Declare some constructor information.
            ConstructorInfo constructor = FieldType.GetConstructor(new Type[] { typeof(bool) });
            // A null default becomes false, so the bool constructor always receives a value.
            defaultValue = defaultValue ?? false;

            // Load the Default value.
            generator.LoadConstantOnTheStack(defaultValue);

            // Construct the "Property Value" and initialize it to the default value
            generator.Emit(OpCodes.Newobj, constructor);

            // Store the boolean in our local.
            generator.StoreLocal(local);
        }
    }
}
