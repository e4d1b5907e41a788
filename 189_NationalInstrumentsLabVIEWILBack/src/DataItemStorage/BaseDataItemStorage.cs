namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.DataItemStorage
{
   using System;
   using System.Diagnostics.CodeAnalysis;
   using System.Reflection;
   using System.Reflection.Emit;
   using NationalInstruments.SourceModel.DataTypes;

   /// <summary>
   /// Defines common behavior of a data item storage.
   /// </summary>
   [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
   internal abstract class BaseDataItemStorage : IDataItemStorage
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="BaseDataItemStorage" /> class.
      /// </summary>
      /// <param name="dataItemType">Type of the data item.</param>
      public BaseDataItemStorage(Type dataItemType)
      {
         // This is the CLR type of the value the item holds; subclasses derive FieldType from it
         // in their constructors.
         DataItemType = dataItemType;
      }

      #region properties

      /// <summary>
      /// Gets type of the data item.
      /// </summary>
      protected Type DataItemType { get; private set; }

      #endregion

      #region methods

      /// <summary>
      /// Generate the read method for reading this variable.
      /// </summary>
      /// <param name="generator">The generator to use.</param>
      public abstract void GenerateReadMethod(ILGeneratorWrapper generator);

      /// <summary>
      /// Generate the write method for writing to this variable.
      /// </summary>
      /// <param name="generator">The generator to use.</param>
      public abstract void GenerateWriteMethod(ILGeneratorWrapper generator);

      /// <summary>
      /// Generates the specific constructor declaration.
      /// </summary>
      /// <param name="generator">The generator to use.</param>
      /// <param name="local">the local for the declaration.</param>
      /// <param name="defaultValue">Default value.</param>
      public abstract void GenerateSpecificConstructor(ILGeneratorWrapper generator, LocalBuilder local, object defaultValue);

      /// <summary>
      /// Generates initialization of the data itme.
      /// </summary>
      /// <param name="generator">The generator to use.</param>
      /// <param name="bindableDataLocal">The local for the declaration.</param>
      /// <param name="defaultValue">Default value.</param>
      protected void GenerateDefaultValueInitialization(ILGeneratorWrapper generator, LocalBuilder bindableDataLocal, object defaultValue)
      {
         // Nothing is emitted for a null default or one equal to the CLR default of DataItemType,
         // because a freshly built storage object already holds that value.
         if (defaultValue != null && !ILGeneratorWrapper.IsCLRDefaultData<object>(defaultValue, DataItemType))
         {
            // Emits, in order, the storage object, the constant, then a call to the PropertyValue
            // setter, which consumes both. FieldType must be set before this runs.
            generator.LoadLocal(bindableDataLocal, false);
            generator.LoadConstantOnTheStack(defaultValue, BuiltinDataType.FromType(DataItemType));
            generator.EmitCall(FieldType.GetProperty("PropertyValue").GetSetMethod());
         }
      }

      #endregion

      #region IDataItemStorage Members

      /// <summary>
      /// Gets type of the field.
      /// </summary>
      public Type FieldType { get; protected set; }

      /// <summary>
      /// Gets type of the property.
      /// </summary>
      public Type PropertyType
      {
         get
         {
            return DataItemType;
         }
      }

      #endregion
   }
}
