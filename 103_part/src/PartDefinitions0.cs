public static partial class PartDefinitions0
{
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @k()
{
// The cast to delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>> makes the
// compiler check that @kk is a static method with exactly that parameter and return type. A change
// to @kk's signature therefore breaks the build here. The further cast to IntPtr drops that type,
// so whatever calls through the pointer must use the same signature: a call through a function
// pointer with a mismatched signature is undefined behaviour.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554438), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@kk));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @l()
{
// (object)33554439 boxes the literal as an Int32. Code that reads the value back must unbox it as
// int: unboxing a boxed Int32 as long or uint throws InvalidCastException.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554439), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@kl));
}
/// <summary>
/// This is the first part in the class that passes both a "Metadata" entry and a real imports
/// function instead of a zero pointer.
/// </summary>
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @m()
{
// @c is called with two key/value pairs. The first is "Metadata", mapped to what @b returns for
// "System.ComponentModel.Composition.CreationPolicy" and Shared; the second is "PartType", mapped
// to 33554440. The creation policy therefore sits one level down, inside the "Metadata" value, not
// beside PartType. ImportsDefinitions0.@vg is checked against the ImportDefinition signature in
// the same way the export pointer is.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@c("Metadata", StandardDictionaryGeneratorStub.@b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554440), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.@vg), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@km));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @n()
{
// PartType jumps from 33554440 to 33554442 here. Across this class the values rise down the file
// with gaps, and each value appears in only one method, so a copied method needs its own value
// rather than a neighbour's.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554442), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@kn));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @o()
{
// Every type name is written with global::, so a namespace or type called System declared near
// this class cannot shadow System.IntPtr or the composition types.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554443), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@ko));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @p()
{
// &ExportsDefinitions0.@kp only takes the address; @kp does not run here. It runs only when
// something calls through the pointer, so an exception thrown inside @kp cannot surface from @p
// itself.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554444), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@kp));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @q()
{
// The zero IntPtr from default(IntPtr) equals IntPtr.Zero. Calling through it would fault, so
// passing zero here depends on the receiver checking for zero before it calls an imports function.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554445), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@kq));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @r()
{
// Keys such as "PartType" are plain string literals. A misspelt key still compiles, and the
// mistake shows only where the key is read back.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554446), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@kr));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @s()
{
// A worked gap: the previous method passes 33554446 and this one 33554450, so 33554447 to 33554449
// are not used anywhere in this class.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554450), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@ks));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @t()
{
// PartType 33554452 pairs with exports function @kt. Export function names here match the method
// name with k in front, as @t with @kt.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554452), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@kt));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @u()
{
// Like the other plain parts, this one passes one pair to @b and no "Metadata" entry, so no
// creation policy is set for it in these arguments.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554454), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@ku));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @v()
{
// Plain part with PartType 33554456. Only @b and the exports pointer vary between this method and
// its plain neighbours.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554456), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@kv));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @w()
{
// From 33554456 to 33554457 the values run consecutively again. @w through @ag mostly differ only
// by one in PartType, with gaps at 33554466 and 33554468 to 33554469.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554457), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@kw));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @x()
{
// Plain part: the exports function is @kx, named to match @x.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554458), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@kx));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @y()
{
// Plain part with PartType 33554459 and exports function @ky.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554459), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@ky));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @z()
{
// Exports function @kz is the last one here whose name follows the k-prefix pattern.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554460), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@kz));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @aa()
{
// Plain part with PartType 33554461; the zero imports pointer and the single @b pair are as in @k.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554461), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@la));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @ab()
{
// @ab pairs with @lb and PartType 33554462. The letter after l follows the second letter of the
// method name only up to @ar.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554462), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lb));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @ac()
{
// Plain part with PartType 33554463 and exports function @lc.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554463), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lc));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @ad()
{
// Plain part with PartType 33554464 and exports function @ld.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554464), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@ld));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @ae()
{
// 33554465 is followed by 33554467 in @af, leaving 33554466 unused in this class.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554465), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@le));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @af()
{
// Plain part with PartType 33554467 and exports function @lf.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554467), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lf));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @ag()
{
// Plain part with PartType 33554470; the next value, in @ah, is 33554472.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554470), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lg));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @ah()
{
// CreationPolicy.Shared is the standard MEF value for a part whose single instance a container
// reuses for every importer. Here it is boxed with (object), so code that reads it back must unbox
// it as CreationPolicy. The imports function is @vh and the exports function is @lh, with PartType
// 33554472.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@c("Metadata", StandardDictionaryGeneratorStub.@b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554472), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.@vh), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lh));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @ai()
{
// Shared part with PartType 33554473. Each of @ah, @ai and @aj names a different imports function
// (@vh, @vi, @vj), so changing one of those functions affects only its own part.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@c("Metadata", StandardDictionaryGeneratorStub.@b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554473), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.@vi), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@li));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @aj()
{
// Shared part with imports @vj and exports @lj, PartType 33554474; the next value, in @ak, jumps
// to 33554480.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@c("Metadata", StandardDictionaryGeneratorStub.@b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554474), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.@vj), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lj));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @ak()
{
// Back to the plain layout: one @b pair and a zero imports pointer, with exports @lk.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554480), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lk));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @al()
{
// Plain part with PartType 33554481 and exports function @ll.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554481), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@ll));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @am()
{
// Plain part with PartType 33554482 and exports function @lm.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554482), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lm));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @an()
{
// Plain part with PartType 33554483 and exports function @ln.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554483), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@ln));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @ao()
{
// Plain part with PartType 33554484 and exports function @lo.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554484), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lo));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @ap()
{
// Plain part with PartType 33554485 and exports function @lp.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554485), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lp));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @aq()
{
// Plain part with PartType 33554486 and exports function @lq.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554486), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lq));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @ar()
{
// Plain part with PartType 33554487 and exports function @lr.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554487), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lr));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @at()
{
// PartType 33554489; 33554488 is not used in this class.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554489), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@ls));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @au()
{
// Plain part with PartType 33554490 and exports function @lt.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554490), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lt));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @av()
{
// Plain part with PartType 33554491 and exports function @lu.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554491), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lu));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @aw()
{
// Plain part with PartType 33554492 and exports function @lv.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554492), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lv));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @ax()
{
// Plain part with PartType 33554494 and exports function @lw.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554494), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lw));
}
/// <summary>
/// This is the only method here that passes an imports function without a "Metadata" entry. It
/// shows that the two arguments are set independently.
/// </summary>
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @ay()
{
// @b gets only the PartType pair (33554496), so no creation policy is given, yet
// ImportsDefinitions0.@vk is passed as a real pointer next to exports @lx.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554496), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.@vk), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lx));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @az()
{
// "Metadata" here holds an "ExportIdentifier" string instead of a creation policy, so this part
// carries no CreationPolicy entry. The string is passed as is, without an (object) cast, because a
// string is already a reference type and needs no boxing. Imports go through @vl and exports
// through @ly.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@c("Metadata", StandardDictionaryGeneratorStub.@b("ExportIdentifier", "{47C2972E-D1AD-445C-B168-CB61FFA094A7}"), "PartType", (object)33554497), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.@vl), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@ly));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @ba()
{
// A shared part with a zero imports pointer. It shows that a "Metadata" entry does not require an
// imports function. PartType is 33554505.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@c("Metadata", StandardDictionaryGeneratorStub.@b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554505), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@lz));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @bb()
{
// Plain part with PartType 33554507 and exports function @ma.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@b("PartType", (object)33554507), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@ma));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @bc()
{
// Shared part with imports @vm and exports @mb, PartType 33554510.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@c("Metadata", StandardDictionaryGeneratorStub.@b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554510), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.@vm), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@mb));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @bd()
{
// Shared part with imports @vn and exports @mc, PartType 33554518.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@c("Metadata", StandardDictionaryGeneratorStub.@b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554518), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.@vn), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@mc));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @be()
{
// Shared part without imports, PartType 33554519. The next method jumps to 33554526.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@c("Metadata", StandardDictionaryGeneratorStub.@b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554519), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@md));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @bf()
{
// Shared part without imports, PartType 33554526 and exports @me.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@c("Metadata", StandardDictionaryGeneratorStub.@b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554526), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@me));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @bg()
{
// The largest gap in the file so far: 33554526 to 33554614.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@c("Metadata", StandardDictionaryGeneratorStub.@b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554614), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@mf));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @bh()
{
// Shared part without imports, PartType 33554620 and exports @mg.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@c("Metadata", StandardDictionaryGeneratorStub.@b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554620), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@mg));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @bi()
{
// Shared part with imports @vo and exports @mh, PartType 33554623.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@c("Metadata", StandardDictionaryGeneratorStub.@b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554623), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.@vo), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@mh));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @bj()
{
// Shared part without imports, PartType 33554628 and exports @mi.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@c("Metadata", StandardDictionaryGeneratorStub.@b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554628), default(global::System.IntPtr), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@mi));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @bk()
{
// Shared part with imports @vp and exports @mj. PartType jumps to 33554810.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@c("Metadata", StandardDictionaryGeneratorStub.@b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554810), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.@vp), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@mj));
}
public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @bl()
{
// @d gets "Metadata" (the shared creation policy as in the other shared parts), "PartType" with
// 33554815, and "IsDisposalRequired" with (object)true. The bool is boxed, so a reader must unbox
// it as bool. Imports use @vq and exports @mk.
return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.@d("Metadata", StandardDictionaryGeneratorStub.@b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554815, "IsDisposalRequired", (object)true), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.@vq), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.@mk));
}
}
