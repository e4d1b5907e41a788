namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.DataItemStorage
{
   using System;
   using System.Diagnostics.CodeAnalysis;
   using System.Reflection;
   using System.Reflection.Emit;
   using NationalInstruments.LabVIEW.ExecutionFramework;

   /// <summary>
   /// Data item storage for assignable data items.
   /// </summary>
   [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
   internal class AssignableDataItemStorage : BaseDataItemStorage
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="AssignableDataItemStorage" /> class.
      /// </summary>
      /// <param name="dataItemType">Type of the data item.</param>
      public AssignableDataItemStorage(Type dataItemType)
         : base(dataItemType)
      {
         // Unlike the array storage, the field is generic over the whole item type.
         FieldType = typeof(AssignableBindableData<>).MakeGenericType(dataItemType);
      }

      /// <summary>
      /// Generate the read method for reading this indicator.
      /// </summary>
      /// <param name="generator">The generator to use.</param>
      public override void GenerateReadMethod(ILGeneratorWrapper generator)
      {
         // Expects the storage object on the stack; the call replaces it with the read value.
         generator.EmitCall(FieldType.GetMethod("DiagramReadAlways"));
      }

      /// <summary>
      /// Generate the write method for writing this indicator.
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
         // Uses the parameterless constructor; any non-default initial value is set afterwards.
         ConstructorInfo storageConstructorInfo = FieldType.GetConstructor(new Type[0]);

         generator.Emit(OpCodes.Newobj, storageConstructorInfo);

         // Stored first because the default-value step reloads the object from this local.
         generator.StoreLocal(local);

         GenerateDefaultValueInitialization(generator, local, defaultValue);
      }
   }
}
