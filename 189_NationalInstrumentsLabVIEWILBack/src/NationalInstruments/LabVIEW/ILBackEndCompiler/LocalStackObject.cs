namespace NationalInstruments.LabVIEW.ILBackEndCompiler
{
   using System;
   using System.Diagnostics.CodeAnalysis;
   using System.Reflection.Emit;
   using NationalInstruments.SourceModel.DataTypes;

   /// <summary>
   /// Class representing a local object on the stack.
   /// </summary>
   [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
   internal class LocalStackObject : IStackObject
   {
      #region Data members

      /// <summary>
      /// Local builder for the local.
      /// </summary>
      private LocalBuilder _localBuilder;

      /// <summary>
      /// Generator used to generate this local.
      /// </summary>
      private ILGeneratorWrapper _ilgenerator;

      /// <summary>
      /// Type for the underlying local.
      /// </summary>
      private IDataType _type;

      #endregion

      /// <summary>
      /// Initializes a new instance of the <see cref="LocalStackObject" /> class.
      /// </summary>
      /// <param name="type">The type for the resulting local.</param>
      /// <param name="generator">The generator that has this new local.</param>
      [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "generator", Justification = "TODO")]
      public LocalStackObject(Type type, ILGeneratorWrapper generator)
         : this(BuiltinDataType.FromType(type))
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="LocalStackObject" /> class.
      /// </summary>
      /// <param name="type">The type for the resulting local.</param>
      public LocalStackObject(IDataType type)
      {
         // The generator argument of the other constructor is ignored; the local is bound to a
         // generator only on first use, in CreateLocal.
         _type = type;
      }

      #region Methods

      /// <summary>
      /// Loads this stack object onto the stack.
      /// </summary>
      /// <param name="generator">The IL generator.</param>
      public void LoadOnStack(ILGeneratorWrapper generator)
      {
         // The local is declared lazily, so an object that is never loaded or stored adds no local
         // to the method.
         CreateLocal(generator);
         generator.LoadLocal(_localBuilder, false);
      }

      /// <summary>
      /// Loads a reference to this stack object onto the stack.
      /// </summary>
      /// <param name="generator">The IL generator.</param>
      public void LoadReferenceOnStack(ILGeneratorWrapper generator)
      {
         CreateLocal(generator);
         generator.LoadLocal(_localBuilder, true);
      }

      /// <summary>
      /// Stores the value of the local on the stack to this stack object.
      /// </summary>
      /// <param name="generator">The IL generator.</param>
      public void StoreFromStack(ILGeneratorWrapper generator)
      {
         CreateLocal(generator);
         generator.StoreLocal(_localBuilder);
      }

      /// <summary>
      /// Returns the type of this stack object.
      /// </summary>
      /// <returns>The type of this stack object.</returns>
      public IDataType GetStackType()
      {
         return _type;
      }

      /// <summary>
      /// Creates the local.
      /// </summary>
      /// <param name="generator">The generator that will generate the local.</param>
      private void CreateLocal(ILGeneratorWrapper generator)
      {
         // The first generator to touch this object owns the local; a LocalBuilder belongs to one
         // method body and cannot be reused in another.
         if (_localBuilder == null)
         {
            _localBuilder = generator.DeclareLocal(_type.CompiledType);
            _ilgenerator = generator;
         }

         // Any later call with a different generator fails here, since the local would not exist
         // in that method.
         Verifier.Verify(generator, generator == _ilgenerator, ExceptionGenerator.Argument, "generator");
      }
      #endregion
   }
}
