using System;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.DataItemStorage
	{
	/// <summary>
	/// Interface for declaring an IL type.
	/// </summary>
	public interface IDataItemStorage
			{
			/// <summary>
			/// This can be null after the type is declared if the storage doesn't use a Field.
			/// </summary>
			Type FieldType { get; }

			/// <summary>
			/// This can be null after the type is declared if the storage doesn't use a Property.
			/// </summary>
			Type PropertyType { get; }

			/// <summary>
			/// Generates the read method.
			/// </summary>
			/// <param name="generator">The generator.</param>
			void GenerateReadMethod(ILGeneratorWrapper generator);

		  	/// <summary>
		  	/// Generates the Write Method
		  	/// </summary>
		  	/// <param name="generator">The generator.</param>
			void GenerateWriteMethod(ILGeneratorWrapper generator);

			/// <summary>
			/// Generates whatever is necessary for the DataItem to be there.
			/// This is called in the middle of the DataContext constructor, on "this"
			/// Just store the value on the field and you're done.
			/// </summary>
			/// <param name="generator"></param>
			/// <param name="local">The local.</param>
			/// <param name="defaultValue">The default Value.</param>
			void GenerateSpecificConstructor(ILGeneratorWrapper generator, LocalBuilder local, object defaultValue);
		  	}
	}
