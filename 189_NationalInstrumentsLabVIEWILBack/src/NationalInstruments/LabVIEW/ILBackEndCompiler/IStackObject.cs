using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler
	{
	/// <summary>
	/// A Stack Object is something that can either be loaded onto, or,
	/// stored from the evaluation stack.
	/// </summary>
	public interface IStackObject
		{
		/// <summary>
		/// Loads the IStackObject onto the evaluation stack by-value.
		/// </summary>
		/// <param name="generator"></param>
		void LoadOnStack(ILGeneratorWrapper generator);

		/// <summary>
		/// Loads the IStackObject onto the evaluation stack by-reference.
		/// </summary>
		/// <param name="generator"></param>
		void LoadReferenceOnStack(ILGeneratorWrapper generator);

		/// <summary>
		/// Store the IStackObject from the evaluation stack
		/// </summary>
		/// <param name="generator"></param>
		void StoreFromStack(ILGeneratorWrapper generator);

		/// <summary>
		/// Returns the SourceModel's IDataType type that is located at the top of the stack for this object.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
		NationalInstruments.SourceModel.DataTypes.IDataType GetStackType();
		}
	}
