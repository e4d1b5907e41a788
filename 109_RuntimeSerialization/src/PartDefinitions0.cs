/*
 * Supplies composition part definitions through one static factory per part. Each factory hands
 * three arguments to CachingStub0.CreatePartDefinition and returns its result: a metadata value
 * built by StandardDictionaryGeneratorStub from the string "PartType" and an integer, an
 * import-method address, and an export-method address. The export address always points at a
 * static method of ExportsDefinitions0 that takes a ComposablePartDefinition and yields
 * ExportDefinition objects, taken as a managed function pointer and then cast to IntPtr. Only o
 * supplies an import method and extra metadata; every other factory passes IntPtr.Zero for
 * imports. The class has no fields, so nothing is kept between calls and each call reaches
 * CreatePartDefinition again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Every member is marked unsafe because taking a method's address with &amp; into a delegate* type
/// is only allowed in an unsafe context. The project therefore has to build with unsafe code
/// enabled.
/// </summary>
public static class PartDefinitions0
{
    /// <summary>
    /// Tags this part with PartType 33554438, the lowest number in the class, and takes its exports
    /// from SMLinearGradientBrushExports. The delegate* type has to match that method's parameter
    /// and return types exactly, or the address-of expression fails to compile.
    /// </summary>
    public static unsafe ComposablePartDefinition k()
    {
        // IntPtr.Zero fills the import slot, so this part gets no import method. The export
        // pointer loses its signature in the IntPtr cast, so whatever calls it later must use the
        // same ComposablePartDefinition-to-IEnumerable<ExportDefinition> shape.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554438), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SMLinearGradientBrushExports));
    }

    /// <summary>
    /// Same shape as k, with the next number, 33554439, and SMRadialGradientBrushExports as the
    /// export source.
    /// </summary>
    public static unsafe ComposablePartDefinition l()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554439), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SMRadialGradientBrushExports));
    }

    /// <summary>
    /// PartType 33554440, with exports from SMSolidColorBrushExports; only the "PartType" pair goes
    /// to b, with no creation-policy entry.
    /// </summary>
    public static unsafe ComposablePartDefinition m()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554440), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SMSolidColorBrushExports));
    }

    /// <summary>
    /// PartType 33554441, with exports from SMColorExports, and still no import method.
    /// </summary>
    public static unsafe ComposablePartDefinition n()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554441), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SMColorExports));
    }

    /// <summary>
    /// The one factory with richer inputs. StandardDictionaryGeneratorStub.c receives two
    /// string/value pairs: "Metadata" with the result of b over the CreationPolicy key and
    /// CreationPolicy.Shared, and "PartType" with 33554442.
    /// </summary>
    public static unsafe ComposablePartDefinition o()
    {
        // In the composition library, CreationPolicy.Shared means one instance serves all
        // importers. The address of ImportsDefinitions0.ev fills the import slot here instead of
        // IntPtr.Zero, typed to take the part definition and yield ImportDefinition objects, so
        // changing ev's signature breaks this line at compile time.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554442), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ev), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.TagValueConverterExports));
    }

    /// <summary>
    /// PartType 33554444, with exports from PlatformTransformExports. No factory here uses
    /// 33554443, so the numbers are not a dense index over this class.
    /// </summary>
    public static unsafe ComposablePartDefinition p()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554444), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.PlatformTransformExports));
    }

    /// <summary>
    /// The number jumps from p's 33554444 to 33554452 and then rises by one per factory again.
    /// Exports come from SolidColorBrushExports, a different method from m's
    /// SMSolidColorBrushExports.
    /// </summary>
    public static unsafe ComposablePartDefinition q()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554452), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SolidColorBrushExports));
    }

    /// <summary>
    /// PartType 33554453, one above q's, with exports from TimeSpanExports.
    /// </summary>
    public static unsafe ComposablePartDefinition r()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554453), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.TimeSpanExports));
    }

    /// <summary>
    /// PartType 33554454, with exports from NumberExports.
    /// </summary>
    public static unsafe ComposablePartDefinition s()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554454), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.NumberExports));
    }

    /// <summary>
    /// PartType 33554455, with exports from ComplexNumberExports; the later ComplexSingle and
    /// ComplexDouble factories use their own numbers and methods.
    /// </summary>
    public static unsafe ComposablePartDefinition t()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554455), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.ComplexNumberExports));
    }

    /// <summary>
    /// PartType 33554456, with exports from ControlDesignPairExports.
    /// </summary>
    public static unsafe ComposablePartDefinition u()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554456), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.ControlDesignPairExports));
    }

    /// <summary>
    /// PartType 33554457, with exports from GuidExports.
    /// </summary>
    public static unsafe ComposablePartDefinition v()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554457), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.GuidExports));
    }

    /// <summary>
    /// PartType 33554458, with exports from SMFontExports; the plain font factories bs through bv
    /// come later, with separate numbers.
    /// </summary>
    public static unsafe ComposablePartDefinition w()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554458), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SMFontExports));
    }

    /// <summary>
    /// PartType 33554459, with exports from SMThicknessExports.
    /// </summary>
    public static unsafe ComposablePartDefinition x()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554459), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SMThicknessExports));
    }

    /// <summary>
    /// PartType 33554460, with exports from GenericClassRefnumExports.
    /// </summary>
    public static unsafe ComposablePartDefinition y()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554460), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.GenericClassRefnumExports));
    }

    /// <summary>
    /// PartType 33554461, with exports from TagRefnumExports.
    /// </summary>
    public static unsafe ComposablePartDefinition z()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554461), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.TagRefnumExports));
    }

    /// <summary>
    /// PartType 33554462, with exports from StringExports.
    /// </summary>
    public static unsafe ComposablePartDefinition aa()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554462), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.StringExports));
    }

    /// <summary>
    /// PartType 33554463, with exports from DoubleExports, which starts a run of numeric primitive
    /// types through al.
    /// </summary>
    public static unsafe ComposablePartDefinition ab()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554463), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.DoubleExports));
    }

    /// <summary>
    /// PartType 33554464, with exports from Int32Exports.
    /// </summary>
    public static unsafe ComposablePartDefinition ac()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554464), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.Int32Exports));
    }

    /// <summary>
    /// PartType 33554465, with exports from SingleExports.
    /// </summary>
    public static unsafe ComposablePartDefinition ad()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554465), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SingleExports));
    }

    /// <summary>
    /// PartType 33554466, with exports from Int16Exports.
    /// </summary>
    public static unsafe ComposablePartDefinition ae()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554466), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.Int16Exports));
    }

    /// <summary>
    /// PartType 33554467, with exports from Int64Exports.
    /// </summary>
    public static unsafe ComposablePartDefinition af()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554467), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.Int64Exports));
    }

    /// <summary>
    /// PartType 33554468, with exports from UInt32Exports.
    /// </summary>
    public static unsafe ComposablePartDefinition ag()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554468), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.UInt32Exports));
    }

    /// <summary>
    /// PartType 33554469, with exports from UInt16Exports.
    /// </summary>
    public static unsafe ComposablePartDefinition ah()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554469), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.UInt16Exports));
    }

    /// <summary>
    /// PartType 33554470, with exports from UInt64Exports.
    /// </summary>
    public static unsafe ComposablePartDefinition ai()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554470), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.UInt64Exports));
    }

    /// <summary>
    /// PartType 33554471, with exports from ByteExports.
    /// </summary>
    public static unsafe ComposablePartDefinition aj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554471), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.ByteExports));
    }

    /// <summary>
    /// PartType 33554472, with exports from SByteExports.
    /// </summary>
    public static unsafe ComposablePartDefinition ak()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554472), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SByteExports));
    }

    /// <summary>
    /// PartType 33554473, with exports from BooleanExports, which ends the primitive run.
    /// </summary>
    public static unsafe ComposablePartDefinition al()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554473), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.BooleanExports));
    }

    /// <summary>
    /// PartType 33554474, with exports from SMPointExports; bp later handles PointExports under
    /// 33554502.
    /// </summary>
    public static unsafe ComposablePartDefinition am()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554474), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SMPointExports));
    }

    /// <summary>
    /// PartType 33554475, with exports from SMSizeExports, separate from br's SizeExports.
    /// </summary>
    public static unsafe ComposablePartDefinition an()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554475), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SMSizeExports));
    }

    /// <summary>
    /// PartType 33554476, with exports from SMPathGeometryExports.
    /// </summary>
    public static unsafe ComposablePartDefinition ao()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554476), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SMPathGeometryExports));
    }

    /// <summary>
    /// PartType 33554477, with exports from HorizontalAlignmentExports.
    /// </summary>
    public static unsafe ComposablePartDefinition ap()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554477), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.HorizontalAlignmentExports));
    }

    /// <summary>
    /// PartType 33554478, with exports from VerticalAlignmentExports.
    /// </summary>
    public static unsafe ComposablePartDefinition aq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554478), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.VerticalAlignmentExports));
    }

    /// <summary>
    /// PartType 33554479, with exports from TextWrappingExports.
    /// </summary>
    public static unsafe ComposablePartDefinition ar()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554479), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.TextWrappingExports));
    }

    /// <summary>
    /// Follows ar directly, and its number 33554480 is one past ar's 33554479, so the sequence
    /// follows factory order rather than the names. Exports come from StretchExports.
    /// </summary>
    public static unsafe ComposablePartDefinition at()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554480), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.StretchExports));
    }

    /// <summary>
    /// PartType 33554481, with exports from SMStretchExports, kept apart from at's StretchExports.
    /// </summary>
    public static unsafe ComposablePartDefinition au()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554481), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SMStretchExports));
    }

    /// <summary>
    /// PartType 33554482, with exports from SMStretchDirectionExports.
    /// </summary>
    public static unsafe ComposablePartDefinition av()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554482), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SMStretchDirectionExports));
    }

    /// <summary>
    /// PartType 33554483, with exports from SMTextDisplayModeExports.
    /// </summary>
    public static unsafe ComposablePartDefinition aw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554483), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SMTextDisplayModeExports));
    }

    /// <summary>
    /// PartType 33554484, with exports from EmbeddedDrawingImageExports.
    /// </summary>
    public static unsafe ComposablePartDefinition ax()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554484), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.EmbeddedDrawingImageExports));
    }

    /// <summary>
    /// PartType 33554485, with exports from SMEmbeddedImageSourceExports; bn covers
    /// ImageSourceExports under 33554500.
    /// </summary>
    public static unsafe ComposablePartDefinition ay()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554485), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SMEmbeddedImageSourceExports));
    }

    /// <summary>
    /// PartType 33554486, with exports from SMScrollBarVisibilityExports.
    /// </summary>
    public static unsafe ComposablePartDefinition az()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554486), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SMScrollBarVisibilityExports));
    }

    /// <summary>
    /// PartType 33554487, with exports from LineStyleExports.
    /// </summary>
    public static unsafe ComposablePartDefinition ba()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554487), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.LineStyleExports));
    }

    /// <summary>
    /// PartType 33554488, with exports from SystemTypeExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554488), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SystemTypeExports));
    }

    /// <summary>
    /// PartType 33554489, with exports from GuidelineItemSizeModeExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554489), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.GuidelineItemSizeModeExports));
    }

    /// <summary>
    /// PartType 33554490, with exports from GuidelineItemPositionModeExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554490), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.GuidelineItemPositionModeExports));
    }

    /// <summary>
    /// PartType 33554491, with exports from StringDictionaryExports.
    /// </summary>
    public static unsafe ComposablePartDefinition be()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554491), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.StringDictionaryExports));
    }

    /// <summary>
    /// PartType 33554492, with exports from SizingDirectionsExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bf()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554492), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SizingDirectionsExports));
    }

    /// <summary>
    /// PartType 33554493, with exports from WindowTitleOptionExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554493), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.WindowTitleOptionExports));
    }

    /// <summary>
    /// PartType 33554494, with exports from SMTextAlignmentExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554494), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SMTextAlignmentExports));
    }

    /// <summary>
    /// PartType 33554495, with exports from PrecisionDateTimeExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bi()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554495), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.PrecisionDateTimeExports));
    }

    /// <summary>
    /// PartType 33554496, with exports from PrecisionTimeSpanExports, separate from r's
    /// TimeSpanExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554496), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.PrecisionTimeSpanExports));
    }

    /// <summary>
    /// PartType 33554497, with exports from ComplexSingleExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bk()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554497), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.ComplexSingleExports));
    }

    /// <summary>
    /// PartType 33554498, with exports from ComplexDoubleExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bl()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554498), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.ComplexDoubleExports));
    }

    /// <summary>
    /// PartType 33554499, with exports from BrushExports, a separate factory from the specific
    /// brush factories k, l, m and q.
    /// </summary>
    public static unsafe ComposablePartDefinition bm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554499), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.BrushExports));
    }

    /// <summary>
    /// PartType 33554500, with exports from ImageSourceExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bn()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554500), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.ImageSourceExports));
    }

    /// <summary>
    /// PartType 33554501, with exports from DoubleCollectionExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bo()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554501), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.DoubleCollectionExports));
    }

    /// <summary>
    /// PartType 33554502, with exports from PointExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554502), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.PointExports));
    }

    /// <summary>
    /// PartType 33554503, with exports from RectExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554503), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.RectExports));
    }

    /// <summary>
    /// PartType 33554504, with exports from SizeExports.
    /// </summary>
    public static unsafe ComposablePartDefinition br()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554504), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.SizeExports));
    }

    /// <summary>
    /// PartType 33554505, with exports from FontFamilyExports; bt, bu and bv continue with 33554506
    /// through 33554508.
    /// </summary>
    public static unsafe ComposablePartDefinition bs()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554505), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.FontFamilyExports));
    }

    /// <summary>
    /// PartType 33554506, with exports from FontWeightExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bt()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554506), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.FontWeightExports));
    }

    /// <summary>
    /// PartType 33554507, with exports from FontStyleExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554507), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.FontStyleExports));
    }

    /// <summary>
    /// PartType 33554508, with exports from FontStretchExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bv()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554508), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.FontStretchExports));
    }

    /// <summary>
    /// PartType 33554509, with exports from ColorExports, separate from n's SMColorExports under
    /// 33554441.
    /// </summary>
    public static unsafe ComposablePartDefinition bw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554509), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.ColorExports));
    }

    /// <summary>
    /// PartType 33554510, with exports from KeyTimeExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bx()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554510), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.KeyTimeExports));
    }

    /// <summary>
    /// Comes right after bx and takes 33554511, one above bx's 33554510. Exports come from
    /// DurationExports.
    /// </summary>
    public static unsafe ComposablePartDefinition bz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554511), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.DurationExports));
    }

    /// <summary>
    /// PartType 33554512, with exports from RepeatBehaviorExports.
    /// </summary>
    public static unsafe ComposablePartDefinition ca()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554512), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.RepeatBehaviorExports));
    }

    /// <summary>
    /// PartType 33554513, with exports from PropertyPathExports.
    /// </summary>
    public static unsafe ComposablePartDefinition cb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554513), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.PropertyPathExports));
    }

    /// <summary>
    /// Holds the highest number here, 33554514. From q to this factory the values run without gaps,
    /// 33554452 through 33554514, which is 63 values for 63 factories. Exports come from
    /// FeatureTogglesProviderExports.
    /// </summary>
    public static unsafe ComposablePartDefinition cc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554514), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&NationalInstruments.RuntimeSerialization.ExportsDefinitions0.FeatureTogglesProviderExports));
    }
}
