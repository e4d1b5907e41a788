using System;
using System.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;

using PropertyNode = NationalInstruments.MocCommon.SourceModel.PropertyNode;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.NativeTarget.VI.SourceModel
{
	/// <summary>
	/// Static factory used to create Enum constants and information for Enums represented in ActiveX methods
	/// 
	/// The Factory may later be unified with EnumerationCollectionUtilities and EnumerationSourceModelFactory in the LabVIEW/Core library,
	/// which handle LabVIEW-typed enums. Currently, it is a static factory outside of EnvoyServices because user controls initialization
	/// occurs before Envoy services are created when collection user controls in VIs in Executables.
	/// 
	/// Example use:
	/// if (ActiveXEnumModelFactory.IsActiveXEnumTypeTerminal(terminal))
	/// {
	///  Literal enumLiteral = ActiveXEnumModelFactory.CreateLiteralForTerminal(terminal);
	///  remainder of implementation for enum literals...
	/// }
	/// </summary>
	internal static class ActiveXEnumModelFactory
	{
		#region Public Interface

		/// <summary>
		/// Checks if an I/O terminal represents in Type a Type that represents an Enum value
		/// </summary>
		/// <param name="terminal">The Literal IO terminal in a VI</param>
		/// <returns><c>true</c> if the Type of the terminal represents an Enum value</returns>
		public static bool IsActiveXEnumTypeTerminal(Terminal terminal)
		{
			// Returns Unset for owners that are neither ActiveX method calls nor property nodes,
			// so those terminals are never treated as enums.
			var terminalType = GetTerminalTypeToCheckForEnumAttribute(terminal);

			if (terminalType.IsUnset())
			{
				return false;
			}

			return terminalType.HasEnumTypeAttribute();
		}

		/// <summary>
		/// Creates a ring Literal holding the ActiveX enum values of the terminal
		/// </summary>
        /// <param name="terminal">The Literal IO terminal in a VI for which to create the enum literal</param>
		/// <returns>Literal instance</returns>
		public static Literal CreateLiteralForTerminal(Terminal terminal)
		{
			// A null type information (unsupported owner or terminal) makes the literal creation
			// return null.
			var activeXEnumTypeInformation = GetActiveXEnumTypeInformationForGivenTerminal(terminal);
			var literal = CreateRingLiteralContainingActiveXEnumInformation(activeXEnumTypeInformation);
			return literal;
		}

		/// <summary>
		/// Configure the given control model to contain the selector values for the Enum represented by the terminal.
		/// </summary>
		/// <param name="terminal">The Literal IO terminal in a VI for which to configure the enum values from.</param>
		/// <param name="controlmodel">The Control Model representing on a VI - typically a RingSelectorModel</param>
		public static void ConfigureRingControlForTerminal(Terminal terminal, RingSelectorModel controlmodel)
		{
			var activeXInfo = GetActiveXEnumTypeInformationForGivenTerminal(terminal);
			AddSelectorInfoToRingSelectorModel(controlmodel, activeXInfo);
		}
		#endregion

		#region Implementation

		/// <summary>
		/// Reads the owner under the model read lock. Method call owners are checked before
		/// property node owners.
		/// </summary>
		private static ValriTor GetTerminalTypeToCheckForEnumAttribute(Terminal terminal)
		{
			using (terminal.AcquireModelReadLock())
			{
				var activeXMethodCall = terminal.Owner as ActiveXMethodCall;
				if (activeXMethodCall != null)
				{
					return activeXMethodCall.GetParameterTypeForTerminal(terminal);
				}
				var propertyNode = terminal.Owner as PropertyNode;
				if (propertyNode != null)
				{
					return GetActiveXPropertyNodeTerminalType(propertyNode, terminal);
				}
			}
			return ValriTor.Unset;
		}

		private static ValriTor GetActiveXPropertyNodeTerminalType(PropertyNode propertyNode, Terminal terminal)
		{
			var propertyItem = terminal as PropertyItemTerminal;
			
			if (propertyItem == null)
			{
				return ValriTor.Unset;
			}

			// Only ActiveX refnum instance types are searched. Any other property node type yields
			// Unset.
			var BackingRefNumType = propertyNode.InstanceDataType;
            if (BackingRefNumType.IsActiveXReference())
            {
				// find the corresponding ValriTor of the ValriTor that contains the attribute value
				var backingPropertyTypes = BackingRefNumType.GetFields();
				// First() throws when no field name matches the first member of the property path,
				// so the property path must name a field of the refnum type.
				return backingPropertyTypes.First(x => x.GetName() == propertyItem.Property.Path.First().MemberName);
            }
			return ValriTor.Unset;
		}

		/// <summary>
		/// Returns null when the owner is neither an ActiveX method call nor a property node; the
		/// callers below treat null as nothing to add.
		/// </summary>
		private static ActiveXEnumTypeInformation GetActiveXEnumTypeInformationForGivenTerminal(Terminal terminal)
		{
			using (terminal.AcquireModelReadLock())
			{
				var activeXMethodCall = terminal.Owner as ActiveXMethodCall;
				if (activeXMethodCall != null)
				{
					return GetActiveXEnumTypeInformationForActivexMethodCallTerminal(activeXMethodCall, terminal);
				}
				var activeXProperty = terminal.Owner as PropertyNode;
				if (activeXProperty != null)
				{
					return GetActiveXEnumTypeInformationForActiveXPropertyNodeTerminal(activeXProperty, terminal);
				}
			}
			return null;
		}

		private static ActiveXEnumTypeInformation GetActiveXEnumTypeInformationForActivexMethodCallTerminal(ActiveXMethodCall activeXMethodCall, Terminal terminal)
		{
			// this is the method this terminal is a parameter of
			var callType = activeXMethodCall.CallTarget.Signature;
			// this is the type of the terminal for which we want to find the Enum information
			var terminalType = activeXMethodCall.GetParameterTypeForTerminal(terminal);
			return activeXMethodCall.Host.GetActiveXLibraryManager().GetEnumInformationForParameter(terminalType, callType);
		}

		private static ActiveXEnumTypeInformation GetActiveXEnumTypeInformationForActiveXPropertyNodeTerminal(PropertyNode propertyNode, Terminal terminal)
		{
			var propertyItem = terminal as PropertyItemTerminal;

			if (propertyItem == null)
			{
				return null;
			}

			// The instance type is not checked to be an ActiveX refnum here. First() throws when
			// no field name matches the first member of the property path.
			var nodeType = propertyNode.InstanceDataType;
			// find the corresponding ValriTor of the ValriTor whose name is equal to the member name contained in the propertyItem (path)
			var terminalType = nodeType.GetFields().First(x => x.GetName() == propertyItem.Property.Path.First().MemberName);

			var activeXLibraryManager = propertyNode.Host.GetActiveXLibraryManager();
			return activeXLibraryManager.GetEnumInformationForProperty(terminalType, nodeType);
		}

		/// <summary>
		/// Returns null for null information. Otherwise it returns a ring literal whose values are
		/// fixed to the enum members.
		/// </summary>
		private static Literal CreateRingLiteralContainingActiveXEnumInformation(ActiveXEnumTypeInformation activeXEnumTypeInformation)
		{
			if (activeXEnumTypeInformation == null)
			{
				return null;
			}
			var literal = Literal.Create(ElementCreateInfo.ForNew);
			var ringLiteralFacade = RingBehavior.Create(ElementCreateInfo.ForNew);
			// Undefined or non-sequential values are disallowed, so the ring can hold only the
			// listed enum members.
			ringLiteralFacade.AllowNonSequentialValues = false;
			ringLiteralFacade.AllowUndefinedValueEntry = false;
			// DisplayValues and Values are read by the same index, so both must hold at least
			// NumberOfEnumMembers items and be in matching order.
			for (int index = 0; index < activeXEnumTypeInformation.NumberOfEnumMembers; index++)
			{
				var info = RingConstantInfo.Create(ElementCreateInfo.ForNew);
				info.DisplayValue = activeXEnumTypeInformation.DisplayValues.ElementAt(index);
				info.Value = activeXEnumTypeInformation.Values.ElementAt(index);
				info.ValueType = activeXEnumTypeInformation.UnderlyingTypeOfEnum;
				ringLiteralFacade.AddSelectorInfo(info);
			}
			literal.AddLiteralFacade(ringLiteralFacade);
			return literal;
		}

		private static void AddSelectorInfoToRingSelectorModel(RingSelectorModel controlmodel, ActiveXEnumTypeInformation activeXEnumTypeInformation)
		{
			// A null information or a null model leaves the model untouched.
			if (activeXEnumTypeInformation == null || controlmodel == null)
			{
				return;
			}

			controlmodel.AllowNonSequentialValues = false;
			controlmodel.AllowUndefinedValueEntry = false;
			// Items are appended, so calling this twice adds each selector a second time.
			for (int index = 0; index < activeXEnumTypeInformation.NumberOfEnumMembers; index++)
			{
				var info = RingSelectorInfoModel.Create(ElementCreateInfo.ForNew);
				info.DisplayValue = activeXEnumTypeInformation.DisplayValues.ElementAt(index);
				info.Value = activeXEnumTypeInformation.Values.ElementAt(index);
				info.ValueType = activeXEnumTypeInformation.UnderlyingTypeOfEnum;
				controlmodel.AddSelectorInfo(info);
			}
		}
		#endregion
	}
}
