/*
 * Builds MEF ComposablePartDefinition objects. Each public method makes a single call to
 * CachingStub0.CreatePartDefinition with three arguments: a metadata value, an imports function
 * pointer or IntPtr.Zero, and an exports function pointer. Every metadata value has a "PartType"
 * number. Some methods add a nested "Metadata" entry that holds creation policy, export identifier
 * or code readiness, or a top-level "IsDisposalRequired" flag. The class has no fields, so the
 * methods share no state, can be called in any order, and make a new call to CreatePartDefinition
 * each time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.Core;

/// <summary>
/// Every method is marked unsafe because taking a method's address with &amp; and casting it to a
/// delegate* function pointer type is only allowed in an unsafe context, so the project must
/// compile with unsafe code enabled. The PartType numbers passed by the methods are all distinct
/// and rise from k to an, from 33554434 to 33554505, with gaps.
/// </summary>
public static class PartDefinitions0
{
  /// <summary>
  /// This is the simplest shape. The metadata comes from b with the single pair "PartType" =
  /// 33554434, and IntPtr.Zero fills the imports slot. The methods l, n, o, q, r, s, t, v, w, x,
  /// aa, ae, ah, aj, ak and am share this shape and differ only in the number and the exports
  /// target.
  /// </summary>
  public static unsafe ComposablePartDefinition k()
  {
    // The address of ExportsDefinitions0.ao is cast first to a function pointer from
    // ComposablePartDefinition to IEnumerable<ExportDefinition>, then to IntPtr. The typed cast
    // makes the compiler check ao's signature, so if its parameter or return type changes, this
    // line stops compiling instead of passing a mismatched pointer.
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554434), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.ao));
  }

  /// <summary>
  /// Same shape as k, with PartType 33554435 and exports target ap.
  /// </summary>
  public static unsafe ComposablePartDefinition l()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554435), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.ap));
  }

  /// <summary>
  /// The top-level c call gets two pairs. The first is "Metadata", whose value is a nested c call
  /// holding the CreationPolicy key set to Shared and "ExportIdentifier" set to a GUID string. The
  /// second is "PartType" = 33554436. The key string matches the name MEF uses for part creation
  /// policy, and in MEF Shared asks for one instance per container. The imports slot is still
  /// IntPtr.Zero.
  /// </summary>
  public static unsafe ComposablePartDefinition m()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.c(
          "Metadata", StandardDictionaryGeneratorStub.c(
            "System.ComponentModel.Composition.CreationPolicy",
            (object) CreationPolicy.Shared, "ExportIdentifier",
            (object) "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}"),
          "PartType", (object) 33554436), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.aq));
  }

  /// <summary>
  /// PartType jumps from 33554436 to 33554438, so no method here passes 33554437. Exports target is
  /// ar.
  /// </summary>
  public static unsafe ComposablePartDefinition n()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554438), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.ar));
  }

  /// <summary>
  /// Same shape as k, with PartType 33554439 and exports target at.
  /// </summary>
  public static unsafe ComposablePartDefinition o()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554439), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.at));
  }

  /// <summary>
  /// This is the first method with an imports pointer. The address of ImportsDefinitions0.bt is
  /// cast to a function pointer from ComposablePartDefinition to
  /// IEnumerable&lt;ImportDefinition&gt; and passed where k passes IntPtr.Zero. Its nested
  /// "Metadata" value comes from b with only the CreationPolicy pair set to Shared. z uses the same
  /// shape.
  /// </summary>
  public static unsafe ComposablePartDefinition p()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.c(
          "Metadata", StandardDictionaryGeneratorStub.b(
            "System.ComponentModel.Composition.CreationPolicy",
            (object) CreationPolicy.Shared), "PartType", (object) 33554440),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)
        (&global::ImportsDefinitions0.bt),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.au));
  }

  /// <summary>
  /// Same shape as k, with PartType 33554441 and exports target av.
  /// </summary>
  public static unsafe ComposablePartDefinition q()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554441), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.av));
  }

  /// <summary>
  /// Same shape as k, with PartType 33554442 and exports target aw.
  /// </summary>
  public static unsafe ComposablePartDefinition r()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554442), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.aw));
  }

  /// <summary>
  /// Same shape as k, with PartType 33554443 and exports target ax.
  /// </summary>
  public static unsafe ComposablePartDefinition s()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554443), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.ax));
  }

  /// <summary>
  /// Same shape as k, with PartType 33554444 and exports target ay.
  /// </summary>
  public static unsafe ComposablePartDefinition t()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554444), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.ay));
  }

  /// <summary>
  /// Passes the imports pointer bu, but its metadata holds only the "PartType" pair, with no nested
  /// "Metadata" entry. y, ab, ai, al and an use the same shape.
  /// </summary>
  public static unsafe ComposablePartDefinition u()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554445),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)
        (&global::ImportsDefinitions0.bu),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.az));
  }

  /// <summary>
  /// PartType skips 33554446 and goes to 33554447. Exports target is ba, imports slot is
  /// IntPtr.Zero.
  /// </summary>
  public static unsafe ComposablePartDefinition v()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554447), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.ba));
  }

  /// <summary>
  /// Same shape as k, with PartType 33554448 and exports target bb.
  /// </summary>
  public static unsafe ComposablePartDefinition w()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554448), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.bb));
  }

  /// <summary>
  /// Same shape as k, with PartType 33554449 and exports target bc.
  /// </summary>
  public static unsafe ComposablePartDefinition x()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554449), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.bc));
  }

  /// <summary>
  /// Same shape as u, with PartType 33554450, imports bv and exports bd.
  /// </summary>
  public static unsafe ComposablePartDefinition y()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554450),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)
        (&global::ImportsDefinitions0.bv),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.bd));
  }

  /// <summary>
  /// Same shape as p: nested "Metadata" with CreationPolicy Shared, imports bw, exports be and
  /// PartType 33554451.
  /// </summary>
  public static unsafe ComposablePartDefinition z()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.c(
          "Metadata", StandardDictionaryGeneratorStub.b(
            "System.ComponentModel.Composition.CreationPolicy",
            (object) CreationPolicy.Shared), "PartType", (object) 33554451),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)
        (&global::ImportsDefinitions0.bw),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.be));
  }

  /// <summary>
  /// Same shape as k, with PartType 33554452 and exports target bf.
  /// </summary>
  public static unsafe ComposablePartDefinition aa()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554452), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.bf));
  }

  /// <summary>
  /// PartType goes from 33554452 to 33554455. Like u, it has imports bx and only the PartType pair,
  /// with exports bg.
  /// </summary>
  public static unsafe ComposablePartDefinition ab()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554455),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)
        (&global::ImportsDefinitions0.bx),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.bg));
  }

  /// <summary>
  /// The nested "Metadata" comes from c with CreationPolicy set to Shared and "CodeReadiness" set
  /// to CodeReadiness.Release. Imports are bz and exports bh. ad repeats this metadata and differs
  /// only in PartType 33554459 and the pointers ca and bi.
  /// </summary>
  public static unsafe ComposablePartDefinition ac()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.c(
          "Metadata", StandardDictionaryGeneratorStub.c(
            "System.ComponentModel.Composition.CreationPolicy",
            (object) CreationPolicy.Shared, "CodeReadiness", (object) CodeReadiness.Release),
          "PartType", (object) 33554457),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)
        (&global::ImportsDefinitions0.bz),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.bh));
  }

  /// <summary>
  /// Same metadata as ac, with PartType 33554459, imports ca and exports bi.
  /// </summary>
  public static unsafe ComposablePartDefinition ad()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.c(
          "Metadata", StandardDictionaryGeneratorStub.c(
            "System.ComponentModel.Composition.CreationPolicy",
            (object) CreationPolicy.Shared, "CodeReadiness", (object) CodeReadiness.Release),
          "PartType", (object) 33554459),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)
        (&global::ImportsDefinitions0.ca),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.bi));
  }

  /// <summary>
  /// Same shape as k, with PartType 33554463 and exports target bj.
  /// </summary>
  public static unsafe ComposablePartDefinition ae()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554463), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.bj));
  }

  /// <summary>
  /// This is the only method whose top-level call puts "PartType" (33554469) first. Its second
  /// top-level pair is "IsDisposalRequired" = true rather than a nested "Metadata" entry. Imports
  /// slot is IntPtr.Zero and exports target is bk.
  /// </summary>
  public static unsafe ComposablePartDefinition af()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.c(
          "PartType", (object) 33554469,
          "IsDisposalRequired", (object) true), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.bk));
  }

  /// <summary>
  /// The nested metadata pairs "ExportIdentifier", set to a GUID string, with "CodeReadiness" set
  /// to Release. Unlike m, p, z, ac and ad, it has no CreationPolicy key. It passes imports cb and
  /// exports bl, with PartType 33554477.
  /// </summary>
  public static unsafe ComposablePartDefinition ag()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.c(
          "Metadata", StandardDictionaryGeneratorStub.c(
            "ExportIdentifier",
            (object) "{2810E37E-5BF0-4C80-BE78-18503385BB98}",
            "CodeReadiness", (object) CodeReadiness.Release), "PartType",
          (object) 33554477),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)
        (&global::ImportsDefinitions0.cb),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.bl));
  }

  /// <summary>
  /// Same shape as k, with PartType 33554484 and exports target bm.
  /// </summary>
  public static unsafe ComposablePartDefinition ah()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554484), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.bm));
  }

  /// <summary>
  /// Same shape as u, with PartType 33554485, imports cc and exports bn.
  /// </summary>
  public static unsafe ComposablePartDefinition ai()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554485),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)
        (&global::ImportsDefinitions0.cc),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.bn));
  }

  /// <summary>
  /// Same shape as k, with PartType 33554489 and exports target bo.
  /// </summary>
  public static unsafe ComposablePartDefinition aj()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554489), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.bo));
  }

  /// <summary>
  /// Same shape as k, with PartType 33554493 and exports target bp.
  /// </summary>
  public static unsafe ComposablePartDefinition ak()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554493), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.bp));
  }

  /// <summary>
  /// Same shape as u, with PartType 33554499, imports cd and exports bq.
  /// </summary>
  public static unsafe ComposablePartDefinition al()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554499),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)
        (&global::ImportsDefinitions0.cd),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.bq));
  }

  /// <summary>
  /// Same shape as k, with PartType 33554504 and exports target br.
  /// </summary>
  public static unsafe ComposablePartDefinition am()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554504), IntPtr.Zero,
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.br));
  }

  /// <summary>
  /// This is the last definition and has the highest PartType, 33554505. Like u, it passes an
  /// imports pointer, ce, with only the PartType pair, and its exports target is bs.
  /// </summary>
  public static unsafe ComposablePartDefinition an()
  {
    return
      CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b(
          "PartType", (object) 33554505),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)
        (&global::ImportsDefinitions0.ce),
        (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)
        (&global::ExportsDefinitions0.bs));
  }
}
