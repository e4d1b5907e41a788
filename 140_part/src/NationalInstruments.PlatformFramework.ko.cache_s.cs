/*
 * Builds MEF part definitions, one for each public static method, each by a single call to
 * CachingStub0.CreatePartDefinition. Each call passes three arguments. The first is a metadata
 * argument built by StandardDictionaryGeneratorStub that always has a "PartType" name with a boxed
 * integer. The second and third are the raw addresses of static methods in ImportsDefinitions0 and
 * ExportsDefinitions0, cast to IntPtr and typed as taking the definition and returning its import
 * or export definitions; parts with no imports function pass a zero IntPtr in the imports slot.
 * The class has no fields, so the methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// All 57 methods follow one pattern. When a part has a "Metadata" entry, the outer call is to c
/// with Metadata and PartType pairs, otherwise to b with PartType alone. PartType values rise
/// strictly down the class and never repeat. Each method points at its own exports function, taken
/// in name order from qe through si.
/// </summary>
public static class PartDefinitions0
{
  /// <summary>
  /// Adds a Metadata entry holding an ExportIdentifier string, and is the first of the ten methods
  /// here that pass an imports function, aad. Each target must be a static method whose signature
  /// matches its delegate* type exactly, because the cast to IntPtr drops that type and nothing
  /// after it can check the match.
  /// </summary>
  public unsafe static ComposablePartDefinition dn()
  {
    // Taking a method's address with & is allowed only in an unsafe context, which the method's
    // modifier provides; the (object) cast boxes the PartType integer so it is passed as an object
    // value.
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{BD6A09BF-0697-47DF-B271-2EF996783BA9}"), "PartType", (object) 33555359), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ImportDefinition>>) (&ImportsDefinitions0.aad), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qe));
  }

  /// <summary>
  /// Carries PartType alone but still passes both an imports function, aae, and an exports
  /// function, qf.
  /// </summary>
  public static unsafe ComposablePartDefinition dp()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555360), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ImportDefinition>>) (&ImportsDefinitions0.aae), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qf));
  }

  /// <summary>
  /// The inner Metadata pair uses the name MEF defines for a part's creation policy, set to Shared.
  /// Under MEF's rules, a shared part yields one instance per container, handed to every importer.
  /// </summary>
  public static unsafe ComposablePartDefinition dq()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "PartType", (object) 33555362), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ImportDefinition>>) (&ImportsDefinitions0.aaf), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qg));
  }

  /// <summary>
  /// Same shape as dq, with a shared policy and an imports function; only the PartType and the
  /// targets aag and qh differ.
  /// </summary>
  public static unsafe ComposablePartDefinition dr()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "PartType", (object) 33555370), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ImportDefinition>>) (&ImportsDefinitions0.aag), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qh));
  }

  /// <summary>
  /// First part without an imports function.
  /// </summary>
  public static unsafe ComposablePartDefinition ds()
  {
    // new IntPtr() equals IntPtr.Zero, so the imports slot holds no address, while the exports
    // slot still gets qi.
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555371), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qi));
  }

  /// <summary>
  /// Its Metadata pair is RootContainer with a null value, boxed as object, rather than a creation
  /// policy; no imports address is passed.
  /// </summary>
  public static unsafe ComposablePartDefinition dt()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("RootContainer", (object) null), "PartType", (object) 33555412), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qj));
  }

  /// <summary>
  /// From here through eq, every part except dw and ee carries PartType alone and passes a zero
  /// imports slot.
  /// </summary>
  public static unsafe ComposablePartDefinition du()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555436), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qk));
  }

  public static unsafe ComposablePartDefinition dv()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555440), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.ql));
  }

  /// <summary>
  /// One of only two parts in the du to eq run with a Metadata entry, here just the Shared creation
  /// policy.
  /// </summary>
  public static unsafe ComposablePartDefinition dw()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "PartType", (object) 33555444), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qm));
  }

  public static unsafe ComposablePartDefinition dx()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555447), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qn));
  }

  /// <summary>
  /// PartType jumps by 22 from dx's 33555447 to 33555469; nothing in this class relies on the
  /// values being adjacent, only on their order.
  /// </summary>
  public static unsafe ComposablePartDefinition dy()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555469), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qo));
  }

  public static unsafe ComposablePartDefinition dz()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555473), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qp));
  }

  public static unsafe ComposablePartDefinition ea()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555474), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qq));
  }

  public static unsafe ComposablePartDefinition eb()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555485), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qr));
  }

  public static unsafe ComposablePartDefinition ec()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555486), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qs));
  }

  public static unsafe ComposablePartDefinition ed()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555496), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qt));
  }

  /// <summary>
  /// The only part whose inner Metadata argument is built by c with two name/value pairs,
  /// CreationPolicy.Shared and RootContainer, instead of by b with one.
  /// </summary>
  public static unsafe ComposablePartDefinition ee()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared, "RootContainer", (object) ""), "PartType", (object) 33555498), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qu));
  }

  public static unsafe ComposablePartDefinition ef()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555512), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qv));
  }

  public static unsafe ComposablePartDefinition eg()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555514), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qw));
  }

  public static unsafe ComposablePartDefinition eh()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555536), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qx));
  }

  /// <summary>
  /// ei through el take the consecutive PartType values 33555537 to 33555540, together with the
  /// consecutive exports functions qy, qz, ra and rb.
  /// </summary>
  public static unsafe ComposablePartDefinition ei()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555537), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qy));
  }

  public static unsafe ComposablePartDefinition ej()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555538), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.qz));
  }

  public static unsafe ComposablePartDefinition ek()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555539), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.ra));
  }

  public static unsafe ComposablePartDefinition el()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555540), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rb));
  }

  public static unsafe ComposablePartDefinition em()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555546), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rc));
  }

  public static unsafe ComposablePartDefinition en()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555549), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rd));
  }

  public static unsafe ComposablePartDefinition eo()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555551), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.re));
  }

  public static unsafe ComposablePartDefinition ep()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555556), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rf));
  }

  public static unsafe ComposablePartDefinition eq()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555566), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rg));
  }

  /// <summary>
  /// The imports pointers advance only on parts that use them: dr took aag and this part takes aah,
  /// although 25 parts lie between them.
  /// </summary>
  public static unsafe ComposablePartDefinition er()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555596), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ImportDefinition>>) (&ImportsDefinitions0.aah), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rh));
  }

  /// <summary>
  /// es through fd return to the plain pattern, with PartType only and a zero imports slot.
  /// </summary>
  public static unsafe ComposablePartDefinition es()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555607), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.ri));
  }

  public static unsafe ComposablePartDefinition et()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555608), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rj));
  }

  public static unsafe ComposablePartDefinition eu()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555614), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rk));
  }

  public static unsafe ComposablePartDefinition ev()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555615), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rl));
  }

  public static unsafe ComposablePartDefinition ew()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555618), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rm));
  }

  /// <summary>
  /// PartType jumps by 51 here, from ew's 33555618 to 33555669, the widest gap so far in the class.
  /// </summary>
  public static unsafe ComposablePartDefinition ex()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555669), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rn));
  }

  public static unsafe ComposablePartDefinition ey()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555730), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.ro));
  }

  public static unsafe ComposablePartDefinition ez()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555756), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rp));
  }

  public static unsafe ComposablePartDefinition fa()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555762), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rq));
  }

  public static unsafe ComposablePartDefinition fb()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555773), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rr));
  }

  public static unsafe ComposablePartDefinition fc()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555775), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rs));
  }

  public static unsafe ComposablePartDefinition fd()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555776), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rt));
  }

  /// <summary>
  /// The imports and exports names move on separately: aai is the sixth imports function, while ru
  /// is the forty-third exports function, matching this method's place in the class.
  /// </summary>
  public static unsafe ComposablePartDefinition fe()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555802), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ImportDefinition>>) (&ImportsDefinitions0.aai), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.ru));
  }

  public static unsafe ComposablePartDefinition ff()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555819), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rv));
  }

  /// <summary>
  /// Shared policy again, but unlike dq and dr, with no imports address.
  /// </summary>
  public static unsafe ComposablePartDefinition fg()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "PartType", (object) 33555845), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rw));
  }

  /// <summary>
  /// fh and fi are adjacent parts that both pass imports functions, aaj and aak, each paired with
  /// its own exports function.
  /// </summary>
  public static unsafe ComposablePartDefinition fh()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555854), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ImportDefinition>>) (&ImportsDefinitions0.aaj), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rx));
  }

  public static unsafe ComposablePartDefinition fi()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555894), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ImportDefinition>>) (&ImportsDefinitions0.aak), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.ry));
  }

  /// <summary>
  /// fj and fk go back to PartType alone and a zero imports slot.
  /// </summary>
  public static unsafe ComposablePartDefinition fj()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555930), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.rz));
  }

  public static unsafe ComposablePartDefinition fk()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555933), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.sa));
  }

  /// <summary>
  /// Passes imports function aal, the ninth of the ten.
  /// </summary>
  public static unsafe ComposablePartDefinition fl()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555952), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ImportDefinition>>) (&ImportsDefinitions0.aal), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.sb));
  }

  public static unsafe ComposablePartDefinition fm()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555976), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.sc));
  }

  public static unsafe ComposablePartDefinition fn()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33555992), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.sd));
  }

  public static unsafe ComposablePartDefinition fo()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33556019), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.se));
  }

  /// <summary>
  /// Its creation policy is NonShared, which under MEF's rules gives each import a new instance of
  /// the part. fp and fq are the only parts here with this policy.
  /// </summary>
  public static unsafe ComposablePartDefinition fp()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.NonShared), "PartType", (object) 33556051), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.sf));
  }

  /// <summary>
  /// Same metadata shape as fp, with PartType 33556052 directly after fp's 33556051 and exports
  /// function sg after sf.
  /// </summary>
  public static unsafe ComposablePartDefinition fq()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.NonShared), "PartType", (object) 33556052), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.sg));
  }

  /// <summary>
  /// Plain PartType-only part between the two NonShared parts and the final shared one.
  /// </summary>
  public static unsafe ComposablePartDefinition fr()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33556069), new IntPtr(), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.sh));
  }

  /// <summary>
  /// Joins dq and dr as the only parts with both a Shared policy and an imports function. aam is
  /// the last of the ten imports functions and si the last of the 57 exports functions.
  /// </summary>
  public static unsafe ComposablePartDefinition fs()
  {
    return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "PartType", (object) 33556078), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ImportDefinition>>) (&ImportsDefinitions0.aam), (IntPtr) (delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.si));
  }
}
