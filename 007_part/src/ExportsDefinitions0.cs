/// <summary>
/// Builds MEF export definitions from literal data: each static method takes the
/// ComposablePartDefinition it is asked about and returns a new one-element ExportDefinition array.
/// Every element comes from CachingStub0.CreateExportDefinition, which is given that part and a
/// StandardDictionaryGeneratorStub call over three key/value pairs: ContractName, Metadata and
/// Accessors. Metadata is itself the result of a nested StandardDictionaryGeneratorStub call,
/// evaluated first as an argument. The methods share no state and never call one another, so they
/// can run in any order and any number of times, and each call builds its arrays afresh. In every
/// method the metadata's ExportTypeIdentity string equals the ContractName string, and no two
/// methods pass the same Accessors integer.
/// </summary>
internal static class ExportsDefinitions0
{
	/// <summary>
	/// Describes the export with the most metadata in the class, under the IFeatureTogglesProvider
	/// contract. It is the only method whose metadata goes through the i call, which receives eight
	/// key/value pairs. The part argument is never inspected here and is handed on unchanged to
	/// CreateExportDefinition, so handling of a null part rests with that method. Its Accessors
	/// value, 33554434, is the lowest in the class and is passed through exactly as written.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Weight is the double literal 0.0, not an integer. Every array-valued entry holds exactly
		// one element: FeatureCategory and FeatureName each hold a single null,
		// FeatureTogglePreferenceName holds one preference name, and both readiness arrays hold
		// the integer 2. RequiredFeatureToggles is an array of string sequences whose only
		// sequence is empty, so it names no required toggle. Its declared element type is
		// IEnumerable<string>, even though the value inside is a string array.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", StandardDictionaryGeneratorStub.i("Weight", 0.0, "FeatureCategory", new string[]
			{
				null
			}, "FeatureName", new string[]
			{
				null
			}, "FeatureTogglePreferenceName", new string[]
			{
				"PanelRuntime.FeatureToggle.FrontPanelResizePrototype"
			}, "RequiredFeatureToggles", new global::System.Collections.Generic.IEnumerable<string>[]
			{
				new string[0]
			}, "EnabledAtReadiness", new int[]
			{
				2
			}, "UserVisibleAtReadiness", new int[]
			{
				2
			}, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", 33554434))
		};
	}

	/// <summary>
	/// Exports the IInitializeRuntimePanel contract with metadata of one pair, ExportTypeIdentity
	/// alone. This fits the pattern of the whole class: b is called only with one pair, d only with
	/// three, e only with four and i only with eight, so changing the number of metadata keys means
	/// choosing a different call.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Like every method in the class, this allocates a new array on each call, so a caller
		// that keeps or overwrites elements of the returned sequence does not affect what later
		// calls return.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ExecutionFramework.IInitializeRuntimePanel", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ExecutionFramework.IInitializeRuntimePanel"), "Accessors", 33554435))
		};
	}

	/// <summary>
	/// First of several exports that share the IControlReferenceProxyFactory contract name. Only
	/// their ControlType and QualifiedName metadata tell them apart; here the control type is
	/// FrontPanelCanvas. UniqueIdentifier is null in each of these factory exports.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// QualifiedName spells ControlType out in assembly-qualified form: the type name, then the
		// assembly name, version, culture and public key token. Renaming or moving the control
		// type therefore means changing both strings together.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.PanelRuntime.FrontPanelCanvas", "QualifiedName", "NationalInstruments.PanelRuntime.FrontPanelCanvas, NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554441))
		};
	}

	/// <summary>
	/// Factory export for WindowRuntimeMenu. Its QualifiedName names a different assembly from the
	/// one in bx, so the control types behind this one contract are not all in one assembly.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.Controls.WindowRuntimeMenu", "QualifiedName", "NationalInstruments.Controls.WindowRuntimeMenu, NationalInstruments.Core, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554454))
		};
	}

	/// <summary>
	/// Factory export for PanelExecutionWindow, which is in the same assembly as FrontPanelCanvas
	/// in bx. The four metadata keys come in the same order as in the other e calls: ControlType,
	/// QualifiedName, UniqueIdentifier, ExportTypeIdentity.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ca(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "NationalInstruments.PanelRuntime.PanelExecutionWindow", "QualifiedName", "NationalInstruments.PanelRuntime.PanelExecutionWindow, NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554457))
		};
	}

	/// <summary>
	/// Exports RemotePanelManager under a contract named after that class itself rather than an
	/// interface. Since MEF matches imports by contract name, an importer has to ask for this class
	/// name. The metadata is again the single ExportTypeIdentity pair.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.RemotePanelManager", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.PanelRuntime.RemotePanelManager"), "Accessors", 33554464))
		};
	}

	/// <summary>
	/// Factory export whose ControlType is the WPF TextBlock, a framework type from
	/// PresentationFramework rather than one of the panel types. Its QualifiedName therefore
	/// carries that framework assembly's identity instead of the program's own.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "System.Windows.Controls.TextBlock", "QualifiedName", "System.Windows.Controls.TextBlock, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554466))
		};
	}

	/// <summary>
	/// Factory export keyed to System.Object, the base of every .NET type, unlike the specific
	/// control types in bx, bz, ca and cc. This code only records the name, and leaves any matching
	/// of objects to factories to whatever reads the metadata.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "Metadata", StandardDictionaryGeneratorStub.e("ControlType", "System.Object", "QualifiedName", "System.Object, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", "UniqueIdentifier", null, "ExportTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory"), "Accessors", 33554481))
		};
	}

	/// <summary>
	/// Exports ControlReferenceProxyManager with its own class name as the contract, in the same
	/// one-pair metadata shape as cb.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ce(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelRuntime.ControlReferenceProxyManager", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.PanelRuntime.ControlReferenceProxyManager"), "Accessors", 33554484))
		};
	}

	/// <summary>
	/// Exports IPanelReferenceProvider with only the ExportTypeIdentity pair. It is the last export
	/// in the class whose contract is not TypeConverter.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ExecutionFramework.IPanelReferenceProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ExecutionFramework.IPanelReferenceProvider"), "Accessors", 33554488))
		};
	}

	/// <summary>
	/// Starts the run of TypeConverter exports that fills the rest of the class. All of them use
	/// System.ComponentModel.TypeConverter as the contract, so only ConvertedType (the full type
	/// name) and ConvertedTypeTag tell them apart. From here on the Accessors values rise by
	/// exactly one per method, from 33554513 here to 33554564 in eg.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Here the tag, ArcSweep, is the last segment of the converted type's name. Most entries
		// follow that pattern, but cy, cz, dp, dr and ds use tags that differ from it, so a tag
		// cannot be derived from the type name.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.ArcSweep", "ConvertedTypeTag", "ArcSweep", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554513))
		};
	}

	/// <summary>
	/// Converter entry for NumericPointerCoercionMode. As in every converter entry, the metadata
	/// call takes three pairs, with ExportTypeIdentity last and equal to the contract name.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ch(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.NumericPointerCoercionMode", "ConvertedTypeTag", "NumericPointerCoercionMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554514))
		};
	}

	/// <summary>
	/// Converter entry for SpeedometerScaleType. Its Accessors value, 33554515, is two above cg's,
	/// matching the step of one per method through this block.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ci(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.SpeedometerScaleType", "ConvertedTypeTag", "SpeedometerScaleType", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554515))
		};
	}

	/// <summary>
	/// Converter entry for PointShape. Type and tag are separate literals, so a rename of the type
	/// updates ConvertedType on its own, and ConvertedTypeTag only if it is edited too.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.PointShape", "ConvertedTypeTag", "PointShape", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554516))
		};
	}

	/// <summary>
	/// Converter entry for ListBoxSelectionMode. Its tag repeats the type's last name segment
	/// exactly, as in most of this block.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ck(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.ListBoxSelectionMode", "ConvertedTypeTag", "ListBoxSelectionMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554517))
		};
	}

	/// <summary>
	/// Converter entry for RangeAdjuster. It sits beside the other Range-prefixed entries, cn and
	/// co, but each has its own type string and tag.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.RangeAdjuster", "ConvertedTypeTag", "RangeAdjuster", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554518))
		};
	}

	/// <summary>
	/// The converted type is in the Controls.Rendering namespace, yet its tag is only FillBaseline,
	/// so tags do not record which namespace a type comes from. The same holds for cv and cw.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.Rendering.FillBaseline", "ConvertedTypeTag", "FillBaseline", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554519))
		};
	}

	/// <summary>
	/// Converter entry for RangeDivisionsMode, with Accessors 33554520 following cm's 33554519.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.RangeDivisionsMode", "ConvertedTypeTag", "RangeDivisionsMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554520))
		};
	}

	/// <summary>
	/// Converter entry for RangeScaleKind. cp registers AngularScaleKind next, a separate type with
	/// its own tag.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> co(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.RangeScaleKind", "ConvertedTypeTag", "RangeScaleKind", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554521))
		};
	}

	/// <summary>
	/// Converter entry for AngularScaleKind, the angular partner to RangeScaleKind in co. Both keep
	/// the plain last-segment tag.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.AngularScaleKind", "ConvertedTypeTag", "AngularScaleKind", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554522))
		};
	}

	/// <summary>
	/// Converter entry for RelativeOrientation. This is a different type from SMOrientation, which
	/// dl and dr register.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.RelativeOrientation", "ConvertedTypeTag", "RelativeOrientation", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554523))
		};
	}

	/// <summary>
	/// Converter entry for ArrowDirection from the Controls namespace. ArrowLocation and ArrowShape
	/// in ea and eb come from the Core namespace instead.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.ArrowDirection", "ConvertedTypeTag", "ArrowDirection", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554524))
		};
	}

	/// <summary>
	/// ConvertedType is the WPF ClickMode enumeration from System.Windows.Controls, so converter
	/// entries are not limited to the program's own namespaces. cx, db, dp and ec register other
	/// framework types in the same way.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Controls.ClickMode", "ConvertedTypeTag", "ClickMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554525))
		};
	}

	/// <summary>
	/// Converter entry for CompassInteractionModes, one of several InteractionModes types in this
	/// block that each get their own entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ct(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.CompassInteractionModes", "ConvertedTypeTag", "CompassInteractionModes", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554526))
		};
	}

	/// <summary>
	/// Converter entry for DigitalPlotDisplayMode, from the plain Controls namespace, unlike the
	/// two Digital entries that follow it.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.DigitalPlotDisplayMode", "ConvertedTypeTag", "DigitalPlotDisplayMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554527))
		};
	}

	/// <summary>
	/// Converter entry for DigitalRenderMode in Controls.Rendering. Its tag keeps the Digital
	/// prefix, which keeps it apart from the RenderMode tag in dn.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.Rendering.DigitalRenderMode", "ConvertedTypeTag", "DigitalRenderMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554528))
		};
	}

	/// <summary>
	/// Converter entry for DigitalTransitionLocation, the third entry taken from the
	/// Controls.Rendering namespace.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.Rendering.DigitalTransitionLocation", "ConvertedTypeTag", "DigitalTransitionLocation", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554529))
		};
	}

	/// <summary>
	/// ConvertedType is the WPF Dock enumeration from System.Windows.Controls, another framework
	/// type that is given a converter export here.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Controls.Dock", "ConvertedTypeTag", "Dock", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554530))
		};
	}

	/// <summary>
	/// The tag drops the Platform prefix, giving LineJoinStyle for PlatformLineJoinStyle. A lookup
	/// by tag would use the shorter name, and a lookup by type name the longer one.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.PlatformLineJoinStyle", "ConvertedTypeTag", "LineJoinStyle", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554531))
		};
	}

	/// <summary>
	/// Same prefix-dropping rule as cy: PlatformLineCapStyle is tagged LineCapStyle.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.PlatformLineCapStyle", "ConvertedTypeTag", "LineCapStyle", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554532))
		};
	}

	/// <summary>
	/// Converter entry for HorizontalLocation, tagged with its plain last name segment.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> da(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.HorizontalLocation", "ConvertedTypeTag", "HorizontalLocation", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554533))
		};
	}

	/// <summary>
	/// ConvertedType is System.Windows.Visibility. dm registers a separate SMVisibility type with
	/// its own tag, and the two stay distinct entries because their type strings differ.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> db(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Visibility", "ConvertedTypeTag", "Visibility", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554534))
		};
	}

	/// <summary>
	/// Converter entry for MechanicalAction, with Accessors 33554535.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.MechanicalAction", "ConvertedTypeTag", "MechanicalAction", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554535))
		};
	}

	/// <summary>
	/// Converter entry for NumericPointerInteractionModes, separate from the
	/// NumericPointerCoercionMode entry in ch.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.NumericPointerInteractionModes", "ConvertedTypeTag", "NumericPointerInteractionModes", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554536))
		};
	}

	/// <summary>
	/// Converter entry for OdometerInteractionModes, tagged with its full short name.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> de(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.OdometerInteractionModes", "ConvertedTypeTag", "OdometerInteractionModes", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554537))
		};
	}

	/// <summary>
	/// Converter entry for RadixBase, with Accessors 33554538.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> df(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.RadixBase", "ConvertedTypeTag", "RadixBase", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554538))
		};
	}

	/// <summary>
	/// Converter entry for TextEditMode, tagged with its last name segment.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.TextEditMode", "ConvertedTypeTag", "TextEditMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554539))
		};
	}

	/// <summary>
	/// Converter entry for RelativeLocation. This is distinct from HorizontalLocation in da, and
	/// from RelativeOrientation in cq.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.RelativeLocation", "ConvertedTypeTag", "RelativeLocation", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554540))
		};
	}

	/// <summary>
	/// Converter entry for SelectorInteractionModes. The next method covers SelectorVisualMode, a
	/// second Selector type with its own entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> di(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.SelectorInteractionModes", "ConvertedTypeTag", "SelectorInteractionModes", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554541))
		};
	}

	/// <summary>
	/// Converter entry for SelectorVisualMode, with Accessors 33554542.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.SelectorVisualMode", "ConvertedTypeTag", "SelectorVisualMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554542))
		};
	}

	/// <summary>
	/// Converter entry for TimeStampTextBoxInteractionModes, the longest tag in the class, kept
	/// verbatim from the type name.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.TimeStampTextBoxInteractionModes", "ConvertedTypeTag", "TimeStampTextBoxInteractionModes", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554543))
		};
	}

	/// <summary>
	/// First of two entries that name SMOrientation as the converted type. This one uses the tag
	/// SMOrientation; dr repeats the same type with the tag Orientation, so the pair differ only in
	/// tag and Accessors value.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMOrientation", "ConvertedTypeTag", "SMOrientation", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554544))
		};
	}

	/// <summary>
	/// Converter entry for SMVisibility from the Core namespace, separate from the framework
	/// Visibility entry in db.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMVisibility", "ConvertedTypeTag", "SMVisibility", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554545))
		};
	}

	/// <summary>
	/// RenderMode here is from the Controls namespace and is a separate entry from
	/// DigitalRenderMode in cv, which is in Controls.Rendering. Their tags differ as well.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.RenderMode", "ConvertedTypeTag", "RenderMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554546))
		};
	}

	/// <summary>
	/// ConvertedType is System.TypeCode, but the tag is the shorter Type, one of the few entries
	/// whose tag is not the type's last name segment.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.TypeCode", "ConvertedTypeTag", "Type", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554547))
		};
	}

	/// <summary>
	/// The converted type is an interface, IRange from Controls.Primitives, rather than an
	/// enumeration or class. The metadata holds only its name, so this code draws no line between
	/// the two kinds.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.Primitives.IRange", "ConvertedTypeTag", "IRange", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554548))
		};
	}

	/// <summary>
	/// Second SMOrientation entry, tagged Orientation. Its ConvertedType string is identical to
	/// dl's, so anything that keys converters on ConvertedType alone would find two entries for one
	/// type.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMOrientation", "ConvertedTypeTag", "Orientation", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554549))
		};
	}

	/// <summary>
	/// ClusterAutoArrange is tagged AutoArrange, dropping the Cluster prefix, much as cy and cz
	/// drop Platform.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ds(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.ClusterAutoArrange", "ConvertedTypeTag", "AutoArrange", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554550))
		};
	}

	/// <summary>
	/// Converter entry for NumericTextBoxInteractionModes, with Accessors 33554551.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.NumericTextBoxInteractionModes", "ConvertedTypeTag", "NumericTextBoxInteractionModes", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554551))
		};
	}

	/// <summary>
	/// Converter entry for PathSelectorInteractionModes. It is separate from
	/// SelectorInteractionModes in di even though the names overlap.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> du(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.PathSelectorInteractionModes", "ConvertedTypeTag", "PathSelectorInteractionModes", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554552))
		};
	}

	/// <summary>
	/// Converter entry for BrowseOption, tagged with its last name segment.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.BrowseOption", "ConvertedTypeTag", "BrowseOption", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554553))
		};
	}

	/// <summary>
	/// Converter entry for MultipleSelectionModes, separate from ListBoxSelectionMode in ck.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.MultipleSelectionModes", "ConvertedTypeTag", "MultipleSelectionModes", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554554))
		};
	}

	/// <summary>
	/// Converter entry for LEDShape, the first of a group of Core shape types that continues with
	/// ButtonShape and SwitchShape.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.LEDShape", "ConvertedTypeTag", "LEDShape", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554555))
		};
	}

	/// <summary>
	/// Converter entry for ButtonShape from the Core namespace, with Accessors 33554556.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.ButtonShape", "ConvertedTypeTag", "ButtonShape", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554556))
		};
	}

	/// <summary>
	/// Converter entry for SwitchShape, the last of the three Core shape entries.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SwitchShape", "ConvertedTypeTag", "SwitchShape", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554557))
		};
	}

	/// <summary>
	/// Converter entry for ArrowLocation from the Core namespace, next to ArrowShape in eb.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ea(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.ArrowLocation", "ConvertedTypeTag", "ArrowLocation", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554558))
		};
	}

	/// <summary>
	/// Converter entry for ArrowShape, with Accessors 33554559.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> eb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.ArrowShape", "ConvertedTypeTag", "ArrowShape", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554559))
		};
	}

	/// <summary>
	/// ConvertedType is ListSortDirection from System.ComponentModel, the same namespace as the
	/// TypeConverter contract itself.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ec(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.ComponentModel.ListSortDirection", "ConvertedTypeTag", "ListSortDirection", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554560))
		};
	}

	/// <summary>
	/// Accessors 33554561 keeps the step of one per method in this block.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ed(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "", "ConvertedTypeTag", "", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554561))
		};
	}

	/// <summary>
	/// Converter entry for ArrayElementIndex, the only converted type here from the DataValues
	/// namespace.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ee(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.DataValues.ArrayElementIndex", "ConvertedTypeTag", "ArrayElementIndex", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554562))
		};
	}

	/// <summary>
	/// Converter entry for DataGridLength, one of two DataGrid types that close the class.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ef(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.DataGridLength", "ConvertedTypeTag", "DataGridLength", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554563))
		};
	}

	/// <summary>
	/// Last converter entry, for DataGridColumnSizeMode. Its Accessors value, 33554564, is the
	/// highest in the class.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> eg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.DataGridColumnSizeMode", "ConvertedTypeTag", "DataGridColumnSizeMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554564))
		};
	}
}
