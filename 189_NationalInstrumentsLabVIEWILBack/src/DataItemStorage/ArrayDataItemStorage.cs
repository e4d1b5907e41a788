namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.DataItemStorage
{
   using System;
   using System.Diagnostics.CodeAnalysis;
   using System.Reflection;
   using System.Reflection.Emit;
   using NationalInstruments.LabVIEW.ExecutionFramework;

   /// <summary>
   /// Data item storage for array data items.
   /// </summary>
   [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
   internal class ArrayDataItemStorage : BaseDataItemStorage
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ArrayDataItemStorage" /> class.
      /// </summary>
      /// <param name="dataItemType">Type of the data item.</param>
      public ArrayDataItemStorage(Type dataItemType)
         : base(dataItemType)
      {
         // The field is generic over the element type, so an int[] item gives
         // ArrayBindableData<int>. A non-array type gives a null element type and MakeGenericType
         // throws.
         FieldType = typeof(ArrayBindableData<>).MakeGenericType(dataItemType.GetElementType());
      }

      /// <summary>
      /// Generate the read method for reading from the variable.
      /// </summary>
      /// <param name="generator">The generator to use.</param>
      public override void GenerateReadMethod(ILGeneratorWrapper generator)
      {
         // The storage object is expected to be on the evaluation stack already; the call leaves
         // the read value in its place.
         generator.EmitCall(FieldType.GetMethod("DiagramReadAlways"));
      }

      /// <summary>
      /// Generate the write method for writing to the variable.
      /// </summary>
      /// <param name="generator">The generator to use.</param>
      public override void GenerateWriteMethod(ILGeneratorWrapper generator)
      {
         generator.EmitCall(FieldType.GetMethod("DiagramWrite"));
      }

      /// <summary>
      /// Generates the code to create a new instance of the bindable data object.
      /// </summary>
      /// <param name="generator">The IL generator.</param>
      /// <param name="local">The local to assign.</param>
      /// <param name="defaultValue">The default value of the data item.</param>
      public override void GenerateSpecificConstructor(ILGeneratorWrapper generator, LocalBuilder local, object defaultValue)
      {
         // The parameterless constructor is used; the default value is applied afterwards through
         // the PropertyValue setter.
         ConstructorInfo constructorInfo = FieldType.GetConstructor(new Type[0]);

         generator.Emit(OpCodes.Newobj, constructorInfo);

         // The new object must be in the local before initialization, since that step loads it
         // back from the local.
         generator.StoreLocal(local);

         GenerateDefaultValueInitialization(generator, local, defaultValue);
      }
   }
}
