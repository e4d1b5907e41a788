namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.DataItemStorage
{
   using System;
   using System.Collections.Generic;
   using System.Diagnostics.CodeAnalysis;
   using System.Reflection;
   using System.Reflection.Emit;
   using NationalInstruments.LabVIEW.ExecutionFramework;

   /// <summary>
   /// Data item storage for atomic data items.
   /// </summary>
   [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
   internal class AtomicDataItemStorage : BaseDataItemStorage
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="AtomicDataItemStorage" /> class.
      /// </summary>
      /// <param name="dataItemType">Type of the data item.</param>
      public AtomicDataItemStorage(Type dataItemType)
         : base(dataItemType)
      {
         // The field is generic over the item type itself, so a double item gives
         // AtomicBindableData<double>.
         FieldType = typeof(AtomicBindableData<>).MakeGenericType(dataItemType);
      }

      /// <summary>
      /// Generate the read method for reading this indicator.
      /// </summary>
      /// <param name="generator">The generator to use.</param>
      public override void GenerateReadMethod(ILGeneratorWrapper generator)
      {
         // Unlike the other storages, reads and writes go through the DiagramValue property
         // accessors rather than named methods.
         generator.EmitCall(FieldType.GetProperty("DiagramValue").GetGetMethod());
      }

      /// <summary>
      /// Generate the write method for writing this indicator.
      /// </summary>
      /// <param name="generator">The generator to use.</param>
      public override void GenerateWriteMethod(ILGeneratorWrapper generator)
      {
         generator.EmitCall(FieldType.GetProperty("DiagramValue").GetSetMethod());
      }

      /// <summary>
      /// Generates the code to create a new instance of the bindable data object.
      /// </summary>
      /// <param name="generator">The IL generator.</param>
      /// <param name="local">The local to assign.</param>
      /// <param name="defaultValue">The default value of the data item.</param>
      public override void GenerateSpecificConstructor(ILGeneratorWrapper generator, LocalBuilder local, object defaultValue)
      {
         // The comparer is pushed first because it becomes the single argument of the storage
         // constructor below. Primitives compare by value.
         if (DataItemType.IsPrimitive)
         {
            Type equalityComparerType = typeof(ComparableValueEqualityComparer<>).MakeGenericType(DataItemType);
            ConstructorInfo equalityComparerConstructorInfo = equalityComparerType.GetConstructor(new Type[0]);

            generator.Emit(OpCodes.Newobj, equalityComparerConstructorInfo);
         }
         else if (DataItemType == typeof(string))
         {
            // Strings use ordinal comparison, so text differing only in culture or case rules
            // counts as changed.
            PropertyInfo ordinalComparerProperty = typeof(StringComparer).GetProperty("Ordinal", typeof(StringComparer));
            generator.EmitCall(ordinalComparerProperty.GetGetMethod());
         }
         else
         {
            // All other types, structs included, fall back to a reference-equality comparer.
            Type equalityComparerType = typeof(ReferenceEqualityComparer<>).MakeGenericType(DataItemType);
            ConstructorInfo equalityComparerConstructorInfo = equalityComparerType.GetConstructor(new Type[0]);

            generator.Emit(OpCodes.Newobj, equalityComparerConstructorInfo);
         }

         // The constructor is looked up by IEqualityComparer<T>; each branch above must leave
         // exactly one object of a compatible type on the stack.
         ConstructorInfo storageConstructorInfo = FieldType.GetConstructor(new Type[] { typeof(IEqualityComparer<>).MakeGenericType(DataItemType) });

         generator.Emit(OpCodes.Newobj, storageConstructorInfo);

         generator.StoreLocal(local);

         GenerateDefaultValueInitialization(generator, local, defaultValue);
      }
   }
}
