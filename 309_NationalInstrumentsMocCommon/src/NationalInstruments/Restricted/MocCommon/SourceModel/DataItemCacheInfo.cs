using NationalInstruments.Common;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using SourceFactoryMethodAttribute = NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute;
using System;
using System.Linq;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Restricted.MocCommon.SourceModel
{
	/// <summary>
	/// Represents function parameter information cached for use at runtime.
	/// </summary>
	/// <exclude/>
	public class DataItemCacheInfo : FunctionParameterCacheInfo, IDataItem, IDiagramParameter
	{
		/// <summary>
		/// XML element name for data item cache info.
		/// </summary>
		public const string ElementName = "DataItemCacheInfo";

		/// <summary>
		/// Gets the Xml element name, which is also a System.Xml.Linq.XName object.
		/// </summary>
		public override XName XmlElementName
		{
			// The namespace here must match the one in the SourceFactoryMethod attribute on
			// CreateDataItemCacheInfo, or parsed elements will not resolve to this factory.
			get { return XName.Get(ElementName, "http://www.ni.com/MocCommon");}
		}

		/// <summary>
		/// XmlParserFactoryMethod for the ParameterCacheInfo.
		/// </summary>
		[SourceFactoryMethod(ElementName, "http://www.ni.com/MocCommon")]
		public static DataItemCacheInfo CreateDataItemCacheInfo(IElementCreateInfo elementCreateInfo)
		{
			// The parameterless constructor runs first, so CallIndex starts at -1 before
			// Initialize reads the persisted properties.
			var obj = new DataItemCacheInfo();
			obj.Initialize(elementCreateInfo);
			return obj;
		}

		/// <summary>
		/// Gets and sets whether the parameter adapts to the type wired on the diagram.
		/// </summary>
		public bool AdaptToDiagramType { get; set; }

		/// <summary>The default value for the parameter</summary>
		public object DefaultValue { get; set; }

		/// <summary>
		/// If true, the parameter is latched whenever the value of the data item is
		/// changed inside the method.
		/// </summary>
		public bool IsLatched { get; set; }
		
		/// <summary>
		/// Gets and sets the unit annotation for the parameter.
		/// </summary>
		public string UnitAnnotation { get; set; } = string.Empty;

		/// <summary>
		/// Gets and sets the index of the call node linked to this parameter
		/// <para>Only valid if this parameter is set for function calls.</para>
		/// </summary>
		public int CallIndex { get; set; }

		/// <summary>
		/// Returns whether this DataItemCacheInfo was created For Call
		/// </summary>
		public bool ForCall
		{
			get
			{
				// Always true, which matches the constructor from DataItem asserting that only
				// ForCall data items are cached.
				return true;
			}
		}

		/// <summary>
		/// UI model display value corresponding to default value
		/// </summary>
		public string DefaultDisplayValue { get; set; }
	
		/// <summary>
		/// Constructs a new instance of the <see cref="DataItemCacheInfo"/> class.
		/// </summary>
		public DataItemCacheInfo()
		{
			// -1 marks a parameter not linked to a call node and equals the default of
			// CallIndexPropertySymbol, so an unset index round-trips unchanged.
			CallIndex = -1;
		}

		/// <summary>
		/// Constructs a new instance of the <see cref="DataItemCacheInfo"/> class.
		/// </summary>
		/// <param name="name">The value for the <see cref="FunctionParameterCacheInfo.Name"/> property.</param>
		/// <param name="sideIndex">The value for the <see cref="FunctionParameterCacheInfo.SideIndex"/> property.</param>
		/// <param name="callDirection">The value for the <see cref="FunctionParameterCacheInfo.CallDirection"/> property.</param>
		/// <param name="callUsage">The value for the <see cref="FunctionParameterCacheInfo.CallUsage"/> property.</param>
		/// <param name="dataType">The value for the <see cref="FunctionParameterCacheInfo.DataType"/> property.</param>
		/// <param name="callIndex">The value for the <see cref="CallIndex"/> property</param>
		/// <param name="hotspot">The value for the <see cref="FunctionParameterCacheInfo.Hotspot"/> property.</param>
		/// <param name="listViewHotspot">The value for the <see cref="FunctionParameterCacheInfo.ListViewHotspot"/> property.</param>
		public DataItemCacheInfo(
			string name,
			SideIndex sideIndex,
			ParameterCallDirection callDirection,
			ParameterCallUsage callUsage,
			ValriTor dataType,
			int callIndex,
			SMPoint hotspot,
			SMPoint listViewHotspot)
			: base(name, sideIndex, callDirection, callUsage, dataType)
		{
			CallIndex = callIndex;
			Hotspot = hotspot;
			ListViewHotspot = listViewHotspot;
		}

		/// <summary>
		/// Constructs a new instance of the <see cref="DataItemCacheInfo"/> class.
		/// </summary>
		/// <param name="dataItem">A reference to the <see cref="DataItem"/> instance used to contruct a new
		/// <see cref="DataItemCacheInfo"/> instance.</param>
		public DataItemCacheInfo(DataItem dataItem)
		{
			// This is only an assert: construction continues even when the data item is not
			// ForCall.
			Log.Assert(3937350813, dataItem.ForCall, "DataItems should only be cached when they are ForCall");

			LocalizedNameKey = dataItem.GetLocalizedAttributeResourceKey(DataItem.NamePropertySymbol);
			Name = dataItem.Name;
			CallUsage = dataItem.CallUsage;
			AdaptToDiagramType = dataItem.AdaptToDiagramType;

			DataType = dataItem.DataType;
			DefaultValue = dataItem.DefaultValue;
			IsLatched = dataItem.IsLatched;
			CallIndex = dataItem.CallIndex;

			CallDirection = dataItem.CallDirection;
			PreferredDirection = dataItem.PreferredDirection;

			// initialize the hotspot and sideIndex
			var cpt = dataItem.DataItemOwner.ConnectorPane.FindTerminalForParameter(dataItem);
			// SideIndex stays Invalid and Hotspot and ListViewHotspot keep their defaults when the
			// connector pane has no terminal for this data item.
			SideIndex = SideIndex.Invalid;
			if (cpt != null)
			{
				Hotspot = cpt.Hotspot;
				ListViewHotspot = cpt.ListViewHotspot;
				SideIndex = cpt.GetSideIndex();
			}

			// populate UI model default selection customization and metadata for displaying the tool tip.
			if (dataItem.IsIn)
			{
				// Get the selector controls bound to the data item; a display value is only taken when exactly one is bound.
				var selectorUiModels = dataItem.GetBindings()
					.Select(b => b.Bindable.Control)
					.OfType<ISelectorModel>();

				// With zero or several bound selectors the choice is ambiguous, so
				// DefaultDisplayValue stays null.
				if (selectorUiModels.HasExactly(1))
				{
					// Matching uses Equals on the selector value, so a null DefaultValue finds
					// nothing here and DefaultDisplayValue is set to null.
					var selectorInfo = selectorUiModels.First().SelectorInfos.FirstOrDefault(x => x.Value.Equals(DefaultValue));
					DefaultDisplayValue = selectorInfo != null ? selectorInfo.DisplayValue.ToString() : null;
				}
			}

			// populate unit annotation
			if (dataItem.IsIn && dataItem.DataType.IsNumeric())
			{
				// Only inputs with a numeric data type take a unit, and only when exactly one
				// numeric control is bound; otherwise UnitAnnotation stays the empty string.
				var numericUiModels = dataItem.GetBindings()
					.Select(b => b.Bindable.Control)
					.OfType<INumericModel>();
				if (numericUiModels.HasExactly(1))
				{
					UnitAnnotation = numericUiModels.First().UnitAnnotation;
				}
			}  
		}

		/// <summary>Call index property symbol</summary>
		public static readonly PropertySymbol CallIndexPropertySymbol = ExposeStaticProperty(
			"CallIndex",
			(DataItemCacheInfo obj) => obj.CallIndex,
			(DataItemCacheInfo obj, object value) => obj.CallIndex = (int)value,
			PropertySerializers.IntegerSerializer,
			-1);

		/// <summary>Is latched property symbol</summary>
		public static readonly PropertySymbol IsLatchedPropertySymbol = ExposeStaticProperty(
			"IsLatched",
			(DataItemCacheInfo obj) => obj.IsLatched,
			(DataItemCacheInfo obj, object value) => obj.IsLatched = (bool)value,
			PropertySerializers.BooleanSerializer,
			false);

		/// <summary>Unit annotation property symbol</summary>
		public static readonly PropertySymbol UnitAnnotationPropertySymbol = ExposeStaticProperty(
			"UnitAnnotation",
			(DataItemCacheInfo obj) => obj.UnitAnnotation,
			(DataItemCacheInfo obj, object value) => obj.UnitAnnotation = (string)value,
			PropertySerializers.StringSerializer,
			string.Empty);

		/// <summary>Default value property symbol</summary>
		public static readonly PropertySymbol DefaultValuePropertySymbol = ExposeStaticProperty(
			"DefaultValue",
			(DataItemCacheInfo obj) => obj.DefaultValue,
			(DataItemCacheInfo obj, object value) => { obj.DefaultValue = value; },
			PropertySerializers.CachedDataValueSerializer,
			null,
			PropertySymbolAttributes.FailOnSerializationError);

		/// <summary>Adapt to diagram type property symbol</summary>
		public static readonly PropertySymbol AdaptToDiagramTypePropertySymbol = ExposeStaticProperty(
			"AdaptToDiagramType",
			(DataItemCacheInfo obj) => obj.AdaptToDiagramType,
			(DataItemCacheInfo obj, object value) => obj.AdaptToDiagramType = (bool)value,
			PropertySerializers.BooleanSerializer,
			false);
	}
}
