using System.Collections.ObjectModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.TextCode.SourceModel
{
	/// <summary>
	/// Represents TextCode Node-behavior, regardless of whether this is a ModelElement implementation.
	/// </summary>
	public interface ITextCodeNode : ITextCodeLanguageProvider
	{
		/// <summary>
		/// Returns the available variables that can be consumed by the given node.
		/// </summary>
		/// <value>A list of its variables.</value>
		ObservableCollection<string> AvailableInputVariables { get; }

		/// <summary>
		/// Returns the available variables that can be consumed by the given node.
		/// </summary>
		/// <value>A list of its variables.</value>
		ObservableCollection<string> AvailableOutputVariables { get; }

		/// <summary>
		/// Adds a new variable with the specified name, direction, and dataType.
		/// </summary>
		/// <param name="name">The name of the new variable to add.</param>
		/// <param name="direction">The direction of the new variable to add.</param>
		/// <param name="dataType">The data type of the new variable to add.</param>
		/// <returns>The variable that was added.</returns>
		Variable AddVariable(string name, Direction direction, ValriTor dataType);

		/// <summary>
		/// Removes the specified variable (name and direction) from the node.
		/// </summary>
		/// <param name="name">The name of the variable to remove.</param>
		/// <param name="direction">The direction of the variable to remove.</param>
		void RemoveVariable(string name, Direction direction);

		/// <summary>
		/// Renames the given <paramref name="variable"/> to <paramref name="newName"/>
		/// </summary>
		/// <param name="variable">The variable to rename.</param>
		/// <param name="newName">The new name of the variable to rename.</param>
		void RenameVariable(Variable variable, string newName);
	}
}
