namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.DataItemStorage
{
   using System;
   using System.Diagnostics.CodeAnalysis;
   using System.Reflection;
   using System.Reflection.Emit;
   using NationalInstruments.LabVIEW.ExecutionFramework;
   using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

   /// <summary>
   /// Data item storage for buffered data items.
   /// </summary>
   [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
   internal class BufferedDataItemStorage : IDataItemStorage
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="BufferedDataItemStorage" /> class.
      /// </summary>
      /// <param name="dataItemType">Type of the data item.</param>
      /// <param name="bufferSize">Buffer size.</param>
      public BufferedDataItemStorage(Type dataItemType, int bufferSize)
      {
         BufferSize = bufferSize;
         // Rank selects the buffer shape: 2 for a two-dimensional array, 1 for a one-dimensional
         // array, 0 for a scalar. Arrays of rank 3 or more fall to the scalar branch with the
         // array type as element.
         TerminalRank = dataItemType.IsArray ? dataItemType.GetArrayRank() : 0;
         if (TerminalRank == 2)
         {
            // A 2D item is buffered by element type, so a double[,] item gives
            // Buffered2DBindableData<double> exposed as I2DHistoryBuffer<double>.
            FieldType = typeof(Buffered2DBindableData<>).MakeGenericType(dataItemType.GetElementType());
            PropertyType = typeof(I2DHistoryBuffer<>).MakeGenericType(dataItemType.GetElementType());
         }
         else if (TerminalRank == 1)
         {
            // A 1D array shares the scalar buffer type over its element type; only the read and
            // write methods differ.
            FieldType = typeof(BufferedBindableData<>).MakeGenericType(dataItemType.GetElementType());
            PropertyType = typeof(IHistoryBuffer<>).MakeGenericType(dataItemType.GetElementType());
         }
         else
         {
            FieldType = typeof(BufferedBindableData<>).MakeGenericType(dataItemType);
            PropertyType = typeof(IHistoryBuffer<>).MakeGenericType(dataItemType);
         }
      }

      #region properties

      /// <summary>
      /// Gets or sets buffer size.
      /// </summary>
      private int BufferSize { get; set; }

      /// <summary>
      /// Gets or sets the rank of the terminal.
      /// </summary>
      private int TerminalRank { get; set; }

      #endregion

      #region IDataItemStorage Members

      /// <summary>
      /// Gets type of the field.
      /// </summary>
      public Type FieldType { get; private set; }

      /// <summary>
      /// Gets type of the property.
      /// </summary>
      public Type PropertyType { get; private set; }

      /// <summary>
      /// Generates the read method.
      /// </summary>
      /// <param name="generator">The generator to use.</param>
      public void GenerateReadMethod(ILGeneratorWrapper generator)
      {
         // The method name must match the branch chosen in the constructor, since each FieldType
         // exposes the rank-specific methods.
         if (TerminalRank == 2)
         {
            generator.EmitCall(FieldType.GetMethod("Diagram2DRead"));
         }
         else if (TerminalRank == 1)
         {
            generator.EmitCall(FieldType.GetMethod("DiagramArrayRead"));
         }
         else
         {
            generator.EmitCall(FieldType.GetMethod("DiagramRead"));
         }
      }

      /// <summary>
      /// Generates the write method.
      /// </summary>
      /// <param name="generator">The generator to use.</param>
      public void GenerateWriteMethod(ILGeneratorWrapper generator)
      {
         if (TerminalRank == 2)
         {
            generator.EmitCall(FieldType.GetMethod("Diagram2DWrite"));
         }
         else if (TerminalRank == 1)
         {
            generator.EmitCall(FieldType.GetMethod("DiagramArrayWrite"));
         }
         else
         {
            generator.EmitCall(FieldType.GetMethod("DiagramWrite"));
         }
      }

      /// <summary>
      /// Generates the specific constructor.
      /// </summary>
      /// <param name="generator">The generator to use.</param>
      /// <param name="local">The local to use.</param>
      /// <param name="defaultValue">Default value.</param>
      public void GenerateSpecificConstructor(ILGeneratorWrapper generator, LocalBuilder local, object defaultValue)
      {
         // Needs a constructor taking just the buffer size as int.
         ConstructorInfo storageConstructorInfo = FieldType.GetConstructor(new Type[] { typeof(int) });

         // The buffer size is baked into the emitted code as a constant at compile time.
         generator.Emit(OpCodes.Ldc_I4, BufferSize);

         generator.Emit(OpCodes.Newobj, storageConstructorInfo);

         // No default value is applied; the constructor argument is the only initialization.
         generator.StoreLocal(local);
      }
      #endregion
   }
}
