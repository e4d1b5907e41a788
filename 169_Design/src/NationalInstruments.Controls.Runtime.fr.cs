/*
 * Builds the export descriptions for a composition catalog. Each method takes a
 * ComposablePartDefinition and hands it to CachingStub0.CreateExportDefinition together with a
 * nested, alternating list of string labels and values. It then returns that one result wrapped in
 * a new one-element array. Every method but the last describes an IControlReferenceProxyFactory
 * export tied to one control type, giving a short type name, an assembly-qualified name, an
 * optional UniqueIdentifier and a numeric Accessors value. The last method, jh, describes an
 * IInitializeRuntimePanel export marked with the Shared creation policy instead. The methods share
 * no state and need no call order, because every call rebuilds its arguments from literals.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;

/// <summary>
/// Static holder with no fields. Every method has the same signature, taking a
/// ComposablePartDefinition and returning IEnumerable&lt;ExportDefinition&gt;, so any of them fits
/// the same delegate type and they can be called independently. Every call allocates a new array,
/// so callers never share one returned array.
/// </summary>
internal static class ExportsDefinitions0
{
	/// <summary>
	/// Describes BooleanButton with UniqueIdentifier set to BooleanControlBaseProxy. fh describes
	/// the same BooleanButton type and assembly name with BooleanControlProxy instead, so
	/// UniqueIdentifier and Accessors are the only values that tell the two entries apart.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ej(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The outer list alternates a label and a value: ContractName, then Metadata carrying the
		// nested e(...) call, then Accessors as a boxed int. Inside the metadata,
		// ExportTypeIdentity repeats the contract name, here and in every other method, so
		// changing one without the other would leave the two disagreeing.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.BooleanButton", "QualifiedName", "NationalInstruments.Controls.BooleanButton, NationalInstruments.Controls.Booleans, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", "BooleanControlBaseProxy", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554437))};
	}
	/// <summary>
	/// Describes ValueClassControl. Like most entries it passes null for UniqueIdentifier; only ej,
	/// fh and fl supply a non-null one.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ek(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// QualifiedName is ControlType followed by a comma and the full display name of the
		// defining assembly. Every entry keeps ControlType as the leading part of QualifiedName,
		// so moving a type to another assembly means editing only the text after the comma.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.ValueClassControl", "QualifiedName", "NationalInstruments.Controls.ValueClassControl, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554447))};
	}
	/// <summary>
	/// Describes LVCheckBox, from the same assembly as ValueClassControl in ek.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> el(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors is passed boxed as object, like the other values in the list. Across the class
		// the values rise strictly, from ej's 33554437 to jh's 33554725, so no two methods carry
		// the same number; a new entry inserted here would have to fit between 33554447 and
		// 33554457 to keep that order.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.LVCheckBox", "QualifiedName", "NationalInstruments.Controls.LVCheckBox, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554449))};
	}
	/// <summary>
	/// Describes Graph with a null UniqueIdentifier. fl lists the same Graph type and assembly
	/// again with ChartProxy, so among these entries ControlType alone does not single out one
	/// Graph description.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> em(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Graph comes from the Graphs assembly named after the comma in QualifiedName. AxisDouble,
		// Plot, ColorScaleDouble, CursorBase, the digital axis, signal, graph and plot types,
		// IntensityGraph and the polar types all name that same assembly.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Graph", "QualifiedName", "NationalInstruments.Controls.Graph, NationalInstruments.Controls.Graphs, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554457))};
	}
	/// <summary>
	/// Describes OpaqueRefnum, another entry from the assembly shared with ValueClassControl and
	/// LVCheckBox.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> en(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The string passed for ControlType is the namespace-qualified type name with no assembly
		// part. The same text begins QualifiedName, so a rename has to touch both strings in this
		// line.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.OpaqueRefnum", "QualifiedName", "NationalInstruments.Controls.OpaqueRefnum, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554461))};
	}
	/// <summary>
	/// Describes LVPasswordBox, from the same assembly as LVCheckBox.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> eo(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The ContractName value is the only field here that is the same across every control
		// entry except jh. Changing it here alone would move just this one description under a
		// different contract.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.LVPasswordBox", "QualifiedName", "NationalInstruments.Controls.LVPasswordBox, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554464))};
	}
	/// <summary>
	/// Describes UrlImageControl with no UniqueIdentifier.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ep(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// This is the only place in the list where UrlImageControl appears. Removing this method's
		// call site, wherever the catalog gathers these methods, would leave that control type
		// without any entry shown here.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.UrlImageControl", "QualifiedName", "NationalInstruments.Controls.UrlImageControl, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554472))};
	}
	/// <summary>
	/// Describes WaveformViewer. ew later describes DigitalWaveformViewer, which is a separate type
	/// with its own entry, not a variant of this one.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> eq(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors here is 33554477. The next three methods carry 33554478, 33554479 and
		// 33554480, so the values run consecutively for this stretch, although elsewhere they
		// skip.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.WaveformViewer", "QualifiedName", "NationalInstruments.Controls.WaveformViewer, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554477))};
	}
	/// <summary>
	/// Describes TimeStampTextBoxPrecisionDateTime, which is taken from the Numerics assembly
	/// rather than the one holding most LV-prefixed controls.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> er(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The assembly part after the comma is Numerics, the assembly that also holds the Gauge,
		// Knob, Meter, Slider and Tank families, NumericScale, ArrayViewer and every
		// NumericTextBase entry.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.TimeStampTextBoxPrecisionDateTime", "QualifiedName", "NationalInstruments.Controls.TimeStampTextBoxPrecisionDateTime, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554478))};
	}
	/// <summary>
	/// Describes LVDataGrid, with a null UniqueIdentifier like its neighbours.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> es(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The e(...) call receives four label/value pairs in a fixed order: ControlType,
		// QualifiedName, UniqueIdentifier and ExportTypeIdentity. Every control entry in this
		// class uses that same order, and only jh differs by calling c(...) with its own pairs.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.LVDataGrid", "QualifiedName", "NationalInstruments.Controls.LVDataGrid, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554479))};
	}
	/// <summary>
	/// Describes Table. It is the only type here whose QualifiedName names the Industry assembly.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> et(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Table and DigitalTable in ex are separate types from different assemblies, so each has
		// its own description and its own Accessors value (33554480 here, 33554485 there).
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Table", "QualifiedName", "NationalInstruments.Controls.Table, NationalInstruments.Controls.Industry, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554480))};
	}
	/// <summary>
	/// Describes VariantControl.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> eu(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// UniqueIdentifier is null here. A consumer that reads this entry therefore finds no
		// identifier beyond ControlType and QualifiedName to set it apart.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.VariantControl", "QualifiedName", "NationalInstruments.Controls.VariantControl, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554481))};
	}
	/// <summary>
	/// Describes IONameControl.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ev(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Between this entry's 33554483 and eu's 33554481 the Accessors sequence skips one value.
		// Gaps like that are common throughout the class and carry no meaning that this code
		// shows.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.IONameControl", "QualifiedName", "NationalInstruments.Controls.IONameControl, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554483))};
	}
	/// <summary>
	/// Describes DigitalWaveformViewer, which is listed separately from WaveformViewer in eq.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ew(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Like eq, this names the assembly shared with most LV-prefixed controls, not the Graphs
		// assembly used by DigitalGraph in fr.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.DigitalWaveformViewer", "QualifiedName", "NationalInstruments.Controls.DigitalWaveformViewer, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554484))};
	}
	/// <summary>
	/// Describes DigitalTable.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ex(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// DigitalTable's QualifiedName names a different assembly from Table's in et. This is a
		// case where similar short names do not imply a shared assembly string.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.DigitalTable", "QualifiedName", "NationalInstruments.Controls.DigitalTable, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554485))};
	}
	/// <summary>
	/// Describes LVColorBox.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ey(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The nested metadata and the outer list are both built inline on each call. Two calls to
		// ey therefore pass freshly built arguments to CreateExportDefinition every time.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.LVColorBox", "QualifiedName", "NationalInstruments.Controls.LVColorBox, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554486))};
	}
	/// <summary>
	/// Describes Cluster with a null UniqueIdentifier.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ez(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554487 here is followed by 33554488 in fa. That is the point where the list
		// switches from control types to the WPF shape and image types.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Cluster", "QualifiedName", "NationalInstruments.Controls.Cluster, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554487))};
	}
	/// <summary>
	/// Describes the WPF Image type from PresentationFramework, listed under the same
	/// IControlReferenceProxyFactory contract as the library's own controls.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fa(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// QualifiedName here names PresentationFramework with its own version and key token. This
		// differs from the library controls, whose assembly strings all share one token, so
		// copying a neighbour's assembly part onto this line would produce a different name.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "System.Windows.Controls.Image", "QualifiedName", "System.Windows.Controls.Image, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554488))};
	}
	/// <summary>
	/// Describes the WPF Path shape from PresentationFramework.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fb(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Path is one of four WPF types listed here, together with Image, Ellipse and Rectangle.
		// LVLine and LVArc in between come from the library's own assembly.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "System.Windows.Shapes.Path", "QualifiedName", "System.Windows.Shapes.Path, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554490))};
	}
	/// <summary>
	/// Describes LVLine.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fc(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// LVLine sits among the WPF shapes but names the library assembly, so its QualifiedName
		// follows the same pattern as the LV-prefixed controls above.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.LVLine", "QualifiedName", "NationalInstruments.Controls.LVLine, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554492))};
	}
	/// <summary>
	/// Describes LVArc.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fd(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors goes from 33554492 in fc to 33554493 here, one of the few adjacent pairs where
		// the values are consecutive.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.LVArc", "QualifiedName", "NationalInstruments.Controls.LVArc, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554493))};
	}
	/// <summary>
	/// Describes the WPF Ellipse shape.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fe(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Ellipse and Rectangle in ff share the PresentationFramework assembly string with Image
		// and Path. Any change to that string has to be made in all four methods to keep them
		// consistent.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "System.Windows.Shapes.Ellipse", "QualifiedName", "System.Windows.Shapes.Ellipse, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554495))};
	}
	/// <summary>
	/// Describes the WPF Rectangle shape.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ff(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Rectangle is the last of the PresentationFramework entries. Every later method names a
		// library assembly or, for the NumericTextBase type arguments, a core runtime assembly.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "System.Windows.Shapes.Rectangle", "QualifiedName", "System.Windows.Shapes.Rectangle, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554497))};
	}
	/// <summary>
	/// Describes NumericScale from the Numerics assembly.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fg(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// NumericScale is listed on its own. The numeric families further down name type-specific
		// controls such as GaugeDouble, while this entry names a single non-generic type.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.NumericScale", "QualifiedName", "NationalInstruments.Controls.NumericScale, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554499))};
	}
	/// <summary>
	/// Describes BooleanButton a second time, now with UniqueIdentifier BooleanControlProxy. ej
	/// gives the other description of this type, with BooleanControlBaseProxy.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fh(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// ControlType and QualifiedName here match ej character for character. Only the
		// UniqueIdentifier string and Accessors (33554503 against ej's 33554437) differ, so
		// editing one of these methods's type strings without the other would split the pair.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.BooleanButton", "QualifiedName", "NationalInstruments.Controls.BooleanButton, NationalInstruments.Controls.Booleans, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", "BooleanControlProxy", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554503))};
	}
	/// <summary>
	/// Describes ArrayViewer, which comes from the Numerics assembly.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fi(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// ArrayViewer's entry carries no UniqueIdentifier. Its assembly part is Numerics, not
		// Graphs, even though it sits among graph-related entries.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.ArrayViewer", "QualifiedName", "NationalInstruments.Controls.ArrayViewer, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554506))};
	}
	/// <summary>
	/// Describes AxisDouble from the Graphs assembly.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fj(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// AxisDouble, DigitalAxis in fp and the two polar axes in hu and hx are four separate axis
		// types, each with its own description.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.AxisDouble", "QualifiedName", "NationalInstruments.Controls.AxisDouble, NationalInstruments.Controls.Graphs, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554509))};
	}
	/// <summary>
	/// Describes Plot from the Graphs assembly.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fk(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Plot is followed directly by the second Graph entry (33554512 then 33554513).
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Plot", "QualifiedName", "NationalInstruments.Controls.Plot, NationalInstruments.Controls.Graphs, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554512))};
	}
	/// <summary>
	/// Describes Graph again, this time with UniqueIdentifier ChartProxy. em holds the first Graph
	/// description, whose UniqueIdentifier is null.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fl(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Only UniqueIdentifier and Accessors differ from em: ChartProxy against null, and
		// 33554513 against 33554457. Code that reads these entries can tell the two Graph
		// descriptions apart only by those two values.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Graph", "QualifiedName", "NationalInstruments.Controls.Graph, NationalInstruments.Controls.Graphs, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", "ChartProxy", "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554513))};
	}
	/// <summary>
	/// Describes ColorScaleDouble from the Graphs assembly.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fm(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// ColorScaleDouble is the only color-scale type listed. Its name ends in Double, but no
		// Single or integer siblings follow it the way they do for the gauges and knobs.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.ColorScaleDouble", "QualifiedName", "NationalInstruments.Controls.ColorScaleDouble, NationalInstruments.Controls.Graphs, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554515))};
	}
	/// <summary>
	/// Describes ComboBoxSelector.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fn(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// ComboBoxSelector names the assembly shared with LVSelector in ft and the RingSelector
		// family in ik to iv.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.ComboBoxSelector", "QualifiedName", "NationalInstruments.Controls.ComboBoxSelector, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554517))};
	}
	/// <summary>
	/// Describes CursorBase, which sits in a Primitives sub-namespace. That sub-namespace is kept
	/// in both the ControlType and the QualifiedName strings.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fo(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Dropping the Primitives segment from one string but not the other would break the rule
		// that QualifiedName begins with ControlType.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Primitives.CursorBase", "QualifiedName", "NationalInstruments.Controls.Primitives.CursorBase, NationalInstruments.Controls.Graphs, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554518))};
	}
	/// <summary>
	/// Describes DigitalAxis from the Graphs assembly.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fp(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// DigitalAxis, DigitalSignalPlot, DigitalGraph and DigitalPlot follow one another in fp to
		// fs, all naming the Graphs assembly.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.DigitalAxis", "QualifiedName", "NationalInstruments.Controls.DigitalAxis, NationalInstruments.Controls.Graphs, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554521))};
	}
	/// <summary>
	/// Describes DigitalSignalPlot.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fq(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554523 lies between DigitalAxis's 33554521 and DigitalGraph's 33554525,
		// keeping the strict rise across the digital group.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.DigitalSignalPlot", "QualifiedName", "NationalInstruments.Controls.DigitalSignalPlot, NationalInstruments.Controls.Graphs, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554523))};
	}
	/// <summary>
	/// Describes DigitalGraph.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fr(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// DigitalGraph names the Graphs assembly, while DigitalWaveformViewer in ew and
		// DigitalTable in ex name the assembly of the LV-prefixed controls.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.DigitalGraph", "QualifiedName", "NationalInstruments.Controls.DigitalGraph, NationalInstruments.Controls.Graphs, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554525))};
	}
	/// <summary>
	/// Describes DigitalPlot.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fs(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// DigitalPlot and DigitalSignalPlot are separate types and each has its own entry. Neither
		// entry sets a UniqueIdentifier.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.DigitalPlot", "QualifiedName", "NationalInstruments.Controls.DigitalPlot, NationalInstruments.Controls.Graphs, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554528))};
	}
	/// <summary>
	/// Describes LVSelector.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ft(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// LVSelector precedes the numeric families. From fu onward, long runs of methods differ
		// only in the numeric type suffix of the control name.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.LVSelector", "QualifiedName", "NationalInstruments.Controls.LVSelector, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554530))};
	}
	/// <summary>
	/// Describes GaugeDouble, the first of ten Gauge entries running from fu to gd. The order is
	/// Double, Single, Int64, Int32, Int16, Int8, UInt64, UInt32, UInt16, UInt8.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fu(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The Knob, Meter, Slider, RingSelector and Tank families repeat that same ten-suffix
		// order. Adding a suffix to one family while leaving the others unchanged would make the
		// families uneven.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.GaugeDouble", "QualifiedName", "NationalInstruments.Controls.GaugeDouble, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554532))};
	}
	/// <summary>
	/// Describes GaugeSingle.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fv(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Within the Gauge family Accessors rises by 2 each step, from 33554532 in fu through
		// 33554550 in gd. Here it is 33554534.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.GaugeSingle", "QualifiedName", "NationalInstruments.Controls.GaugeSingle, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554534))};
	}
	/// <summary>
	/// Describes GaugeInt64.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fw(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Only the suffix Int64 distinguishes this line's strings from fu and fv. The assembly
		// part, contract and ExportTypeIdentity are unchanged.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.GaugeInt64", "QualifiedName", "NationalInstruments.Controls.GaugeInt64, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554536))};
	}
	/// <summary>
	/// Describes GaugeInt32.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fx(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The suffix appears twice per line, once in ControlType and once at the start of
		// QualifiedName. Both copies have to change together.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.GaugeInt32", "QualifiedName", "NationalInstruments.Controls.GaugeInt32, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554538))};
	}
	/// <summary>
	/// Describes GaugeInt16.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fy(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors here is 33554540, two above GaugeInt32's 33554538, in keeping with the
		// family's step.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.GaugeInt16", "QualifiedName", "NationalInstruments.Controls.GaugeInt16, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554540))};
	}
	/// <summary>
	/// Describes GaugeInt8, the last signed entry in the Gauge family.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fz(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The named families use the suffixes Int8 and UInt8. The NumericTextBase entries in he to
		// hn instead spell the matching type arguments System.SByte and System.Byte.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.GaugeInt8", "QualifiedName", "NationalInstruments.Controls.GaugeInt8, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554542))};
	}
	/// <summary>
	/// Describes GaugeUInt64, the first unsigned Gauge entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ga(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Unsigned entries mirror the signed ones in width order, 64 down to 8, so fu to gd list
		// Double and Single and then the eight integer suffixes.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.GaugeUInt64", "QualifiedName", "NationalInstruments.Controls.GaugeUInt64, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554544))};
	}
	/// <summary>
	/// Describes GaugeUInt32.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gb(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// As with every Gauge entry, UniqueIdentifier is null and the assembly part is Numerics.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.GaugeUInt32", "QualifiedName", "NationalInstruments.Controls.GaugeUInt32, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554546))};
	}
	/// <summary>
	/// Describes GaugeUInt16.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gc(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554548 is the second to last value in the Gauge run. gd ends it at 33554550.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.GaugeUInt16", "QualifiedName", "NationalInstruments.Controls.GaugeUInt16, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554548))};
	}
	/// <summary>
	/// Describes GaugeUInt8, closing the Gauge family.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gd(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// After this entry the ten-suffix pattern pauses for IntensityGraph and four other
		// entries, and resumes with the Knob family at gk.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.GaugeUInt8", "QualifiedName", "NationalInstruments.Controls.GaugeUInt8, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554550))};
	}
	/// <summary>
	/// Describes IntensityGraph from the Graphs assembly.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ge(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors jumps from gd's 33554550 to 33554554 here. The values are distinct and
		// increasing but not contiguous.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.IntensityGraph", "QualifiedName", "NationalInstruments.Controls.IntensityGraph, NationalInstruments.Controls.Graphs, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554554))};
	}
	/// <summary>
	/// Describes LVHyperlinkControl.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gf(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// LVHyperlinkControl names the assembly shared with most LV-prefixed controls. Its
		// UniqueIdentifier is null like its neighbours.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.LVHyperlinkControl", "QualifiedName", "NationalInstruments.Controls.LVHyperlinkControl, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554555))};
	}
	/// <summary>
	/// Describes NIListBox.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gg(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// NIListBox is named without the LV prefix yet names the same assembly as the LV-prefixed
		// controls. The prefix in a type name does not decide the assembly part, which is spelled
		// out per entry.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.NIListBox", "QualifiedName", "NationalInstruments.Controls.NIListBox, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554556))};
	}
	/// <summary>
	/// Describes LVProgressBar.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gh(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554558 here and 33554560 in gi continue a stretch of even steps of 2 through
		// the tab entries.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.LVProgressBar", "QualifiedName", "NationalInstruments.Controls.LVProgressBar, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554558))};
	}
	/// <summary>
	/// Describes LVTabControl.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gi(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// LVTabControl and LVTabItem in gj are separate entries. One describes the container type
		// and the other the item type.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.LVTabControl", "QualifiedName", "NationalInstruments.Controls.LVTabControl, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554560))};
	}
	/// <summary>
	/// Describes LVTabItem.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gj(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// This is the last single-type entry before the Knob family, which starts in gk with
		// 33554563, one above this entry's 33554562.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.LVTabItem", "QualifiedName", "NationalInstruments.Controls.LVTabItem, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554562))};
	}
	/// <summary>
	/// Describes KnobDouble, the first of ten Knob entries in gk to gt, following the Gauge suffix
	/// order.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gk(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Knob entries name the Numerics assembly, like the Gauge family, and step Accessors by 2
		// from 33554563 to 33554581.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.KnobDouble", "QualifiedName", "NationalInstruments.Controls.KnobDouble, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554563))};
	}
	/// <summary>
	/// Describes KnobSingle.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gl(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// KnobSingle's strings differ from KnobDouble's only in the suffix. Copy-editing the
		// pattern must change both the ControlType and the QualifiedName copy.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.KnobSingle", "QualifiedName", "NationalInstruments.Controls.KnobSingle, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554565))};
	}
	/// <summary>
	/// Describes KnobInt64.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gm(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554567 follows KnobSingle's 33554565.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.KnobInt64", "QualifiedName", "NationalInstruments.Controls.KnobInt64, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554567))};
	}
	/// <summary>
	/// Describes KnobInt32.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gn(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// This entry has no UniqueIdentifier, so it relies on ControlType and Accessors to be
		// distinguished from the other Knob entries.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.KnobInt32", "QualifiedName", "NationalInstruments.Controls.KnobInt32, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554569))};
	}
	/// <summary>
	/// Describes KnobInt16.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> go(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Knob suffixes keep the same width order as the Gauge family: Int64, Int32, Int16, then
		// Int8 in gp.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.KnobInt16", "QualifiedName", "NationalInstruments.Controls.KnobInt16, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554571))};
	}
	/// <summary>
	/// Describes KnobInt8, the last signed Knob entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gp(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The suffix Int8 here corresponds to the SByte type argument used in hj's NumericTextBase
		// entry. The named-family strings and the generic strings spell that width differently.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.KnobInt8", "QualifiedName", "NationalInstruments.Controls.KnobInt8, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554573))};
	}
	/// <summary>
	/// Describes KnobUInt64.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gq(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The unsigned Knob entries run gq to gt, mirroring GaugeUInt64 to GaugeUInt8 in ga to gd.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.KnobUInt64", "QualifiedName", "NationalInstruments.Controls.KnobUInt64, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554575))};
	}
	/// <summary>
	/// Describes KnobUInt32.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gr(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554577 lies between KnobUInt64's 33554575 and KnobUInt16's 33554579.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.KnobUInt32", "QualifiedName", "NationalInstruments.Controls.KnobUInt32, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554577))};
	}
	/// <summary>
	/// Describes KnobUInt16.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gs(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Only the suffix changes from gr. Contract, ExportTypeIdentity and the Numerics assembly
		// part stay fixed across the Knob family.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.KnobUInt16", "QualifiedName", "NationalInstruments.Controls.KnobUInt16, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554579))};
	}
	/// <summary>
	/// Describes KnobUInt8, closing the Knob family.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gt(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554581 ends the Knob run, and the Meter family starts at 33554586, so five
		// values are skipped between the two runs.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.KnobUInt8", "QualifiedName", "NationalInstruments.Controls.KnobUInt8, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554581))};
	}
	/// <summary>
	/// Describes MeterDouble, the first of ten Meter entries in gu to hd, in the same suffix order
	/// as the Gauge and Knob families.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gu(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Meter entries name the Numerics assembly and step Accessors by 2 from 33554586 to
		// 33554604.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.MeterDouble", "QualifiedName", "NationalInstruments.Controls.MeterDouble, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554586))};
	}
	/// <summary>
	/// Describes MeterSingle.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gv(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The suffix Single appears in both strings. The remainder of each string matches the
		// other Meter entries.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.MeterSingle", "QualifiedName", "NationalInstruments.Controls.MeterSingle, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554588))};
	}
	/// <summary>
	/// Describes MeterInt64.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gw(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors here is 33554590, following MeterSingle's 33554588.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.MeterInt64", "QualifiedName", "NationalInstruments.Controls.MeterInt64, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554590))};
	}
	/// <summary>
	/// Describes MeterInt32.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gx(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Each Meter entry is one separate method, so removing a single suffix means deleting that
		// method and whatever gathers it, not editing a shared table.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.MeterInt32", "QualifiedName", "NationalInstruments.Controls.MeterInt32, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554592))};
	}
	/// <summary>
	/// Describes MeterInt16.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gy(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// UniqueIdentifier is null for every Meter entry, as for all numeric family entries.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.MeterInt16", "QualifiedName", "NationalInstruments.Controls.MeterInt16, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554594))};
	}
	/// <summary>
	/// Describes MeterInt8, the last signed Meter entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gz(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554596 keeps the step of 2 from MeterInt16's 33554594.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.MeterInt8", "QualifiedName", "NationalInstruments.Controls.MeterInt8, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554596))};
	}
	/// <summary>
	/// Describes MeterUInt64.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ha(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The unsigned Meter entries ha to hd follow the same widths as the signed ones, from 64
		// down to 8.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.MeterUInt64", "QualifiedName", "NationalInstruments.Controls.MeterUInt64, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554598))};
	}
	/// <summary>
	/// Describes MeterUInt32.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hb(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Only the suffix UInt32 differs from ha's strings. The assembly part after the comma is
		// unchanged.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.MeterUInt32", "QualifiedName", "NationalInstruments.Controls.MeterUInt32, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554600))};
	}
	/// <summary>
	/// Describes MeterUInt16.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hc(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554602 is the second to last Meter value. hd closes the run at 33554604.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.MeterUInt16", "QualifiedName", "NationalInstruments.Controls.MeterUInt16, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554602))};
	}
	/// <summary>
	/// Describes MeterUInt8, closing the Meter family.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hd(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// After this entry the list moves to the closed generic NumericTextBase types, whose
		// Accessors values start at 33554612.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.MeterUInt8", "QualifiedName", "NationalInstruments.Controls.MeterUInt8, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554604))};
	}
	/// <summary>
	/// Describes NumericTextBase closed over Double for both of its two type parameters. The `2
	/// suffix is the .NET notation for a generic type with two parameters, and each bracketed item
	/// is one type argument's assembly-qualified name.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> he(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// ControlType here already contains the type arguments with their own assembly names.
		// QualifiedName appends the Numerics assembly after the closing bracket, so ControlType is
		// still the leading part of QualifiedName even with the nested commas.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.Double, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.Double, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]", "QualifiedName", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.Double, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.Double, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554612))};
	}
	/// <summary>
	/// Describes NumericTextBase closed over Single for both type parameters.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hf(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Both type arguments are always the same type in these entries. Changing only one of the
		// two bracketed names would describe a different closed type.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.Single, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.Single, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]", "QualifiedName", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.Single, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.Single, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554614))};
	}
	/// <summary>
	/// Describes NumericTextBase closed over Int64 for both type parameters.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hg(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The bracketed argument names refer to the core runtime assembly, whose key token differs
		// from the one on the outer Numerics assembly part.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.Int64, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.Int64, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]", "QualifiedName", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.Int64, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.Int64, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554616))};
	}
	/// <summary>
	/// Describes NumericTextBase closed over Int32 for both type parameters.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hh(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors steps by 2 across he to hn, from 33554612 to 33554630. Here it is 33554618.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.Int32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.Int32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]", "QualifiedName", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.Int32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.Int32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554618))};
	}
	/// <summary>
	/// Describes NumericTextBase closed over Int16 for both type parameters.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hi(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The bracket text for each argument repeats verbatim, so an edit to the runtime assembly
		// string must be made four times per line: twice in ControlType and twice in
		// QualifiedName.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.Int16, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.Int16, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]", "QualifiedName", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.Int16, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.Int16, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554620))};
	}
	/// <summary>
	/// Describes NumericTextBase closed over SByte, the generic counterpart of the Int8 suffix used
	/// by the named families.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hj(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The type argument is spelled System.SByte, not Int8, because these strings use the
		// runtime's own type names rather than the control-name suffixes.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.SByte, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.SByte, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]", "QualifiedName", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.SByte, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.SByte, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554622))};
	}
	/// <summary>
	/// Describes NumericTextBase closed over UInt64 for both type parameters.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hk(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The ten primitive-argument entries, he to hn, follow the same width order as the Gauge
		// family: Double, Single, then signed and unsigned integers from 64 bits down to 8.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.UInt64, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.UInt64, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]", "QualifiedName", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.UInt64, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.UInt64, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554624))};
	}
	/// <summary>
	/// Describes NumericTextBase closed over UInt32 for both type parameters.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hl(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554626 follows the UInt64 entry's 33554624.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.UInt32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.UInt32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]", "QualifiedName", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.UInt32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.UInt32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554626))};
	}
	/// <summary>
	/// Describes NumericTextBase closed over UInt16 for both type parameters.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hm(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Apart from the primitive name inside the brackets, this line matches hk and hl exactly.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.UInt16, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.UInt16, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]", "QualifiedName", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.UInt16, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.UInt16, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554628))};
	}
	/// <summary>
	/// Describes NumericTextBase closed over Byte, the generic counterpart of the UInt8 suffix.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hn(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// This ends the ten primitive entries at Accessors 33554630. The four entries that follow
		// use non-primitive type arguments.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.Byte, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.Byte, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]", "QualifiedName", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[System.Byte, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.Byte, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554630))};
	}
	/// <summary>
	/// Describes NumericTextBase closed over the Number type from the Core assembly for both type
	/// parameters.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ho(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Here the bracketed arguments name the Core assembly, which carries the same key token as
		// the outer Numerics assembly part, unlike the runtime-assembly arguments in he to hn.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[NationalInstruments.DataValues.Number, NationalInstruments.Core, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d],[NationalInstruments.DataValues.Number, NationalInstruments.Core, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d]]", "QualifiedName", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[NationalInstruments.DataValues.Number, NationalInstruments.Core, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d],[NationalInstruments.DataValues.Number, NationalInstruments.Core, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d]], NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554632))};
	}
	/// <summary>
	/// Describes NumericTextBase closed over ComplexDouble for both type parameters, with the
	/// arguments taken from the Common assembly.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hp(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The bracketed arguments carry their own version and key token, different from both the
		// Core and runtime assembly strings. The string is passed exactly as written, so any edit
		// to those fields changes the name this entry carries.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[NationalInstruments.ComplexDouble, NationalInstruments.Common, Version=17.5.40.49153, Culture=neutral, PublicKeyToken=dc6ad606294fc298],[NationalInstruments.ComplexDouble, NationalInstruments.Common, Version=17.5.40.49153, Culture=neutral, PublicKeyToken=dc6ad606294fc298]]", "QualifiedName", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[NationalInstruments.ComplexDouble, NationalInstruments.Common, Version=17.5.40.49153, Culture=neutral, PublicKeyToken=dc6ad606294fc298],[NationalInstruments.ComplexDouble, NationalInstruments.Common, Version=17.5.40.49153, Culture=neutral, PublicKeyToken=dc6ad606294fc298]], NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554633))};
	}
	/// <summary>
	/// Describes NumericTextBase closed over ComplexSingle for both type parameters, taken from the
	/// same Common assembly as hp.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hq(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554634 sits one above hp's 33554633. The four non-primitive entries step by
		// 1 instead of 2.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[NationalInstruments.ComplexSingle, NationalInstruments.Common, Version=17.5.40.49153, Culture=neutral, PublicKeyToken=dc6ad606294fc298],[NationalInstruments.ComplexSingle, NationalInstruments.Common, Version=17.5.40.49153, Culture=neutral, PublicKeyToken=dc6ad606294fc298]]", "QualifiedName", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[NationalInstruments.ComplexSingle, NationalInstruments.Common, Version=17.5.40.49153, Culture=neutral, PublicKeyToken=dc6ad606294fc298],[NationalInstruments.ComplexSingle, NationalInstruments.Common, Version=17.5.40.49153, Culture=neutral, PublicKeyToken=dc6ad606294fc298]], NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554634))};
	}
	/// <summary>
	/// Describes NumericTextBase closed over ComplexNumber from the Core assembly for both type
	/// parameters.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hr(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// ComplexNumber names Core like Number in ho, while ComplexDouble and ComplexSingle name
		// Common. The assembly part inside each bracket is specific to the argument type.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[NationalInstruments.DataValues.ComplexNumber, NationalInstruments.Core, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d],[NationalInstruments.DataValues.ComplexNumber, NationalInstruments.Core, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d]]", "QualifiedName", "NationalInstruments.Controls.Primitives.NumericTextBase`2[[NationalInstruments.DataValues.ComplexNumber, NationalInstruments.Core, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d],[NationalInstruments.DataValues.ComplexNumber, NationalInstruments.Core, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d]], NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554635))};
	}
	/// <summary>
	/// Describes PathSelector.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hs(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// PathSelector returns to a plain non-generic ControlType, so its QualifiedName is again
		// just the type name, a comma and the assembly display name.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.PathSelector", "QualifiedName", "NationalInstruments.Controls.PathSelector, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554636))};
	}
	/// <summary>
	/// Describes PictureControl.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ht(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// PictureControl names the assembly shared with most LV-prefixed controls, not
		// PresentationFramework as the WPF Image entry in fa does.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.PictureControl", "QualifiedName", "NationalInstruments.Controls.PictureControl, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554638))};
	}
	/// <summary>
	/// Describes PolarAngularAxis from the Graphs assembly.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hu(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The polar group, hu to hx, lists the angular axis, the graph, the plot and the radius
		// axis as four separate entries.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.PolarAngularAxis", "QualifiedName", "NationalInstruments.Controls.PolarAngularAxis, NationalInstruments.Controls.Graphs, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554641))};
	}
	/// <summary>
	/// Describes PolarGraph.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hv(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554643 falls between PolarAngularAxis's 33554641 and PolarPlot's 33554645.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.PolarGraph", "QualifiedName", "NationalInstruments.Controls.PolarGraph, NationalInstruments.Controls.Graphs, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554643))};
	}
	/// <summary>
	/// Describes PolarPlot.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hw(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// PolarPlot and Plot in fk are distinct types with separate entries, both naming the
		// Graphs assembly.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.PolarPlot", "QualifiedName", "NationalInstruments.Controls.PolarPlot, NationalInstruments.Controls.Graphs, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554645))};
	}
	/// <summary>
	/// Describes PolarRadiusAxis, closing the polar group.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hx(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Each polar entry has a null UniqueIdentifier, so ControlType is what distinguishes them.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.PolarRadiusAxis", "QualifiedName", "NationalInstruments.Controls.PolarRadiusAxis, NationalInstruments.Controls.Graphs, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554647))};
	}
	/// <summary>
	/// Describes RadioButtonGroup.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hy(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors jumps from 33554652 here to 33554667 in hz, the largest gap between
		// neighbouring methods in this class.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.RadioButtonGroup", "QualifiedName", "NationalInstruments.Controls.RadioButtonGroup, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554652))};
	}
	/// <summary>
	/// Describes SliderDouble, the first of ten Slider entries in hz to ij, in the shared suffix
	/// order.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hz(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Slider entries name the Numerics assembly and step Accessors by 2 from 33554667 to
		// 33554685.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.SliderDouble", "QualifiedName", "NationalInstruments.Controls.SliderDouble, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554667))};
	}
	/// <summary>
	/// Describes SliderSingle.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ia(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// This matches hz except for the suffix, in both ControlType and QualifiedName.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.SliderSingle", "QualifiedName", "NationalInstruments.Controls.SliderSingle, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554669))};
	}
	/// <summary>
	/// Describes SliderInt64.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ib(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors here is 33554671, continuing the step of 2.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.SliderInt64", "QualifiedName", "NationalInstruments.Controls.SliderInt64, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554671))};
	}
	/// <summary>
	/// Describes SliderInt32.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ic(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// UniqueIdentifier is null, as for every other Slider entry.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.SliderInt32", "QualifiedName", "NationalInstruments.Controls.SliderInt32, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554673))};
	}
	/// <summary>
	/// Describes SliderInt16.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> id(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The Slider family follows the Gauge suffix order exactly, so id corresponds to
		// GaugeInt16 in fy.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.SliderInt16", "QualifiedName", "NationalInstruments.Controls.SliderInt16, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554675))};
	}
	/// <summary>
	/// Describes SliderInt8, the last signed Slider entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ie(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554677 here is followed by 33554679 in ig, the first unsigned Slider entry.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.SliderInt8", "QualifiedName", "NationalInstruments.Controls.SliderInt8, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554677))};
	}
	/// <summary>
	/// Describes SliderUInt64.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ig(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Unsigned Slider entries run ig to ij, mirroring the unsigned Gauge, Knob and Meter runs.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.SliderUInt64", "QualifiedName", "NationalInstruments.Controls.SliderUInt64, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554679))};
	}
	/// <summary>
	/// Describes SliderUInt32.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ih(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Only the suffix differs from ig. The contract and ExportTypeIdentity remain
		// IControlReferenceProxyFactory.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.SliderUInt32", "QualifiedName", "NationalInstruments.Controls.SliderUInt32, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554681))};
	}
	/// <summary>
	/// Describes SliderUInt16.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ii(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554683 is one step of 2 below ij's 33554685, which closes the Slider run.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.SliderUInt16", "QualifiedName", "NationalInstruments.Controls.SliderUInt16, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554683))};
	}
	/// <summary>
	/// Describes SliderUInt8, closing the Slider family.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ij(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// After this entry the RingSelector family begins at 33554690, naming a different assembly
		// from the Numerics-based Slider entries.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.SliderUInt8", "QualifiedName", "NationalInstruments.Controls.SliderUInt8, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554685))};
	}
	/// <summary>
	/// Describes RingSelectorDouble, the first of ten RingSelector entries in ik to iv, in the
	/// shared suffix order.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ik(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Unlike the Gauge, Knob, Meter, Slider and Tank families, RingSelector entries name the
		// assembly of the LV-prefixed controls, and their Accessors values step by 1, from
		// 33554690 to 33554699.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.RingSelectorDouble", "QualifiedName", "NationalInstruments.Controls.RingSelectorDouble, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554690))};
	}
	/// <summary>
	/// Describes RingSelectorSingle.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> il(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Only the suffix Single distinguishes this line from ik.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.RingSelectorSingle", "QualifiedName", "NationalInstruments.Controls.RingSelectorSingle, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554691))};
	}
	/// <summary>
	/// Describes RingSelectorInt64.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> im(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554692 directly follows RingSelectorSingle's 33554691.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.RingSelectorInt64", "QualifiedName", "NationalInstruments.Controls.RingSelectorInt64, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554692))};
	}
	/// <summary>
	/// Describes RingSelectorInt32.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> io(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Copying a Slider or Gauge line as a template here would carry the wrong assembly part,
		// because RingSelector entries do not name Numerics.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.RingSelectorInt32", "QualifiedName", "NationalInstruments.Controls.RingSelectorInt32, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554693))};
	}
	/// <summary>
	/// Describes RingSelectorInt16.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ip(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// UniqueIdentifier is null for every RingSelector entry.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.RingSelectorInt16", "QualifiedName", "NationalInstruments.Controls.RingSelectorInt16, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554694))};
	}
	/// <summary>
	/// Describes RingSelectorInt8, the last signed RingSelector entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> iq(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554695 here is followed by 33554696 for RingSelectorUInt64.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.RingSelectorInt8", "QualifiedName", "NationalInstruments.Controls.RingSelectorInt8, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554695))};
	}
	/// <summary>
	/// Describes RingSelectorUInt64.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ir(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The unsigned RingSelector entries ir to iv keep the width order 64, 32, 16, 8.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.RingSelectorUInt64", "QualifiedName", "NationalInstruments.Controls.RingSelectorUInt64, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554696))};
	}
	/// <summary>
	/// Describes RingSelectorUInt32.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> it(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// This matches ir except for the suffix in both strings.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.RingSelectorUInt32", "QualifiedName", "NationalInstruments.Controls.RingSelectorUInt32, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554697))};
	}
	/// <summary>
	/// Describes RingSelectorUInt16.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> iu(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554698 is one below iv's 33554699, which ends the RingSelector run.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.RingSelectorUInt16", "QualifiedName", "NationalInstruments.Controls.RingSelectorUInt16, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554698))};
	}
	/// <summary>
	/// Describes RingSelectorUInt8, closing the RingSelector family.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> iv(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The next entry, StringControl, jumps to 33554704, leaving a gap after this run's
		// contiguous values.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.RingSelectorUInt8", "QualifiedName", "NationalInstruments.Controls.RingSelectorUInt8, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554699))};
	}
	/// <summary>
	/// Describes StringControl.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> iw(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// StringControl is the last single-type entry. From ix onward the Tank family repeats the
		// ten-suffix pattern, followed by jh's different contract.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.StringControl", "QualifiedName", "NationalInstruments.Controls.StringControl, NationalInstruments.Controls.LabVIEW, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554704))};
	}
	/// <summary>
	/// Describes TankDouble, the first of ten Tank entries in ix to jg, in the shared suffix order.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ix(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Tank entries name the Numerics assembly. Accessors starts at 33554705 here and steps by
		// 2 from iy onward.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.TankDouble", "QualifiedName", "NationalInstruments.Controls.TankDouble, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554705))};
	}
	/// <summary>
	/// Describes TankSingle.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> iy(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors goes from 33554705 to 33554707 here, and the family keeps that step of 2 up to
		// jg's 33554723.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.TankSingle", "QualifiedName", "NationalInstruments.Controls.TankSingle, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554707))};
	}
	/// <summary>
	/// Describes TankInt64.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> iz(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Only the suffix distinguishes this line from the Tank entries around it.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.TankInt64", "QualifiedName", "NationalInstruments.Controls.TankInt64, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554709))};
	}
	/// <summary>
	/// Describes TankInt32.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ja(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// UniqueIdentifier is null, like every other Tank entry.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.TankInt32", "QualifiedName", "NationalInstruments.Controls.TankInt32, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554711))};
	}
	/// <summary>
	/// Describes TankInt16.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jb(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554713 continues the step of 2 from TankInt32's 33554711.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.TankInt16", "QualifiedName", "NationalInstruments.Controls.TankInt16, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554713))};
	}
	/// <summary>
	/// Describes TankInt8, the last signed Tank entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jc(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The suffix Int8 matches the Gauge, Knob, Meter, Slider and RingSelector families. Only
		// the NumericTextBase entries spell this width SByte.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.TankInt8", "QualifiedName", "NationalInstruments.Controls.TankInt8, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554715))};
	}
	/// <summary>
	/// Describes TankUInt64.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jd(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Unsigned Tank entries jd to jg mirror the unsigned runs of the other named families.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.TankUInt64", "QualifiedName", "NationalInstruments.Controls.TankUInt64, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554717))};
	}
	/// <summary>
	/// Describes TankUInt32.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> je(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// This matches jd except for the suffix in both ControlType and QualifiedName.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.TankUInt32", "QualifiedName", "NationalInstruments.Controls.TankUInt32, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554719))};
	}
	/// <summary>
	/// Describes TankUInt16.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jf(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// Accessors 33554721 is the second to last Tank value; jg closes the run at 33554723.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.TankUInt16", "QualifiedName", "NationalInstruments.Controls.TankUInt16, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554721))};
	}
	/// <summary>
	/// Describes TankUInt8, the last IControlReferenceProxyFactory entry in the class.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jg(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// After this entry only jh remains. jh uses a different contract and a different metadata
		// call, so this is the last line that follows the control-entry pattern.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.TankUInt8", "QualifiedName", "NationalInstruments.Controls.TankUInt8, NationalInstruments.Controls.Numerics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", (object)33554723))};
	}
	/// <summary>
	/// Describes an IInitializeRuntimePanel export instead of a control proxy factory. It is the
	/// only method here without ControlType, QualifiedName or UniqueIdentifier metadata.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jh(
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition _
	)
	{
		// The metadata is built with c(...) rather than e(...) and holds two pairs:
		// ExportTypeIdentity, equal to the contract name as elsewhere, and a CreationPolicy entry
		// set to Shared. The key matches the metadata name MEF uses for part creation policy, and
		// Shared there means one instance per container. Accessors 33554725 is the highest value
		// in the class.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ExecutionFramework.IInitializeRuntimePanel", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.ExecutionFramework.IInitializeRuntimePanel", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554725))};
	}
}
