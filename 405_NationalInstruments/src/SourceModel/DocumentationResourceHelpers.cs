using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Helper methods for resources located by configurable nodes.
	/// </summary>
	public static class DocumentationResourceHelpers
	{
		#region Methods

		///<summary>Gets the base name of the resource for <paramref name="owner"/></summary>
		///<param name="owner">Element owner</param>
		///<returns>base name of the resource for the <cref>owner</cref></returns>
		///<remarks>For instance, given an instance of Case that represents a compound MathFunction, the result should be "IfThen".
		/// This provides a way to fetch the name and description for a particular element. Resources can be attached to each
		/// route if there's a need to provide additional context</remarks>
		public static string GetResourceBaseName(Element owner)
		{
			return GetResourceBaseName(owner.GetType());
		}

		public static string GetResourceBaseName(Type ownerType)
		{
			string fullName = ownerType.FullName;
			// The short name is whatever follows the last dot, for example "Case" for
			// "NationalInstruments.SourceModel.Case"; a name with no dot is kept whole.
			return fullName.Remove(0, fullName.LastIndexOf('.') + 1);
		}

		public static string GetPropertyResourceBaseName(Type ownerType, PropertySymbol propertySymbol)
		{
			string fullName = ownerType.FullName;
			string shortName = fullName.Remove(0, fullName.LastIndexOf('.') + 1);
			// For example, type Case with property Value gives "Property_Case_Value".
			return string.Format(
				CultureInfo.InvariantCulture, "Property_{0}_{1}", shortName, propertySymbol.Name);
		}

		/// <summary>
		/// Get the type name for the data type.
		/// </summary>
		/// <param name="owner">If this is non-null, the name will be localized, and specialized for different types.</param>
		/// <param name="type">The type whose name to return</param>
		/// <returns>The name for the data type</returns>
		public static string GetTypeName(Element owner, ValriTor type)
		{
			string name = type.GetName();
			// Without an owner or host no resource manager can be reached, so the name is returned
			// unlocalized.
			if (owner == null || owner.Host == null) { return name; }
			
			IResourceManager resourceManager = owner.Host.GetSharedExportedValue<IResourceManager>();
			// The null assembly lets the resource manager choose where to look for the type name.
			string valueTypeName = resourceManager.LoadString(null, name + "_Name");
			if (!string.IsNullOrEmpty(valueTypeName)) { return valueTypeName; }
			// These generic names are fixed English strings and are used only when no localized
			// name resource exists.
			if (type.IsError()) { return "Error"; }
			if (type.IsAnalogWaveform()) { return "Waveform"; }
			if (type.IsArray()) { return "Array"; }
			if (type.IsReferenceType()) { return "Reference"; }
			return name;
		}
		
		///<summary>Gets the localized default value text for the terminal being specified.<summary>
		///<param name="terminal">Gets the default value text for this terminal.<param>
		///<returns>The localized default value text for the terminal</returns>
		///<remarks>This overriden string is used in the description and value entry text box for specifying default constant values for
		/// optional terminals on Structures.  This string MUST be localized.</remarks>
		public static string GetDefaultValueTextForTerminal(Terminal terminal)
		{
			// Appends "_DefaultValueText" because that is what the resource editor sets for you.
			return GetResources(terminal.Owner, terminal.Owner.XmlElementName.LocalName + "_" + terminal.TerminalIdentifier + "_DefaultValueText").Name;
		}

		///<summary>Gets the localized default value for the terminal being specified.<summary>
		///<param name="terminal">Gets the default value for this terminal.<param>
		///<returns>The localized default value for the terminal</returns>
		///<remarks>This overriden string is used in the description and value entry text box for specifying default constant values for
		/// optional tunnels.  It simply returns the default value; numeric types give en-US values, enum types give the enum member constant name, etc.</remarks>
		public static string GetDefaultValueForTerminal(Terminal terminal)
		{
			// Appends "_DefaultValue" because that is what the resource editor sets for you.
			return GetResources(terminal.Owner, terminal.Owner.XmlElementName.LocalName + "_" + terminal.TerminalIdentifier + "_DefaultValue").Name;
		}
		
		///<summary>Gets the localized default value text for an error terminal.<summary>
		///<param name="terminal">Gets the default error value for this Node.<param>
		///<returns>The localized error value for the terminal</returns>
		///<remarks>This overriden string is used in the description and value entry text box for specifying default constant values for
		/// optional tunnels.  It simply returns the default ErrorValue; "No error," for now; when we support multiple errors, the name
		/// of the selected error will be returned.  This string MUST be localized.</remarks>
		public static string GetDefaultValueTextForErrorTerminal(Wireable terminal)
		{
			// Every error terminal uses one shared resource key, whatever its owner type is.
			return GetResources(terminal.Owner, "GlobalNoError_errorIn_DefaultValueText").Name;
		}

		/// <summary>
		/// Checks the StaticDocumentation for an InstanceName, and returning the Name if no such resource exists.  This should ONLY BE USED
		/// on terminals, be their wires, nodes, or borders
		/// </summary>
		/// <returns>Returns the InstanceName formatted terminal.  Returns name if no InstanceName exists.</returns>
		public static string GetInstanceOrTypeNameForTerminal(Terminal terminal)
		{
			// StaticDocumentation returns Name as its InstanceName, so the fallback below matters
			// only for other documentation types.
			string instanceTypeName = terminal.Documentation.InstanceName;
			if (string.IsNullOrEmpty(instanceTypeName))
			{
				instanceTypeName = terminal.Documentation.Name;
			}
			return instanceTypeName;
		}

		#endregion
		
		#region Structs
		
		// Used pretty much just to return 2 different values from the same method.
		internal struct DocumentationStrings
		{
			public string Name;
			public string Description;

			public DocumentationStrings(string name, string description)
			{
				Name = name;
				Description = description;
			}
		}
		#endregion
		
		#region Private Methods
		
		//Returns a DocumentationStrings struct for the given Element
		internal static DocumentationStrings GetResources(Element owner, string resourceBaseName)
		{
			// The owner's runtime type picks which assembly is searched for the resources.
			return GetResources(owner.Host, owner.GetType(), resourceBaseName);
		}

		internal static DocumentationStrings GetResources(ICompositionHost host, Type elementType, string resourceBaseName)
		{
			IResourceManager resourceManager = host.GetSharedExportedValue<IResourceManager>();
			var assembly = elementType.Assembly;
			// Each value is null or empty when its key is missing; callers decide how to fill the
			// gap.
			return new DocumentationStrings(
				resourceManager.LoadString(assembly, resourceBaseName + "_Name"),
				resourceManager.LoadString(assembly, resourceBaseName + "_Description"));
		}
		#endregion
	}
}
