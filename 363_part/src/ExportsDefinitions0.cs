/*
 * Builds the export descriptions for one composable part. Each method returns a new one-element
 * array of ExportDefinition. It makes that element by passing the part, together with a nested set
 * of named values, to CachingStub0.CreateExportDefinition. The methods fall into four groups:
 * proxy-factory exports keyed by a ControlProxyKind string, TypeConverter exports keyed by
 * ConvertedType and ConvertedTypeTag, one feature-toggle provider export, and two service exports
 * marked Shared. No fields are shared and no method calls another, so the methods can be called in
 * any order and any number of times.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Every method here has the same signature. Each takes a ComposablePartDefinition and passes it
/// unchanged as the first argument of CreateExportDefinition, with no null check in this file.
/// Contract names and type names are plain string literals rather than typeof expressions, so
/// renaming a control or converter type does not update them. The kind strings must be edited by
/// hand to stay in step. In every method the ExportTypeIdentity string equals the ContractName
/// string.
/// </summary>
internal static class ExportsDefinitions0 {
	/// <summary>
	/// Exports a proxy factory whose ControlProxyKind is the BooleanButton type name followed by
	/// ":BooleanControlBaseProxy". The text after the colon keeps this kind string distinct from
	/// the one jw exports for the same BooleanButton type.
	/// </summary>
	internal static IEnumerable<ExportDefinition> gp(ComposablePartDefinition part) {
		// The outer d call lists three names, ContractName, Metadata and Accessors, each followed
		// by its value. The inner c call lists the two metadata entries. The resulting definition
		// becomes the only element of a freshly allocated array, and nothing here keeps that
		// array.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.BooleanButton:BooleanControlBaseProxy", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554440)) };
	}

	/// <summary>
	/// Proxy-factory export for LVSelector with Accessors 33554445. ContractName and
	/// ExportTypeIdentity are the same as in gp, so the ControlProxyKind string is the only
	/// metadata that tells the two exports apart.
	/// </summary>
	internal static IEnumerable<ExportDefinition> gq(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.LVSelector", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554445)) };
	}

	/// <summary>
	/// Proxy-factory export for ValueClassControl with Accessors 33554463. Accessors values rise
	/// strictly down the file, from 33554440 in gp to 33554805 in nt, and no two methods share a
	/// value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> gr(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.ValueClassControl", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554463)) };
	}

	/// <summary>
	/// Proxy-factory export for LVCheckBox. Its Accessors value, 33554465, sits two above gr's
	/// 33554463. The proxy-factory values are not contiguous, unlike the TypeConverter run further
	/// down.
	/// </summary>
	internal static IEnumerable<ExportDefinition> gs(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.LVCheckBox", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554465)) };
	}

	/// <summary>
	/// Proxy-factory export whose kind is exactly "NationalInstruments.Controls.Graph" with no
	/// suffix. ka exports "NationalInstruments.Controls.Graph:ChartProxy" for the same type, so an
	/// exact string comparison keeps the two kinds separate.
	/// </summary>
	internal static IEnumerable<ExportDefinition> gt(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.Graph", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554473)) };
	}

	/// <summary>
	/// Exports under the IEventSourceProvider contract with no ControlProxyKind entry. Its metadata
	/// holds only the type identity and a CreationPolicy entry. That entry's value is the
	/// CreationPolicy enum itself, not a string.
	/// </summary>
	internal static IEnumerable<ExportDefinition> gu(ComposablePartDefinition part) {
		// MEF compares the export's CreationPolicy metadata with an import's required creation
		// policy. Because this export records Shared, an import that demands a NonShared instance
		// will not be satisfied by it. An import that accepts Any or Shared can be.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IEventSourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Core.IEventSourceProvider", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554484)) };
	}

	/// <summary>
	/// Proxy-factory export for HtmlContainer with Accessors 33554487. This starts a short run, gv
	/// through gx, whose values 33554487, 33554488 and 33554489 are consecutive.
	/// </summary>
	internal static IEnumerable<ExportDefinition> gv(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.HtmlContainer", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554487)) };
	}

	/// <summary>
	/// Proxy-factory export for PictureDisplay. Its Accessors value is 33554488, one above gv's.
	/// </summary>
	internal static IEnumerable<ExportDefinition> gw(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.PictureDisplay", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554488)) };
	}

	/// <summary>
	/// Proxy-factory export for OpaqueRefnum, closing the consecutive run at 33554489. The next
	/// value, in gy, jumps to 33554492.
	/// </summary>
	internal static IEnumerable<ExportDefinition> gx(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.OpaqueRefnum", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554489)) };
	}

	/// <summary>
	/// Proxy-factory export for LVPasswordBox with Accessors 33554492. The metadata shape is the
	/// same two-pair c call used by every other proxy factory.
	/// </summary>
	internal static IEnumerable<ExportDefinition> gy(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.LVPasswordBox", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554492)) };
	}

	/// <summary>
	/// Proxy-factory export for SubPanel with Accessors 33554495.
	/// </summary>
	internal static IEnumerable<ExportDefinition> gz(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.SubPanel", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554495)) };
	}

	/// <summary>
	/// Proxy-factory export for TreeControl with Accessors 33554516. It is the last proxy factory
	/// before the TypeConverter exports begin at hb with 33554522.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ha(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.TreeControl", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554516)) };
	}

	/// <summary>
	/// First TypeConverter export. Its metadata names the converted type in full,
	/// "NationalInstruments.Controls.ArcSweep", and gives ConvertedTypeTag as the short name
	/// "ArcSweep". Keep the two consistent when either changes.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hb(ComposablePartDefinition part) {
		// The metadata here goes through d with three name-value pairs instead of c with two. The
		// extra pair is ConvertedTypeTag, which sits beside ConvertedType and ExportTypeIdentity.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.ArcSweep", "ConvertedTypeTag", "ArcSweep", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554522)) };
	}

	/// <summary>
	/// TypeConverter export for NumericPointerCoercionMode. The converter exports from hb to jd
	/// carry consecutive Accessors values, 33554522 through 33554573. That makes 52 exports with no
	/// gap, one value per method.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hc(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.NumericPointerCoercionMode", "ConvertedTypeTag", "NumericPointerCoercionMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554523)) };
	}

	/// <summary>
	/// TypeConverter export for SpeedometerScaleType. The tag is the last segment of the full type
	/// name, and the value is 33554524.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hd(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.SpeedometerScaleType", "ConvertedTypeTag", "SpeedometerScaleType", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554524)) };
	}

	/// <summary>
	/// TypeConverter export for PointShape. The tag "PointShape" equals the type's simple name, as
	/// it does for most converters here.
	/// </summary>
	internal static IEnumerable<ExportDefinition> he(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.PointShape", "ConvertedTypeTag", "PointShape", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554525)) };
	}

	/// <summary>
	/// TypeConverter export for ListBoxSelectionMode with Accessors 33554526.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hf(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.ListBoxSelectionMode", "ConvertedTypeTag", "ListBoxSelectionMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554526)) };
	}

	/// <summary>
	/// TypeConverter export for RangeAdjuster with Accessors 33554527. The tag and the last name
	/// segment match.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hg(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.RangeAdjuster", "ConvertedTypeTag", "RangeAdjuster", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554527)) };
	}

	/// <summary>
	/// TypeConverter export for a type in the Rendering sub-namespace. The tag keeps only
	/// "FillBaseline", dropping both "Rendering" and the namespace before it.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hh(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.Rendering.FillBaseline", "ConvertedTypeTag", "FillBaseline", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554528)) };
	}

	/// <summary>
	/// TypeConverter export for RangeDivisionsMode with Accessors 33554529.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hi(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.RangeDivisionsMode", "ConvertedTypeTag", "RangeDivisionsMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554529)) };
	}

	/// <summary>
	/// TypeConverter export for RangeScaleKind with Accessors 33554530. It is one of two scale-kind
	/// converters; hk has the angular one.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hj(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.RangeScaleKind", "ConvertedTypeTag", "RangeScaleKind", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554530)) };
	}

	/// <summary>
	/// TypeConverter export for AngularScaleKind. Its value, 33554531, directly follows hj's.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hk(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.AngularScaleKind", "ConvertedTypeTag", "AngularScaleKind", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554531)) };
	}

	/// <summary>
	/// TypeConverter export for RelativeOrientation with Accessors 33554532.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hl(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.RelativeOrientation", "ConvertedTypeTag", "RelativeOrientation", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554532)) };
	}

	/// <summary>
	/// TypeConverter export for ArrowDirection with Accessors 33554533.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hm(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.ArrowDirection", "ConvertedTypeTag", "ArrowDirection", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554533)) };
	}

	/// <summary>
	/// TypeConverter export for a type outside the NationalInstruments namespaces,
	/// System.Windows.Controls.ClickMode. Its tag is still formed from the last segment,
	/// "ClickMode".
	/// </summary>
	internal static IEnumerable<ExportDefinition> hn(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Controls.ClickMode", "ConvertedTypeTag", "ClickMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554534)) };
	}

	/// <summary>
	/// TypeConverter export for CompassInteractionModes with Accessors 33554535. It is the first of
	/// several converters for types named InteractionModes.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ho(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.CompassInteractionModes", "ConvertedTypeTag", "CompassInteractionModes", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554535)) };
	}

	/// <summary>
	/// TypeConverter export for DigitalPlotDisplayMode with Accessors 33554536.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hp(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.DigitalPlotDisplayMode", "ConvertedTypeTag", "DigitalPlotDisplayMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554536)) };
	}

	/// <summary>
	/// TypeConverter export for Rendering.DigitalRenderMode. As in hh, the tag drops the
	/// sub-namespace and keeps "DigitalRenderMode".
	/// </summary>
	internal static IEnumerable<ExportDefinition> hq(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.Rendering.DigitalRenderMode", "ConvertedTypeTag", "DigitalRenderMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554537)) };
	}

	/// <summary>
	/// TypeConverter export for Rendering.DigitalTransitionLocation with Accessors 33554538.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hr(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.Rendering.DigitalTransitionLocation", "ConvertedTypeTag", "DigitalTransitionLocation", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554538)) };
	}

	/// <summary>
	/// TypeConverter export for System.Windows.Controls.Dock. The tag is "Dock", taken from the
	/// last name segment.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hs(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Controls.Dock", "ConvertedTypeTag", "Dock", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554539)) };
	}

	/// <summary>
	/// TypeConverter export where the tag is not the simple type name. The type is
	/// PlatformLineJoinStyle but the tag reads "LineJoinStyle", so code matching on the tag must
	/// use the shorter text.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ht(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.PlatformLineJoinStyle", "ConvertedTypeTag", "LineJoinStyle", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554540)) };
	}

	/// <summary>
	/// Pairs with ht. The type PlatformLineCapStyle is tagged "LineCapStyle", again without the
	/// "Platform" prefix. Its Accessors value, 33554541, follows ht's 33554540.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hu(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.PlatformLineCapStyle", "ConvertedTypeTag", "LineCapStyle", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554541)) };
	}

	/// <summary>
	/// TypeConverter export for HorizontalLocation with Accessors 33554542.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hv(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.HorizontalLocation", "ConvertedTypeTag", "HorizontalLocation", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554542)) };
	}

	/// <summary>
	/// TypeConverter export for System.Windows.Visibility tagged "Visibility". ii exports
	/// SMVisibility with tag "SMVisibility", so the two converters carry different tags.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hw(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Visibility", "ConvertedTypeTag", "Visibility", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554543)) };
	}

	/// <summary>
	/// TypeConverter export for MechanicalAction with Accessors 33554544.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hx(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.MechanicalAction", "ConvertedTypeTag", "MechanicalAction", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554544)) };
	}

	/// <summary>
	/// TypeConverter export for NumericPointerInteractionModes. Its value, 33554545, is one above
	/// MechanicalAction's.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hy(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.NumericPointerInteractionModes", "ConvertedTypeTag", "NumericPointerInteractionModes", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554545)) };
	}

	/// <summary>
	/// TypeConverter export for OdometerInteractionModes with Accessors 33554546.
	/// </summary>
	internal static IEnumerable<ExportDefinition> hz(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.OdometerInteractionModes", "ConvertedTypeTag", "OdometerInteractionModes", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554546)) };
	}

	/// <summary>
	/// TypeConverter export for RadixBase with Accessors 33554547.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ia(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.RadixBase", "ConvertedTypeTag", "RadixBase", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554547)) };
	}

	/// <summary>
	/// TypeConverter export for TextEditMode with Accessors 33554548.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ib(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.TextEditMode", "ConvertedTypeTag", "TextEditMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554548)) };
	}

	/// <summary>
	/// TypeConverter export for RelativeLocation. It is distinct from hl's RelativeOrientation in
	/// both type name and tag.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ic(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.RelativeLocation", "ConvertedTypeTag", "RelativeLocation", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554549)) };
	}

	/// <summary>
	/// TypeConverter export for SelectorInteractionModes with Accessors 33554550.
	/// </summary>
	internal static IEnumerable<ExportDefinition> id(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.SelectorInteractionModes", "ConvertedTypeTag", "SelectorInteractionModes", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554550)) };
	}

	/// <summary>
	/// TypeConverter export for SelectorVisualMode with Accessors 33554551.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ie(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.SelectorVisualMode", "ConvertedTypeTag", "SelectorVisualMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554551)) };
	}

	/// <summary>
	/// The method names step from ie straight to ig because "if" is a C# keyword and cannot be a
	/// plain identifier. The Accessors values do not skip: 33554551 is followed by 33554552.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ig(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.TimeStampTextBoxInteractionModes", "ConvertedTypeTag", "TimeStampTextBoxInteractionModes", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554552)) };
	}

	/// <summary>
	/// One of two converter exports for SMOrientation. This one is tagged "SMOrientation". im
	/// exports the same ConvertedType tagged "Orientation", so the tag and the Accessors value are
	/// what distinguish them.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ih(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMOrientation", "ConvertedTypeTag", "SMOrientation", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554553)) };
	}

	/// <summary>
	/// TypeConverter export for SMVisibility tagged with its full simple name, with Accessors
	/// 33554554.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ii(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMVisibility", "ConvertedTypeTag", "SMVisibility", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554554)) };
	}

	/// <summary>
	/// TypeConverter export for RenderMode in the Controls namespace. It is not hq's
	/// Rendering.DigitalRenderMode.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ij(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.RenderMode", "ConvertedTypeTag", "RenderMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554555)) };
	}

	/// <summary>
	/// TypeConverter export whose tag departs from the type name. ConvertedType is System.TypeCode,
	/// but ConvertedTypeTag is just "Type".
	/// </summary>
	internal static IEnumerable<ExportDefinition> ik(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.TypeCode", "ConvertedTypeTag", "Type", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554556)) };
	}

	/// <summary>
	/// TypeConverter export whose converted type is Primitives.IRange, an interface name in the
	/// Primitives sub-namespace. The tag is "IRange".
	/// </summary>
	internal static IEnumerable<ExportDefinition> il(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.Primitives.IRange", "ConvertedTypeTag", "IRange", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554557)) };
	}

	/// <summary>
	/// Second SMOrientation converter, tagged "Orientation" with Accessors 33554558. Compare ih,
	/// which tags the same type "SMOrientation".
	/// </summary>
	internal static IEnumerable<ExportDefinition> im(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMOrientation", "ConvertedTypeTag", "Orientation", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554558)) };
	}

	/// <summary>
	/// The name sequence skips "in", a C# keyword, going from im to io. The tag "AutoArrange" drops
	/// the "Cluster" prefix of ClusterAutoArrange.
	/// </summary>
	internal static IEnumerable<ExportDefinition> io(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.ClusterAutoArrange", "ConvertedTypeTag", "AutoArrange", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554559)) };
	}

	/// <summary>
	/// TypeConverter export for NumericTextBoxInteractionModes with Accessors 33554560.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ip(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.NumericTextBoxInteractionModes", "ConvertedTypeTag", "NumericTextBoxInteractionModes", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554560)) };
	}

	/// <summary>
	/// TypeConverter export for PathSelectorInteractionModes with Accessors 33554561.
	/// </summary>
	internal static IEnumerable<ExportDefinition> iq(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.PathSelectorInteractionModes", "ConvertedTypeTag", "PathSelectorInteractionModes", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554561)) };
	}

	/// <summary>
	/// TypeConverter export for BrowseOption with Accessors 33554562.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ir(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.BrowseOption", "ConvertedTypeTag", "BrowseOption", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554562)) };
	}

	/// <summary>
	/// The names jump from ir to it because "is" is a C# keyword. This export covers
	/// MultipleSelectionModes with Accessors 33554563.
	/// </summary>
	internal static IEnumerable<ExportDefinition> it(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.MultipleSelectionModes", "ConvertedTypeTag", "MultipleSelectionModes", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554563)) };
	}

	/// <summary>
	/// TypeConverter export for TreeSelectionMode, alongside hf's ListBoxSelectionMode, with
	/// Accessors 33554564.
	/// </summary>
	internal static IEnumerable<ExportDefinition> iu(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.TreeSelectionMode", "ConvertedTypeTag", "TreeSelectionMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554564)) };
	}

	/// <summary>
	/// TypeConverter export for LEDShape from the Core namespace. It starts a run of shape
	/// converters, iv through iz.
	/// </summary>
	internal static IEnumerable<ExportDefinition> iv(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.LEDShape", "ConvertedTypeTag", "LEDShape", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554565)) };
	}

	/// <summary>
	/// TypeConverter export for Core.ButtonShape with Accessors 33554566.
	/// </summary>
	internal static IEnumerable<ExportDefinition> iw(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.ButtonShape", "ConvertedTypeTag", "ButtonShape", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554566)) };
	}

	/// <summary>
	/// TypeConverter export for Core.SwitchShape with Accessors 33554567.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ix(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SwitchShape", "ConvertedTypeTag", "SwitchShape", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554567)) };
	}

	/// <summary>
	/// TypeConverter export for Core.ArrowLocation with Accessors 33554568.
	/// </summary>
	internal static IEnumerable<ExportDefinition> iy(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.ArrowLocation", "ConvertedTypeTag", "ArrowLocation", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554568)) };
	}

	/// <summary>
	/// TypeConverter export for Core.ArrowShape. It closes the shape run at 33554569.
	/// </summary>
	internal static IEnumerable<ExportDefinition> iz(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.ArrowShape", "ConvertedTypeTag", "ArrowShape", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554569)) };
	}

	/// <summary>
	/// TypeConverter export for System.ComponentModel.ListSortDirection, tagged
	/// "ListSortDirection".
	/// </summary>
	internal static IEnumerable<ExportDefinition> ja(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.ComponentModel.ListSortDirection", "ConvertedTypeTag", "ListSortDirection", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554570)) };
	}

	internal static IEnumerable<ExportDefinition> jb(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "", "ConvertedTypeTag", "", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554571)) };
	}

	/// <summary>
	/// TypeConverter export for DataValues.ArrayElementIndex. It is the only converted type here
	/// from the DataValues namespace.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jc(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.DataValues.ArrayElementIndex", "ConvertedTypeTag", "ArrayElementIndex", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554572)) };
	}

	/// <summary>
	/// TypeConverter export for DataViewerLength. It is the last converter, holding the top of the
	/// consecutive run at 33554573.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jd(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.DataViewerLength", "ConvertedTypeTag", "DataViewerLength", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554573)) };
	}

	/// <summary>
	/// Proxy-factory exports resume here with UrlImageControl at 33554575. The value 33554574
	/// appears nowhere in this file.
	/// </summary>
	internal static IEnumerable<ExportDefinition> je(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.UrlImageControl", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554575)) };
	}

	/// <summary>
	/// Proxy-factory export for WaveformViewer with Accessors 33554579.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jf(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.WaveformViewer", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554579)) };
	}

	/// <summary>
	/// Proxy-factory export for TimeStampTextBoxPrecisionDateTime with Accessors 33554580. The kind
	/// is the full type name with no suffix.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jg(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.TimeStampTextBoxPrecisionDateTime", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554580)) };
	}

	/// <summary>
	/// Proxy-factory export for LVDataGrid with Accessors 33554581.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jh(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.LVDataGrid", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554581)) };
	}

	/// <summary>
	/// Proxy-factory export for Table with Accessors 33554582. It is separate from jm's
	/// DigitalTable kind.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ji(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.Table", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554582)) };
	}

	/// <summary>
	/// Proxy-factory export for VariantControl with Accessors 33554583.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jj(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.VariantControl", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554583)) };
	}

	/// <summary>
	/// Proxy-factory export for IONameControl with Accessors 33554585.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jk(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.IONameControl", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554585)) };
	}

	/// <summary>
	/// Proxy-factory export for DigitalWaveformViewer. Its kind string differs from jf's
	/// WaveformViewer only by the "Digital" prefix.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jl(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.DigitalWaveformViewer", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554586)) };
	}

	/// <summary>
	/// Proxy-factory export for DigitalTable with Accessors 33554587.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jm(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.DigitalTable", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554587)) };
	}

	/// <summary>
	/// Proxy-factory export for LVColorBox with Accessors 33554588.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jn(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.LVColorBox", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554588)) };
	}

	/// <summary>
	/// Proxy-factory export for Cluster with Accessors 33554589.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jo(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.Cluster", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554589)) };
	}

	/// <summary>
	/// Proxy-factory export keyed by a platform type, System.Windows.Controls.Image, rather than a
	/// NationalInstruments control.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jp(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "System.Windows.Controls.Image", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554590)) };
	}

	/// <summary>
	/// Proxy-factory export keyed by System.Windows.Shapes.Path. The full name in the kind string
	/// keeps it apart from any other type named Path.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jq(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "System.Windows.Shapes.Path", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554592)) };
	}

	/// <summary>
	/// Proxy-factory export for LVLine with Accessors 33554594.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jr(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.LVLine", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554594)) };
	}

	/// <summary>
	/// Proxy-factory export for LVArc with Accessors 33554595.
	/// </summary>
	internal static IEnumerable<ExportDefinition> js(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.LVArc", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554595)) };
	}

	/// <summary>
	/// Proxy-factory export keyed by the platform shape System.Windows.Shapes.Ellipse with
	/// Accessors 33554597.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jt(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "System.Windows.Shapes.Ellipse", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554597)) };
	}

	/// <summary>
	/// Proxy-factory export keyed by System.Windows.Shapes.Rectangle. It is the last of the three
	/// platform shapes here.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ju(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "System.Windows.Shapes.Rectangle", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554599)) };
	}

	/// <summary>
	/// Proxy-factory export for NumericScale with Accessors 33554601.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jv(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.NumericScale", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554601)) };
	}

	/// <summary>
	/// Second BooleanButton kind, suffixed ":BooleanControlProxy". gp uses
	/// ":BooleanControlBaseProxy", so the two strings differ only after the colon.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jw(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.BooleanButton:BooleanControlProxy", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554604)) };
	}

	/// <summary>
	/// Proxy-factory export for ArrayViewer with Accessors 33554606.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jx(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.ArrayViewer", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554606)) };
	}

	/// <summary>
	/// Proxy-factory export for AxisDouble with Accessors 33554609.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jy(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.AxisDouble", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554609)) };
	}

	/// <summary>
	/// Proxy-factory export for Plot with Accessors 33554613.
	/// </summary>
	internal static IEnumerable<ExportDefinition> jz(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.Plot", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554613)) };
	}

	/// <summary>
	/// Proxy-factory export for Graph with the ":ChartProxy" suffix. It is distinct from gt's bare
	/// Graph kind, and its Accessors value is 33554614.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ka(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.Graph:ChartProxy", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554614)) };
	}

	/// <summary>
	/// Proxy-factory export for ColorScaleDouble with Accessors 33554616.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kb(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.ColorScaleDouble", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554616)) };
	}

	/// <summary>
	/// Proxy-factory export for ComboBoxSelector with Accessors 33554618.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kc(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.ComboBoxSelector", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554618)) };
	}

	/// <summary>
	/// Proxy-factory export keyed by Primitives.CursorBase, a type in the Primitives sub-namespace.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kd(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.Primitives.CursorBase", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554619)) };
	}

	/// <summary>
	/// Proxy-factory export for DigitalAxis with Accessors 33554624.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ke(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.DigitalAxis", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554624)) };
	}

	/// <summary>
	/// Proxy-factory export for DigitalSignalPlot with Accessors 33554626.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kf(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.DigitalSignalPlot", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554626)) };
	}

	/// <summary>
	/// Proxy-factory export for DigitalGraph with Accessors 33554628.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kg(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.DigitalGraph", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554628)) };
	}

	/// <summary>
	/// Proxy-factory export for DigitalPlot. It is distinct from jz's Plot and kf's
	/// DigitalSignalPlot.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kh(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.DigitalPlot", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554631)) };
	}

	/// <summary>
	/// Starts the Gauge family: ten kinds from GaugeDouble to GaugeUInt8. They hold consecutive
	/// Accessors values 33554633 through 33554642, in the order Double, Single, Int64, Int32,
	/// Int16, Int8, UInt64, UInt32, UInt16, UInt8.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ki(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.GaugeDouble", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554633)) };
	}

	/// <summary>
	/// GaugeSingle, second in the Gauge family, at 33554634.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kj(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.GaugeSingle", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554634)) };
	}

	/// <summary>
	/// GaugeInt64 at 33554635. The signed integer widths run from 64 down to 8 bits.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kk(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.GaugeInt64", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554635)) };
	}

	/// <summary>
	/// GaugeInt32 at 33554636.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kl(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.GaugeInt32", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554636)) };
	}

	/// <summary>
	/// GaugeInt16 at 33554637.
	/// </summary>
	internal static IEnumerable<ExportDefinition> km(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.GaugeInt16", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554637)) };
	}

	/// <summary>
	/// GaugeInt8 at 33554638, the last of the signed Gauge kinds.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kn(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.GaugeInt8", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554638)) };
	}

	/// <summary>
	/// GaugeUInt64 at 33554639, the first of the unsigned Gauge kinds.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ko(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.GaugeUInt64", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554639)) };
	}

	/// <summary>
	/// GaugeUInt32 at 33554640.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kp(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.GaugeUInt32", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554640)) };
	}

	/// <summary>
	/// GaugeUInt16 at 33554641.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kq(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.GaugeUInt16", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554641)) };
	}

	/// <summary>
	/// GaugeUInt8 at 33554642, closing the Gauge family.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kr(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.GaugeUInt8", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554642)) };
	}

	/// <summary>
	/// Proxy-factory export for IntensityGraph with Accessors 33554645.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ks(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.IntensityGraph", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554645)) };
	}

	/// <summary>
	/// Proxy-factory export for LVHyperlinkControl with Accessors 33554646.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kt(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.LVHyperlinkControl", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554646)) };
	}

	/// <summary>
	/// Proxy-factory export for NIListBox with Accessors 33554647.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ku(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.NIListBox", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554647)) };
	}

	/// <summary>
	/// Proxy-factory export for LVProgressBar with Accessors 33554649.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kv(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.LVProgressBar", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554649)) };
	}

	/// <summary>
	/// Proxy-factory export for LVTabControl with Accessors 33554651. kx exports its LVTabItem as a
	/// separate kind.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kw(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.LVTabControl", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554651)) };
	}

	/// <summary>
	/// Proxy-factory export for LVTabItem with Accessors 33554653.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kx(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.LVTabItem", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554653)) };
	}

	/// <summary>
	/// Starts the Knob family, ordered like the Gauge family. Here the values step by two,
	/// 33554654, 33554656 and so on up to 33554672, instead of by one.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ky(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.KnobDouble", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554654)) };
	}

	/// <summary>
	/// KnobSingle at 33554656, two above KnobDouble.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kz(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.KnobSingle", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554656)) };
	}

	/// <summary>
	/// KnobInt64 at 33554658.
	/// </summary>
	internal static IEnumerable<ExportDefinition> la(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.KnobInt64", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554658)) };
	}

	/// <summary>
	/// KnobInt32 at 33554660.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lb(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.KnobInt32", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554660)) };
	}

	/// <summary>
	/// KnobInt16 at 33554662.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lc(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.KnobInt16", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554662)) };
	}

	/// <summary>
	/// KnobInt8 at 33554664.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ld(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.KnobInt8", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554664)) };
	}

	/// <summary>
	/// KnobUInt64 at 33554666.
	/// </summary>
	internal static IEnumerable<ExportDefinition> le(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.KnobUInt64", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554666)) };
	}

	/// <summary>
	/// KnobUInt32 at 33554668.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lf(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.KnobUInt32", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554668)) };
	}

	/// <summary>
	/// KnobUInt16 at 33554670.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lg(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.KnobUInt16", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554670)) };
	}

	/// <summary>
	/// KnobUInt8 at 33554672, closing the Knob family.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lh(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.KnobUInt8", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554672)) };
	}

	/// <summary>
	/// Starts the Meter family, ordered like the Gauge family, with consecutive values 33554686
	/// through 33554695.
	/// </summary>
	internal static IEnumerable<ExportDefinition> li(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.MeterDouble", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554686)) };
	}

	/// <summary>
	/// MeterSingle at 33554687.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lj(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.MeterSingle", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554687)) };
	}

	/// <summary>
	/// MeterInt64 at 33554688.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lk(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.MeterInt64", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554688)) };
	}

	/// <summary>
	/// MeterInt32 at 33554689.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ll(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.MeterInt32", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554689)) };
	}

	/// <summary>
	/// MeterInt16 at 33554690.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lm(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.MeterInt16", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554690)) };
	}

	/// <summary>
	/// MeterInt8 at 33554691.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ln(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.MeterInt8", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554691)) };
	}

	/// <summary>
	/// MeterUInt64 at 33554692.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lo(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.MeterUInt64", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554692)) };
	}

	/// <summary>
	/// MeterUInt32 at 33554693.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lp(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.MeterUInt32", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554693)) };
	}

	/// <summary>
	/// MeterUInt16 at 33554694.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lq(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.MeterUInt16", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554694)) };
	}

	/// <summary>
	/// MeterUInt8 at 33554695, closing the Meter family.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lr(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.MeterUInt8", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554695)) };
	}

	/// <summary>
	/// Starts the NumericTextBox family of fourteen kinds, 33554711 through 33554724. It has the
	/// ten numeric widths, then Number, ComplexDouble, ComplexSingle and ComplexNumber.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ls(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.NumericTextBoxDouble", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554711)) };
	}

	/// <summary>
	/// NumericTextBoxSingle at 33554712.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lt(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.NumericTextBoxSingle", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554712)) };
	}

	/// <summary>
	/// NumericTextBoxInt64 at 33554713.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lu(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.NumericTextBoxInt64", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554713)) };
	}

	/// <summary>
	/// NumericTextBoxInt32 at 33554714.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lv(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.NumericTextBoxInt32", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554714)) };
	}

	/// <summary>
	/// NumericTextBoxInt16 at 33554715.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lw(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.NumericTextBoxInt16", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554715)) };
	}

	/// <summary>
	/// NumericTextBoxInt8 at 33554716.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lx(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.NumericTextBoxInt8", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554716)) };
	}

	/// <summary>
	/// NumericTextBoxUInt64 at 33554717.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ly(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.NumericTextBoxUInt64", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554717)) };
	}

	/// <summary>
	/// NumericTextBoxUInt32 at 33554718.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lz(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.NumericTextBoxUInt32", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554718)) };
	}

	/// <summary>
	/// NumericTextBoxUInt16 at 33554719.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ma(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.NumericTextBoxUInt16", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554719)) };
	}

	/// <summary>
	/// NumericTextBoxUInt8 at 33554720, the last fixed-width kind.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mb(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.NumericTextBoxUInt8", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554720)) };
	}

	/// <summary>
	/// NumericTextBoxNumber at 33554721. It sits outside the width-named kinds and precedes the
	/// complex ones.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mc(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.NumericTextBoxNumber", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554721)) };
	}

	/// <summary>
	/// NumericTextBoxComplexDouble at 33554722.
	/// </summary>
	internal static IEnumerable<ExportDefinition> md(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.NumericTextBoxComplexDouble", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554722)) };
	}

	/// <summary>
	/// NumericTextBoxComplexSingle at 33554723.
	/// </summary>
	internal static IEnumerable<ExportDefinition> me(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.NumericTextBoxComplexSingle", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554723)) };
	}

	/// <summary>
	/// NumericTextBoxComplexNumber at 33554724, closing the NumericTextBox family.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mf(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.NumericTextBoxComplexNumber", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554724)) };
	}

	/// <summary>
	/// Proxy-factory export for PathSelector with Accessors 33554725. iq exports a converter for
	/// its interaction modes.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mg(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.PathSelector", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554725)) };
	}

	/// <summary>
	/// Proxy-factory export for PictureControl. It is separate from gw's PictureDisplay.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mh(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.PictureControl", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554727)) };
	}

	/// <summary>
	/// Proxy-factory export for PolarAngularAxis. It starts four polar kinds at 33554730, 33554732,
	/// 33554734 and 33554736.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mi(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.PolarAngularAxis", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554730)) };
	}

	/// <summary>
	/// Proxy-factory export for PolarGraph at 33554732.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mj(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.PolarGraph", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554732)) };
	}

	/// <summary>
	/// Proxy-factory export for PolarPlot at 33554734.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mk(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.PolarPlot", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554734)) };
	}

	/// <summary>
	/// Proxy-factory export for PolarRadiusAxis at 33554736, the last polar kind.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ml(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.PolarRadiusAxis", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554736)) };
	}

	/// <summary>
	/// Proxy-factory export for RadioButtonGroup with Accessors 33554741.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mm(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.RadioButtonGroup", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554741)) };
	}

	/// <summary>
	/// Starts the Slider family, ordered like the Gauge family, at consecutive values 33554766
	/// through 33554775.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mn(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.SliderDouble", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554766)) };
	}

	/// <summary>
	/// SliderSingle at 33554767.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mo(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.SliderSingle", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554767)) };
	}

	/// <summary>
	/// SliderInt64 at 33554768.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mp(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.SliderInt64", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554768)) };
	}

	/// <summary>
	/// SliderInt32 at 33554769.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mq(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.SliderInt32", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554769)) };
	}

	/// <summary>
	/// SliderInt16 at 33554770.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mr(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.SliderInt16", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554770)) };
	}

	/// <summary>
	/// SliderInt8 at 33554771.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ms(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.SliderInt8", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554771)) };
	}

	/// <summary>
	/// SliderUInt64 at 33554772.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mt(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.SliderUInt64", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554772)) };
	}

	/// <summary>
	/// SliderUInt32 at 33554773.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mu(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.SliderUInt32", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554773)) };
	}

	/// <summary>
	/// SliderUInt16 at 33554774.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mv(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.SliderUInt16", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554774)) };
	}

	/// <summary>
	/// SliderUInt8 at 33554775, closing the Slider family.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mw(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.SliderUInt8", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554775)) };
	}

	/// <summary>
	/// Starts the RingSelector family, ordered like the Gauge family, at consecutive values
	/// 33554779 through 33554788.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mx(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.RingSelectorDouble", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554779)) };
	}

	/// <summary>
	/// RingSelectorSingle at 33554780.
	/// </summary>
	internal static IEnumerable<ExportDefinition> my(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.RingSelectorSingle", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554780)) };
	}

	/// <summary>
	/// RingSelectorInt64 at 33554781.
	/// </summary>
	internal static IEnumerable<ExportDefinition> mz(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.RingSelectorInt64", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554781)) };
	}

	/// <summary>
	/// RingSelectorInt32 at 33554782.
	/// </summary>
	internal static IEnumerable<ExportDefinition> na(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.RingSelectorInt32", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554782)) };
	}

	/// <summary>
	/// RingSelectorInt16 at 33554783.
	/// </summary>
	internal static IEnumerable<ExportDefinition> nb(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.RingSelectorInt16", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554783)) };
	}

	/// <summary>
	/// RingSelectorInt8 at 33554784.
	/// </summary>
	internal static IEnumerable<ExportDefinition> nc(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.RingSelectorInt8", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554784)) };
	}

	/// <summary>
	/// RingSelectorUInt64 at 33554785.
	/// </summary>
	internal static IEnumerable<ExportDefinition> nd(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.RingSelectorUInt64", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554785)) };
	}

	/// <summary>
	/// RingSelectorUInt32 at 33554786.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ne(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.RingSelectorUInt32", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554786)) };
	}

	/// <summary>
	/// RingSelectorUInt16 at 33554787.
	/// </summary>
	internal static IEnumerable<ExportDefinition> nf(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.RingSelectorUInt16", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554787)) };
	}

	/// <summary>
	/// RingSelectorUInt8 at 33554788, closing the RingSelector family.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ng(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.RingSelectorUInt8", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554788)) };
	}

	/// <summary>
	/// Proxy-factory export for StringControl with Accessors 33554793.
	/// </summary>
	internal static IEnumerable<ExportDefinition> nh(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.StringControl", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554793)) };
	}

	/// <summary>
	/// Starts the Tank family, ordered like the Gauge family, at consecutive values 33554794
	/// through 33554803. It is the last numeric family in the file.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ni(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.TankDouble", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554794)) };
	}

	/// <summary>
	/// TankSingle at 33554795.
	/// </summary>
	internal static IEnumerable<ExportDefinition> nj(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.TankSingle", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554795)) };
	}

	/// <summary>
	/// TankInt64 at 33554796.
	/// </summary>
	internal static IEnumerable<ExportDefinition> nk(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.TankInt64", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554796)) };
	}

	/// <summary>
	/// TankInt32 at 33554797.
	/// </summary>
	internal static IEnumerable<ExportDefinition> nl(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.TankInt32", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554797)) };
	}

	/// <summary>
	/// TankInt16 at 33554798.
	/// </summary>
	internal static IEnumerable<ExportDefinition> nm(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.TankInt16", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554798)) };
	}

	/// <summary>
	/// TankInt8 at 33554799.
	/// </summary>
	internal static IEnumerable<ExportDefinition> nn(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.TankInt8", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554799)) };
	}

	/// <summary>
	/// TankUInt64 at 33554800.
	/// </summary>
	internal static IEnumerable<ExportDefinition> no(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.TankUInt64", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554800)) };
	}

	/// <summary>
	/// TankUInt32 at 33554801.
	/// </summary>
	internal static IEnumerable<ExportDefinition> np(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.TankUInt32", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554801)) };
	}

	/// <summary>
	/// TankUInt16 at 33554802.
	/// </summary>
	internal static IEnumerable<ExportDefinition> nq(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.TankUInt16", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554802)) };
	}

	/// <summary>
	/// TankUInt8 at 33554803, the last proxy-factory export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> nr(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ControlProxyKind", "NationalInstruments.Controls.TankUInt8", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554803)) };
	}

	/// <summary>
	/// Exports under the IFeatureTogglesProvider contract. The metadata call j receives nine
	/// name-value pairs. Weight is a single double, 0.0. The next seven names each take an array of
	/// eight entries, and ExportTypeIdentity takes a string. Entries at the same position read
	/// together. Every RequiredFeatureToggles entry is an empty string array, and every
	/// LearnMoreLink entry is null.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ns(ComposablePartDefinition part) {
		// Worked position: the fourth entry pairs "Enable name property node support on graph
		// axes." with preference "ControlsRuntime.FeatureToggle.GraphAxisNameProperty",
		// EnabledAtReadiness 0 and UserVisibleAtReadiness 2. The second position has null category
		// and name but carries preference "ControlsRuntime.FeatureToggle.ChartValueProperty" and
		// EnabledAtReadiness 3. Adding a toggle means appending one entry to each of the
		// eight-element arrays at the same position.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", StandardDictionaryGeneratorStub.j("Weight", 0.0, "FeatureCategory", new string[] {
			"Controls and Control APIs",
			null,
			"Controls and Control APIs",
			"Controls and Control APIs",
			"Controls and Control APIs",
			"Controls and Control APIs",
			"Controls and Control APIs",
			"Controls and Control APIs"
		}, "FeatureName", new string[] {
			"Enable configuration of outline color and outline width on bar plots",
			null,
			"Enable color property node support on NumericTextBox, Tank, and String Controls.",
			"Enable name property node support on graph axes.",
			"Enable change of color, shape and style of graph cursors at runtime.",
			"Enable DisabledIndexes property node support on ListBox.",
			"Enable ColumnHeaders property node support on DataGrid.",
			"Enable HighColor, LowColor, FitType and Markers property node support on ColorAxis."
		}, "LearnMoreLink", new string[] {
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null
		}, "FeatureTogglePreferenceName", new string[] {
			"ControlsRuntime.FeatureToggle.BarPlotStrokeConfiguration",
			"ControlsRuntime.FeatureToggle.ChartValueProperty",
			"ControlsRuntime.FeatureToggle.ControlColorProperties",
			"ControlsRuntime.FeatureToggle.GraphAxisNameProperty",
			"ControlsRuntime.FeatureToggle.CursorStyleProperties",
			"ControlsRuntime.FeatureToggle.ListBoxDisabledIndexesProperty",
			"ControlsRuntime.FeatureToggle.DataGridColumnHeadersProperty",
			"ControlsRuntime.FeatureToggle.ColorScaleProperties"
		}, "RequiredFeatureToggles", new IEnumerable<string>[] {
			new string[0],
			new string[0],
			new string[0],
			new string[0],
			new string[0],
			new string[0],
			new string[0],
			new string[0]
		}, "EnabledAtReadiness", new int[] {
			0,
			3,
			0,
			0,
			0,
			0,
			0,
			0
		}, "UserVisibleAtReadiness", new int[] {
			2,
			2,
			2,
			2,
			2,
			2,
			2,
			2
		}, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", 33554804)) };
	}

	/// <summary>
	/// Exports under the IInitializeRuntimePanel contract with the same Shared CreationPolicy
	/// metadata as gu. It holds the highest Accessors value, 33554805.
	/// </summary>
	internal static IEnumerable<ExportDefinition> nt(ComposablePartDefinition part) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ExecutionFramework.IInitializeRuntimePanel", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.ExecutionFramework.IInitializeRuntimePanel", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554805)) };
	}
}
