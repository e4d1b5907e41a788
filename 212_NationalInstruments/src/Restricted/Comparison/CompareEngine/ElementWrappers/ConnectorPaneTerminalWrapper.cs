using NationalInstruments.Comparison;
using NationalInstruments.Comparison.Matching;
using System.Collections.Generic;
using System.Linq;
using CommonModel = NationalInstruments.CommonModel;
using DataTypes = NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using CompareEngineResource = NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.SourceModel;
using SourceModelWrapper = NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using Verify = NationalInstruments.Verifier;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
	/// <summary>
	/// Wrapper for <see cref="ConnectorPaneTerminal"/>
	/// </summary>
	public class ConnectorPaneTerminalWrapper : SourceModelWrapper.ElementWrapper
	{
		/// <summary>
		/// Hotspot and parameter are kept out of the generic property comparison.
		/// CustomizeCompareResult compares them in its own terms instead: pane index name, call
		/// usage, call direction, name and data type.
		/// </summary>
		private readonly List<PropertySymbol> _ignoredProperties = new List<PropertySymbol>
		{
			ConnectorPaneTerminal.ParameterSymbol,
			ConnectorPaneTerminal.ListViewHotspotPropertySymbol,
			ConnectorPaneTerminal.HotspotPropertySymbol
		};

		#region Constructor

		/// <summary>
		/// ConnectorPaneTerminalWrapper constructor
		/// </summary>
		/// <param name="connectorPaneTerminal">The ConnectorPaneTerminal instance.</param>
		/// <param name="ownerWrapper">The owner wrapper.</param>
		public ConnectorPaneTerminalWrapper(ConnectorPaneTerminal connectorPaneTerminal, SourceModelWrapper.ContentWrapper ownerWrapper) : base(connectorPaneTerminal, ownerWrapper)
		{
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The ConnectorPaneTerminal Model Instance that the current wrapper wraps.
		/// </summary>
		public ConnectorPaneTerminal SpecificConnectorPaneTerminal
		{
			get
			{
				// Returns null rather than throwing when Element is not a ConnectorPaneTerminal.
				// In that case the property accesses in CustomizeCompareResult throw
				// NullReferenceException.
				return Element as ConnectorPaneTerminal;
			}
		}

		/// <summary>
		/// The element wrapper in base vi's boundary, which refers to the same terminal as this wrapper.
		/// </summary>
		public SourceModelWrapper.ElementWrapper RelatedElement { get; internal set; }

		/// <summary>
		/// Gets the dynamic properties of element that can be compared. They are the dynamic properties that are on the element itself.
		/// </summary>
		protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf => base.ComparableDynamicPropertiesFromSelf
					.Where(dynamicProperty => !_ignoredProperties.Contains(dynamicProperty.Key));

		#region ElementWrapper Overrides

		/// <inheritdoc/>
		public override NationalInstruments.SourceModel.Element HighlightElement => Element;

		#endregion ElementWrapper Overrides

		#endregion Properties

		#region Customize Compare Result Functions

		/// <summary>
		/// In addition to the base implementation, PropertyDiffDescriptions are created when connector pane terminal has:
		/// a) a new hotspot
		/// b) a changed call usage
		/// c) a changed call direction
		/// d) a new name
		/// e) a new data type
		/// </summary>
		/// <param name="target">The <see cref="SourceModelWrapper.ElementWrapper"/> representing the updated model, which may be a child of this <see cref="SourceModelWrapper.ElementWrapper"/></param>
		/// <param name="matchResult">The <see cref="IMatchResultSet"/>.</param>
		/// <param name="compareResult">The <see cref="CompareResultModified"/>, whose properties are described below.</param>
		protected override void CustomizeCompareResult(SourceModelWrapper.ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
		{
			// The differences added below are appended after whatever the base produced.
			base.CustomizeCompareResult(target, matchResult, compareResult);

			var targetConnectorPaneTerminalWrapper = target as ConnectorPaneTerminalWrapper;
			// Any other target type throws further down, but only after the base has already
			// customized compareResult.
			if (targetConnectorPaneTerminalWrapper != null)
			{
				// Both terminals must be owned directly by ConnectorPaneWrapper instances; any
				// other owner throws InvalidCastException here.
				var sourceConnectorPaneWrapper = (ConnectorPaneWrapper)Owner;
				var targetConnectorPaneWrapper = (ConnectorPaneWrapper)target.Owner;

				var sourceConnectorPane = sourceConnectorPaneWrapper.SpecificConnectorPane;
				// Each side builds its template from its own pane's terminals and bounds, so each
				// hotspot is named against the layout of its own version.
				var sourceConnectorPaneTemplate = sourceConnectorPaneWrapper.GetConnectorPaneTemplate(sourceConnectorPane.Terminals,
					sourceConnectorPaneWrapper.Bounds);

				var targetConnectorPane = targetConnectorPaneWrapper.SpecificConnectorPane;
				var targetConnectorPaneTemplate = targetConnectorPaneWrapper.GetConnectorPaneTemplate(targetConnectorPane.Terminals,
					targetConnectorPaneWrapper.Bounds);

				// Hotspots are compared by template index name, not by raw coordinates. A hotspot
				// that moves but keeps the same index name gives no difference.
				var sourceTerminalHotspot = sourceConnectorPaneTemplate.GetTerminalIndexName(SpecificConnectorPaneTerminal.Hotspot);
				var targetTerminalHotspot = targetConnectorPaneTemplate.GetTerminalIndexName(targetConnectorPaneTerminalWrapper.SpecificConnectorPaneTerminal.Hotspot);
				if (sourceTerminalHotspot != targetTerminalHotspot)
				{
					var propertyDiff = ConnectorPaneTerminalPositionPropertySymbol.CreateDifference(compareResult,
						sourceTerminalHotspot, targetTerminalHotspot, DifferenceTypes.FunctionalChanged);

					compareResult.Add(propertyDiff);
				}

				// Parameter is dereferenced without a null check on either side. Every parameter
				// difference below is classed as FunctionalChanged.
				if (SpecificConnectorPaneTerminal.Parameter.CallUsage != targetConnectorPaneTerminalWrapper.SpecificConnectorPaneTerminal.Parameter.CallUsage)
				{
					var propertyDiff = ConnectorPaneTerminalCallUsagePropertySymbol.CreateDifference(compareResult,
						SpecificConnectorPaneTerminal.Parameter.CallUsage,
						targetConnectorPaneTerminalWrapper.SpecificConnectorPaneTerminal.Parameter.CallUsage,
						DifferenceTypes.FunctionalChanged);

					compareResult.Add(propertyDiff);
				}

				if (SpecificConnectorPaneTerminal.Parameter.CallDirection != targetConnectorPaneTerminalWrapper.SpecificConnectorPaneTerminal.Parameter.CallDirection)
				{
					var propertyDiff = ConnectorPaneTerminalCallDirectionPropertySymbol.CreateDifference(compareResult,
						SpecificConnectorPaneTerminal.Parameter.CallDirection,
						targetConnectorPaneTerminalWrapper.SpecificConnectorPaneTerminal.Parameter.CallDirection,
						DifferenceTypes.FunctionalChanged);

					compareResult.Add(propertyDiff);
				}

				// String inequality is ordinal and case-sensitive, so renaming "a" to "A" is
				// reported as a change.
				if (SpecificConnectorPaneTerminal.Parameter.Name != targetConnectorPaneTerminalWrapper.SpecificConnectorPaneTerminal.Parameter.Name)
				{
					var propertyDiff = ConnectorPaneTerminalNamePropertySymbol.CreateDifference(compareResult,
						SpecificConnectorPaneTerminal.Parameter.Name,
						targetConnectorPaneTerminalWrapper.SpecificConnectorPaneTerminal.Parameter.Name,
						DifferenceTypes.FunctionalChanged);

					compareResult.Add(propertyDiff);
				}

				if (SpecificConnectorPaneTerminal.Parameter.DataType != targetConnectorPaneTerminalWrapper.SpecificConnectorPaneTerminal.Parameter.DataType)
				{
					var propertyDiff = ConnectorPaneTerminalDataTypePropertySymbol.CreateDifference(compareResult,
						SpecificConnectorPaneTerminal.Parameter.DataType,
						targetConnectorPaneTerminalWrapper.SpecificConnectorPaneTerminal.Parameter.DataType,
						DifferenceTypes.FunctionalChanged);

					compareResult.Add(propertyDiff);
				}
			}
			else
			{
				// Reached only after the base customization has already run on compareResult.
				throw new System.ArgumentException("Target is not of type ConnectorPaneTerminalWrapper");
			}
		}

		#endregion Customize Compare Result Functions

		#region Difference Names
		/// <summary>
		/// Static initializers run in textual order, so these name strings must stay above the
		/// symbol fields that use them. Otherwise the symbols would be built with null names. The
		/// displayed names come from the localized resources passed alongside.
		/// </summary>
		private static readonly string ConnectorPaneTerminalPositionProperty = LocalizationHelpers.NotLocalized("ConnectorPaneTerminal_Position");
		private static readonly string ConnectorPaneTerminalCallUsageProperty = LocalizationHelpers.NotLocalized("ConnectorPaneTerminal_CallUsage");
		private static readonly string ConnectorPaneTerminalCallDirectionProperty = LocalizationHelpers.NotLocalized("ConnectorPaneTerminal_CallDirection");
		private static readonly string ConnectorPaneTerminalNameProperty = LocalizationHelpers.NotLocalized("ConnectorPaneTerminal_Name");
		private static readonly string ConnectorPaneTerminalDataTypeProperty = LocalizationHelpers.NotLocalized("ConnectorPaneTerminal_DataType");
		#endregion

		#region Difference Properties
		/// <summary>
		/// The symbol used to indicate the change is a change in terminal position.
		/// </summary>
		public static readonly ArtificialPropertySymbol ConnectorPaneTerminalPositionPropertySymbol =
			new ArtificialPropertySymbol(ConnectorPaneTerminalPositionProperty,
				CompareEngineResource.LocalizedStrings.ConnectorPaneTerminal_Position,
				(owner, source, target, types) =>
				{
					// Position values are the index-name strings produced by GetTerminalIndexName.
					// Passing a raw hotspot instead would fail this check.
					Verify.VerifyArgumentIsOfType<string>(source, "Argument must of type correct type");
					Verify.VerifyArgumentIsOfType<string>(target, "Argument must of type correct type");

					// The lambda reads the field it initializes. That is valid because it runs
					// only when a difference is created, after static initialization has finished.
					return new ArtificialPropertyDifferenceDescription(owner, source, target,
						ConnectorPaneTerminalPositionPropertySymbol, types);
				});
		
		/// <summary>
		/// The symbol used to indicate the change is a change in terminal call usage.
		/// </summary>
		public static readonly ArtificialPropertySymbol ConnectorPaneTerminalCallUsagePropertySymbol =
			new ArtificialPropertySymbol(ConnectorPaneTerminalCallUsageProperty, CompareEngineResource.LocalizedStrings.ConnectorPaneTerminal_CallUsage,
				(owner, source, target, types) =>
				{
					// Source and target must be ParameterCallUsage values, as read from
					// Parameter.CallUsage above.
					Verify.VerifyArgumentIsOfType<NationalInstruments.Compiler.ParameterCallUsage>(source, "Argument must of type correct type");
					Verify.VerifyArgumentIsOfType<NationalInstruments.Compiler.ParameterCallUsage>(target, "Argument must of type correct type");
					return new ArtificialPropertyDifferenceDescription(owner, source, target,
						ConnectorPaneTerminalCallUsagePropertySymbol, types);
				});

		/// <summary>
		/// The symbol used to indicate the change is a change in terminal call direction.
		/// </summary>
		public static readonly ArtificialPropertySymbol ConnectorPaneTerminalCallDirectionPropertySymbol = new ArtificialPropertySymbol(ConnectorPaneTerminalCallDirectionProperty,
			CompareEngineResource.LocalizedStrings.ConnectorPaneTerminal_CallDirection,
				(owner, source, target, types) =>
				{
					// Source and target must be ParameterCallDirection values, as read from
					// Parameter.CallDirection above.
					Verify.VerifyArgumentIsOfType<ParameterCallDirection>(source, "Argument must of type correct type");
					Verify.VerifyArgumentIsOfType<ParameterCallDirection>(target, "Argument must of type correct type");
					return new ArtificialPropertyDifferenceDescription(owner, source, target,
						ConnectorPaneTerminalCallDirectionPropertySymbol, types);
				});

		/// <summary>
		/// The symbol used to indicate the change is a change in terminal data type.
		/// </summary>
		public static readonly ArtificialPropertySymbol ConnectorPaneTerminalDataTypePropertySymbol =
			new ArtificialPropertySymbol(ConnectorPaneTerminalDataTypeProperty, CompareEngineResource.LocalizedStrings.ConnectorPaneTerminal_DataType,
				(owner, source, target, types) =>
				{
					// Source and target must be ValriTor instances, as read from Parameter.DataType
					// above.
					Verify.VerifyArgumentIsOfType<NationalInstruments.DataTypes.ValriTor>(source, "Argument must of type correct type");
					Verify.VerifyArgumentIsOfType<NationalInstruments.DataTypes.ValriTor>(target, "Argument must of type correct type");
					return new ArtificialPropertyDifferenceDescription(owner, source, target,
						ConnectorPaneTerminalDataTypePropertySymbol, types);
				});

		/// <summary>
		/// The symbol used to indicate the change is a change in terminal name.
		/// </summary>
		public static readonly ArtificialPropertySymbol ConnectorPaneTerminalNamePropertySymbol =
			new ArtificialPropertySymbol(ConnectorPaneTerminalNameProperty, CompareEngineResource.LocalizedStrings.ConnectorPaneTerminal_Name,
				(owner, source, target, types) =>
				{
					// Source and target must be strings, as read from Parameter.Name above.
					Verify.VerifyArgumentIsOfType<string>(source, "Argument must of type correct type");
					Verify.VerifyArgumentIsOfType<string>(target, "Argument must of type correct type");

					return new ArtificialPropertyDifferenceDescription(owner, source, target,
						ConnectorPaneTerminalNamePropertySymbol, types);
				});
		#endregion Difference Properties
	}
}
