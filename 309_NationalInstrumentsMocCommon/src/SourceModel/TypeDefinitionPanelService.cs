using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
	/// <summary>
	/// Prividers information about the middle layer's panel support.
	/// </summary>
	public class TypeDefinitionPanelService : ITypeDefinitionPanelService
	{
		/// <summary>
		/// Set to true if the TD panel service supports localization strings inside type definition panels.
		/// It is safer to enable this but derived service can override to enable/disable based on the visible UI.
		/// </summary>
		public virtual bool SupportsTypeDefinitionLocalization
		{
			get { return true; }
		}


		/// <summary>
		/// Set to true if the TD panel service supports localization strings inside
		/// non libariy type definitions.
		/// </summary>
		public virtual bool SupportsUserTypeDefinitions
		{
			get { return true; }
		}

		/// <summary>
		/// Gets whether or not a control is connected to a type definition
		/// </summary>
		/// <param name="controlModel">The control to test.</param>
		/// <returns>True if the control is connected to a type definition</returns>
		public virtual bool IsConnectedToTypeDefinition(UIModel controlModel)
		{
			// Connected means a top-level type definition target is found for the control.
			return TypeDefinitionHelpers.GetTopLevelTypeDefinitionTarget(controlModel) != null;
		}
	}
}
