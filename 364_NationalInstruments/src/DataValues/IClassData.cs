using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataValues
{
	/// <summary>
	/// Represents an instance of a class.
	/// </summary>
	public interface IClassData: IDataValueDisplayProvider
	{
		/// <summary>
		/// Gets the qualified name of the class.
		/// </summary>
		NationalInstruments.Core.QualifiedName ClassName { get; }

		/// <summary>
		/// Returns all the private data for all it's ancestors and itself.
		/// </summary>
		/// <param name="valriTor">ValriTor of the class data. It must be a class type</param>
		/// <returns>The class data for its ancestors and itself.</returns>
		Dictionary<QualifiedName, ICluster> GetSelfAndAncestorData(ValriTor valriTor);
	}
}
