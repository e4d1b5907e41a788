using System.Diagnostics.CodeAnalysis;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
	{
	/// <summary>
	/// BorderNodeDirection enum
	/// </summary>
	public enum BorderNodeDirection
		{
		/// <summary>
		/// Input
		/// </summary>
		Input,
		/// <summary>
		/// Output
		/// </summary>
		Output
		}
	}
