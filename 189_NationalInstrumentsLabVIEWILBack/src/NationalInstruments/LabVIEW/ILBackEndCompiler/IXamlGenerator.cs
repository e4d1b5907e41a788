using System;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler
	{
	/// <summary>
	/// Interface for a XAML generator
	/// </summary>
	public interface IXamlGenerator
		{
		/// <summary>
		/// Returns XAML text for a value of the given type.
		/// </summary>
		string Generate(object value, Type type);
		}
	}
