  /*
   * Builds MEF part descriptions from constant data: each parameterless method passes
   * CachingStub0.CreatePartDefinition a value built from the key "PartType" and a fixed integer, a
   * pointer slot that is either IntPtr.Zero or an import-producing method, and a pointer to an
   * export-producing method in ExportsDefinitions0. The methods share no state and need no call
   * order; a call depends only on its own literals and on the static methods it points to. Most
   * parts leave the second pointer as IntPtr.Zero, while rr and rs point it into
   * ImportsDefinitions0. From ro onward some parts also carry a "Metadata" entry, holding either
   * the shared creation policy or an export identifier string.
   */
  using System;
  using System.Collections.Generic;
  using System.ComponentModel.Composition;
  using System.ComponentModel.Composition.Primitives;
  using NationalInstruments.ExtensibilityHelpers;

  public static partial class PartDefinitions0
  {
      /// <summary>
      /// Every factory is marked unsafe because taking the address of a static method with &amp;
      /// and using a delegate* function pointer type is only allowed in an unsafe context; removing
      /// the modifier stops the file from compiling.
      /// </summary>
      public static unsafe ComposablePartDefinition qh()
      {
          // The function pointer type fixes the target's signature at compile time, so
          // ExportsDefinitions0.ail must be a static method that takes a ComposablePartDefinition
          // and returns IEnumerable<ExportDefinition>, and a mismatch fails the build. Once cast
          // to IntPtr, though, the pointer carries no type, so the callee relies on the argument
          // position alone. The (object) cast boxes the integer, and IntPtr.Zero leaves the second
          // pointer null.
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556003), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ail);
      }

      /// <summary>
      /// From qh through rn, each method adds one to the PartType integer, from 33556003 up to
      /// 33556035, and moves the export target one name along, from ail to ajr. Nothing in the call
      /// ties an integer to its export method, so inserting or reordering methods must keep each
      /// pair together by hand.
      /// </summary>
      public static unsafe ComposablePartDefinition qi()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556004), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.aim);
      }

      public static unsafe ComposablePartDefinition qj()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556005), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ain);
      }

      public static unsafe ComposablePartDefinition qk()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556006), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.aio);
      }

      public static unsafe ComposablePartDefinition ql()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556007), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.aip);
      }

      public static unsafe ComposablePartDefinition qm()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556008), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.aiq);
      }

      public static unsafe ComposablePartDefinition qn()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556009), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.air);
      }

      public static unsafe ComposablePartDefinition qo()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556010), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ais);
      }

      public static unsafe ComposablePartDefinition qp()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556011), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ait);
      }

      public static unsafe ComposablePartDefinition qq()
      {
          // Worked example: qq sits nine places after qh, so its integer is 33556003 + 9 =
          // 33556012, and its export target aiu is nine names after ail.
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556012), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.aiu);
      }

      public static unsafe ComposablePartDefinition qr()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556013), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.aiv);
      }

      public static unsafe ComposablePartDefinition qs()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556014), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.aiw);
      }

      public static unsafe ComposablePartDefinition qt()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556015), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.aix);
      }

      public static unsafe ComposablePartDefinition qu()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556016), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.aiy);
      }

      public static unsafe ComposablePartDefinition qv()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556017), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.aiz);
      }

      public static unsafe ComposablePartDefinition qw()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556018), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.aja);
      }

      public static unsafe ComposablePartDefinition qx()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556019), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajb);
      }

      public static unsafe ComposablePartDefinition qy()
      {
          // Neighbouring methods in this run differ only in the integer and the export target. An
          // edit that changes one but not the other pairs a PartType with the wrong exports, and
          // the compiler cannot catch it, since both are just an int and an IntPtr.
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556020), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajc);
      }

      public static unsafe ComposablePartDefinition qz()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556021), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajd);
      }

      public static unsafe ComposablePartDefinition ra()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556022), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.aje);
      }

      public static unsafe ComposablePartDefinition rb()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556023), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajf);
      }

      public static unsafe ComposablePartDefinition rc()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556024), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajg);
      }

      public static unsafe ComposablePartDefinition rd()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556025), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajh);
      }

      public static unsafe ComposablePartDefinition re()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556026), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.aji);
      }

      public static unsafe ComposablePartDefinition rf()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556027), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajj);
      }

      public static unsafe ComposablePartDefinition rg()
      {
          // rg follows the same rule as its neighbours: it is twenty-five places after qh, so its
          // integer is 33556028 and its target is ajk. Counting from qh this way is a quick check
          // that a line was not mistyped.
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556028), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajk);
      }

      public static unsafe ComposablePartDefinition rh()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556029), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajl);
      }

      public static unsafe ComposablePartDefinition ri()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556030), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajm);
      }

      public static unsafe ComposablePartDefinition rj()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556031), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajn);
      }

      public static unsafe ComposablePartDefinition rk()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556032), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajo);
      }

      public static unsafe ComposablePartDefinition rl()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556033), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajp);
      }

      public static unsafe ComposablePartDefinition rm()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556034), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajq);
      }

      public static unsafe ComposablePartDefinition rn()
      {
          // rn closes the consecutive run at 33556035. The next method, ro, jumps to 33556043, so
          // the integers are not a dense index and cannot be derived from a method's position.
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556035), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajr);
      }

      public static unsafe ComposablePartDefinition ro()
      {
          // Here the first argument comes from c instead of b. It is given "Metadata" paired with
          // a nested b call, then "PartType" with 33556043. The nested call uses the full name of
          // MEF's CreationPolicy type as its key and CreationPolicy.Shared as its value; in MEF,
          // Shared means one instance of the part is reused for every import rather than a new one
          // being created each time.
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33556043), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajs);
      }

      public static unsafe ComposablePartDefinition rp()
      {
          // rp repeats ro's shape exactly, and so does rq; only the PartType integer and the
          // export target differ. Any change to how the shared policy is stated has to be made in
          // ro, rp, rq and rr alike.
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33556045), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajt);
      }

      public static unsafe ComposablePartDefinition rq()
      {
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33556058), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.aju);
      }

      public static unsafe ComposablePartDefinition rr()
      {
          // rr is the first factory whose second argument is a real pointer.
          // ImportsDefinitions0.anc is typed delegate*<ComposablePartDefinition,
          // IEnumerable<ImportDefinition>>, the same shape as the export pointer but yielding
          // ImportDefinition items. Both become plain IntPtr after the cast, so swapping the
          // second and third arguments would still compile.
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33556062), (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>) &ImportsDefinitions0.anc, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajv);
      }

      public static unsafe ComposablePartDefinition rs()
      {
          // rs keeps an imports pointer, ane, but its "Metadata" entry holds an "ExportIdentifier"
          // key with a fixed brace-wrapped GUID string instead of a creation policy, so this part
          // states no CreationPolicy here. The literal appears only in this call, so it must be
          // copied character for character if the line is moved or rebuilt.
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}"), "PartType", (object)33556063), (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>) &ImportsDefinitions0.ane, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajw);
      }

      public static unsafe ComposablePartDefinition rt()
      {
          // rt returns to the plain form of the first run: only "PartType", with no metadata and
          // IntPtr.Zero for the second pointer. Its integer, 33556072, is far from rs's 33556063,
          // so each value has to be checked against its own source rather than inferred from its
          // neighbours.
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556072), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajx);
      }

      public static unsafe ComposablePartDefinition ru()
      {
          // ru is the last factory, and its integer 33556166 is again far from the one before it.
          // Its export target ajy follows rt's ajx, so across the class the ExportsDefinitions0
          // targets run from ail to ajy with no gap or repeat, one target per method.
          return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556166), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ajy);
      }
  }
