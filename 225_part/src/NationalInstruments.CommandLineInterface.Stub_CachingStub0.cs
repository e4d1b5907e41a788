/*
 * Describes a fixed catalog of composition parts, one for each command-line command, without
 * loading those commands' types. GetCatalogIndex maps a single command-line tool contract name to
 * five function pointers, one for each of PartDefinitions0.k through o. Each of those builds a
 * part definition through CreatePartDefinition and passes it a pointer to the matching
 * ExportsDefinitions0 method, p through t. Those methods describe the command's name, help text
 * and options, and create their export definitions through the shared ExportDefinitionFactory
 * delegate. The factory delegates are plain static fields, so callers must assign them before any
 * pointer in the index is followed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Static helpers that build string-keyed metadata dictionaries from zero up to nine key/value
/// pairs, with capacity set to exactly the pair count so no resize happens. Because every helper
/// uses Dictionary.Add, a repeated key throws ArgumentException and a null key throws
/// ArgumentNullException. Values may be null, nested dictionaries or arrays.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub {

    /// <summary>
    /// Returns a fresh empty dictionary with capacity 0, so each call gets its own instance rather
    /// than a shared one.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> a() {
        return new System.Collections.Generic.Dictionary<string, object>(0);
    }

    /// <summary>
    /// Builds a one-pair dictionary. For example, b("k", 1) yields a dictionary with Count 1 whose
    /// "k" entry is 1.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> b(string u, object v) {
        System.Collections.Generic.Dictionary<string, object> w = new System.Collections.Generic.Dictionary<string, object>(1);

        w.Add(u, v);

        return w;
    }

    /// <summary>
    /// Builds a two-pair dictionary from the arguments in order. If u and w are the same string,
    /// the second Add throws ArgumentException, and no dictionary is returned.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> c(string u, object v, string w, object x) {
        System.Collections.Generic.Dictionary<string, object> y = new System.Collections.Generic.Dictionary<string, object>(2);

        y.Add(u, v);

        y.Add(w, x);

        return y;
    }

    /// <summary>
    /// Three-pair form; the parameters alternate between key and value, so (u, v), (w, x) and (y,
    /// z) become the entries.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> d(string u, object v, string w, object x, string y, object z) {
        System.Collections.Generic.Dictionary<string, object> aa = new System.Collections.Generic.Dictionary<string, object>(3);

        aa.Add(u, v);

        aa.Add(w, x);

        aa.Add(y, z);

        return aa;
    }

    /// <summary>
    /// Four-pair form following the same alternating key/value order as the smaller helpers.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> e(string u, object v, string w, object x, string y, object z, string aa, object ab) {
        System.Collections.Generic.Dictionary<string, object> ac = new System.Collections.Generic.Dictionary<string, object>(4);

        ac.Add(u, v);

        ac.Add(w, x);

        ac.Add(y, z);

        ac.Add(aa, ab);

        return ac;
    }

    /// <summary>
    /// Five-pair form. The export methods below use it for each command's inner metadata: name,
    /// help, option list, type identity and creation policy.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> f(string u, object v, string w, object x, string y, object z, string aa, object ab, string ac, object ad) {
        System.Collections.Generic.Dictionary<string, object> ae = new System.Collections.Generic.Dictionary<string, object>(5);

        ae.Add(u, v);

        ae.Add(w, x);

        ae.Add(y, z);

        ae.Add(aa, ab);

        ae.Add(ac, ad);

        return ae;
    }

    /// <summary>
    /// Six-pair form; it allocates capacity 6 and adds the pairs in argument order.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> g(string u, object v, string w, object x, string y, object z, string aa, object ab, string ac, object ad, string ae, object af) {
        System.Collections.Generic.Dictionary<string, object> ag = new System.Collections.Generic.Dictionary<string, object>(6);

        ag.Add(u, v);

        ag.Add(w, x);

        ag.Add(y, z);

        ag.Add(aa, ab);

        ag.Add(ac, ad);

        ag.Add(ae, af);

        return ag;
    }

    /// <summary>
    /// Seven-pair form; like the others, it fails on the first duplicate key it meets.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> h(string u, object v, string w, object x, string y, object z, string aa, object ab, string ac, object ad, string ae, object af, string ag, object ah) {
        System.Collections.Generic.Dictionary<string, object> ai = new System.Collections.Generic.Dictionary<string, object>(7);

        ai.Add(u, v);

        ai.Add(w, x);

        ai.Add(y, z);

        ai.Add(aa, ab);

        ai.Add(ac, ad);

        ai.Add(ae, af);

        ai.Add(ag, ah);

        return ai;
    }

    /// <summary>
    /// Eight-pair form built the same way.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> i(string u, object v, string w, object x, string y, object z, string aa, object ab, string ac, object ad, string ae, object af, string ag, object ah, string ai, object aj) {
        System.Collections.Generic.Dictionary<string, object> ak = new System.Collections.Generic.Dictionary<string, object>(8);

        ak.Add(u, v);

        ak.Add(w, x);

        ak.Add(y, z);

        ak.Add(aa, ab);

        ak.Add(ac, ad);

        ak.Add(ae, af);

        ak.Add(ag, ah);

        ak.Add(ai, aj);

        return ak;
    }

    /// <summary>
    /// Nine-pair form, the largest arity offered here. A larger dictionary would need a new helper
    /// or a direct Dictionary build.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> j(string u, object v, string w, object x, string y, object z, string aa, object ab, string ac, object ad, string ae, object af, string ag, object ah, string ai, object aj, string ak, object al) {
        System.Collections.Generic.Dictionary<string, object> am = new System.Collections.Generic.Dictionary<string, object>(9);

        am.Add(u, v);

        am.Add(w, x);

        am.Add(y, z);

        am.Add(aa, ab);

        am.Add(ac, ad);

        am.Add(ae, af);

        am.Add(ag, ah);

        am.Add(ai, aj);

        am.Add(ak, al);

        return am;
    }
}

public static partial class CachingStub0 {

    /// <summary>
    /// Turns a part definition and its metadata dictionary into an ExportDefinition. It starts as
    /// null, so CreateExportDefinition throws NullReferenceException until a caller assigns it.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;

    /// <summary>
    /// Turns a part definition and metadata into an ImportDefinition. Every part built here passes
    /// IntPtr.Zero in its second pointer slot, and nothing shown here reads this delegate except
    /// CreateImportDefinition.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;

    /// <summary>
    /// Builds a part definition from its metadata plus two callbacks that return that part's import
    /// and export definitions on demand. It must be assigned before use, like the other factories.
    /// </summary>
    public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;

    /// <summary>
    /// Forwards straight to ExportDefinitionFactory with no null check or caching, so each call
    /// produces whatever the assigned delegate returns.
    /// </summary>
    internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition u, IDictionary<string, object> v) {
        return CachingStub0.ExportDefinitionFactory(u, v);
    }

    /// <summary>
    /// Forwards straight to ImportDefinitionFactory with no null check or caching.
    /// </summary>
    internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition u, IDictionary<string, object> v) {
        return CachingStub0.ImportDefinitionFactory(u, v);
    }

    /// <summary>
    /// Returns a two-entry dictionary. "Assembly" maps to a nested three-entry dictionary with the
    /// location path, a TimeStamp stored as a boxed long, and the full assembly name. The
    /// catalog-type key maps to the CachedAssemblyCatalog type.
    /// </summary>
    public static IDictionary<string, object> GetCatalogMetadata() {
        return StandardDictionaryGeneratorStub.c("Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.CommandLineComponentBuilder.Tools.DLL", "TimeStamp", (object) 636883049931934134L, "FullName", "NationalInstruments.CommandLineComponentBuilder.Tools, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(CachedAssemblyCatalog));
    }
    /// <summary>
    /// Builds the contract-name index as a new dictionary on each call. Values are IntPtr arrays
    /// that hold raw static function pointers, so a reader must cast each entry back to
    /// delegate*&lt;ComposablePartDefinition&gt; in unsafe code to invoke it.
    /// </summary>
    public unsafe static IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex() {
        Dictionary<string, IEnumerable<IntPtr>> u = new Dictionary<string, IEnumerable<IntPtr>>();

        // v is only a second reference to the same dictionary, so entries added through v are the
        // ones returned through u.
        Dictionary<string, IEnumerable<IntPtr>> v = u;

        string w = "NationalInstruments.CommandLineInterface.CommandLineTool";

        // Five slots, one per part-definition method, from k through o in order. The index holds
        // no other contract name.
        IntPtr[] x = new IntPtr[5];

        // Taking the address of a static method gives a pointer that needs no delegate allocation
        // and stays valid for the process lifetime.
        x[0] = (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.k);

        x[1] = (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.l);

        x[2] = (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.m);

        x[3] = (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.n);

        x[4] = (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.o);

        // The single Add puts all five parts under one contract name, so a lookup by that name
        // yields every command part at once.
        v.Add(w, x);

        return u;
    }

    /// <summary>
    /// Returns the same identifier string as EntryPoint.GetRootStub, which links this catalog to
    /// the root that entry point reports.
    /// </summary>
    public static string GetCatalogIdentifier() {
        return "0";
    }
}

/// <summary>
/// Holds one method per command part. Each returns a new part definition, built on every call,
/// whose metadata says CreationPolicy.NonShared and carries a PartType integer.
/// </summary>
public static class PartDefinitions0 {

    /// <summary>
    /// The inner dictionary holds the creation policy, and the outer one pairs it with PartType.
    /// The second pointer argument is IntPtr.Zero, and the third points to ExportsDefinitions0.p,
    /// whose Accessors value equals this PartType.
    /// </summary>
    public unsafe static ComposablePartDefinition k() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.NonShared), "PartType", (object) 33554435), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.p));
    }

    /// <summary>
    /// Same shape as k, with PartType paired to the Accessors value used by ExportsDefinitions0.q.
    /// </summary>
    public unsafe static ComposablePartDefinition l() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.NonShared), "PartType", (object) 33554436), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.q));
    }

    /// <summary>
    /// Same shape, with the export pointer going to ExportsDefinitions0.r and matching integer
    /// values on both sides.
    /// </summary>
    public unsafe static ComposablePartDefinition m() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.NonShared), "PartType", (object) 33554437), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.r));
    }

    /// <summary>
    /// Same shape, pointing to ExportsDefinitions0.s.
    /// </summary>
    public unsafe static ComposablePartDefinition n() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.NonShared), "PartType", (object) 33554438), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.s));
    }

    /// <summary>
    /// Same shape, pointing to ExportsDefinitions0.t. Its PartType skips one value after n's, and
    /// t's Accessors value skips the same way, so the pairing holds.
    /// </summary>
    public unsafe static ComposablePartDefinition o() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.NonShared), "PartType", (object) 33554440), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.t));
    }
}

/// <summary>
/// Each method returns a one-element export array for the part it is given. The outer metadata has
/// ContractName, Metadata and Accessors. The inner Metadata holds CommandName, CommandHelp,
/// OptionsHelp, ExportTypeIdentity and CreationPolicy.
/// </summary>
internal static class ExportsDefinitions0 {

    /// <summary>
    /// Describes the "create" command. OptionsHelp is a flat array in which each option specifier
    /// is followed by its help text, here 9 options in 18 entries, so any added option needs both
    /// entries to keep the pairing.
    /// </summary>
    internal static IEnumerable<ExportDefinition> p(ComposablePartDefinition u) {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(u, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommandLineInterface.CommandLineTool", "Metadata", StandardDictionaryGeneratorStub.f("CommandName", "create", "CommandHelp", "Creates a component file from a folder of source files", "OptionsHelp", new string[] {
            "p|ppath=", 
            "ソースパスを指定します。作成モードでは、これは新規コンポーネントに追加するソースファイルのフォルダのパスです。アップグレードモードおよび名前変更モードでは、これはアップグレードするソースファイルが格納されているフォルダのパスです。この引数を複数回指定すると、複数の異なるフォルダを同時にアップグレードできます。配布モードでは、ビルドする.lvdistが含まれている.lvprojectへのパスです。", 
            "version=", 
            "作成モードでは、新しいコンポーネントに使用するバージョンを指定します。配布モードでは、配布のバージョンを指定します。このパラメータを使用すると、配布ビルドのバージョンは自動的に増分されません。", 
            "o|outputName=", 
            "(作成モードでのみ適用) 作成するコンポーネントファイルの名前を指定します。", 
            "n|namespaceName=", 
            "(作成モードでのみ使用) 新規に作成されたコンポーネントのトップレベルの名前空間を指定します。", 
            "nf|namespacesFromFolderHierarchy", 
            "(作成モードでのみ適用) ソースファイルのフォルダ名をそのソースファイルのネームスペースとして使用するかどうかを指定します。このオプションを選択せず、ItemFoldersオプションが設定されている場合、すべてのソースファイルが1つの出力フォルダに格納されます。", 
            "r|recurse", 
            "コンポーネントの作成およびアップグレード中にソースファイルを見つけるためにサブフォルダに再帰的に検索するかどうかを指定します。", 
            "product=", 
            "(作成モードでのみ該当) コンポーネントが関連付けられている製品の名前を指定します。この名前は、アドオンファイルパスの[Product]部分に使用されます。", 
            "u|upgradeFile", 
            "(作成モードでのみ使用) 新規コンポーネント用に.upgradeファイルを作成するか、およびそのアップグレードファイルをコンポーネント内のすべてのソースファイルに適用するかどうかを指定します。", 
            "pr|protectWhenBuilt", 
            "(作成モードでのみ適用) 作成されたコンポーネントで「ビルド時にダイアグラムを保護」オプションを有効にするかどうかを指定します。"
        }, "ExportTypeIdentity", "NationalInstruments.CommandLineInterface.CommandLineTool", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.NonShared), "Accessors", (object) 33554435)) };
    }

    /// <summary>
    /// Describes the "applylicensing" command with 4 options, giving an 8-entry OptionsHelp array
    /// in the same specifier-then-help order.
    /// </summary>
    internal static IEnumerable<ExportDefinition> q(ComposablePartDefinition u) {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(u, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommandLineInterface.CommandLineTool", "Metadata", StandardDictionaryGeneratorStub.f("CommandName", "applylicensing", "CommandHelp", "Apply licensing", "OptionsHelp", new string[] {
            "c|cPath|compPath=", 
            "(アップグレードモードでのみ適用) 1つまたは複数のコンポーネントファイルへのパスを指定します。アップグレードモードでは、変更されたAPIが含まれているコンポーネント、またはそのようなコンポーネントファイルが複数含まれているフォルダを指定する必要があります。", 
            "ln|licenseFeatureName=", 
            "(ライセンス適用モードでのみ該当) このコンポーネントに関連付ける必要があるコンポーネントライセンスをライセンスファイル (.lc) 内で指定します。", 
            "lv|licenseVersion=", 
            "(ライセンス適用モードでのみ該当) コンポーネントに関連付ける必要があるライセンスのバージョンをライセンスファイル (.lc) 内で指定します。", 
            "dp|dontProtectFiles", 
            "(ライセンス適用モードでのみ該当) コンポーネントをライセンスするときにコンポーネントの下のソースファイルを保護しないように指定します。デフォルトでは、ソースファイルは、ライセンスされたときにすべて保護されます。"
        }, "ExportTypeIdentity", "NationalInstruments.CommandLineInterface.CommandLineTool", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.NonShared), "Accessors", (object) 33554436)) };
    }

    /// <summary>
    /// Describes the "distribution" command with 9 specifier/help pairs. Several specifiers, such
    /// as the final one, end in "=", and others, such as "save", do not.
    /// </summary>
    internal static IEnumerable<ExportDefinition> r(ComposablePartDefinition u) {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(u, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommandLineInterface.CommandLineTool", "Metadata", StandardDictionaryGeneratorStub.f("CommandName", "distribution", "CommandHelp", "Builds a distribution", "OptionsHelp", new string[] {
            "p|ppath=", 
            "ソースパスを指定します。作成モードでは、これは新規コンポーネントに追加するソースファイルのフォルダのパスです。アップグレードモードおよび名前変更モードでは、これはアップグレードするソースファイルが格納されているフォルダのパスです。この引数を複数回指定すると、複数の異なるフォルダを同時にアップグレードできます。配布モードでは、ビルドする.lvdistが含まれている.lvprojectへのパスです。", 
            "dn|distributionDocumentName=", 
            "(配布モードでのみ適用) ビルドする配布ドキュメントの名前を指定します。", 
            "d|outputDirectory=", 
            "(配布モードのみに適用) 配布用のカスタム出力ディレクトリを指定します。", 
            "version=", 
            "作成モードでは、新しいコンポーネントに使用するバージョンを指定します。配布モードでは、配布のバージョンを指定します。このパラメータを使用すると、配布ビルドのバージョンは自動的に増分されません。", 
            "addonDirectory=", 
            "(配布モードのみに適用) カスタムアドオンのインストール場所を指定します。デフォルトでは、exeディレクトリの中のAddonsディレクトリに設定されています。", 
            "autoAddDependencies", 
            "(配布モードでのみ適用) 依存項目を自動的に計算して追加するかどうかを指定します。", 
            "retainIntermediaryOutputDirectory", 
            "(配布モードでのみ適用) パッケージをビルドするときに中間出力ディレクトリを保持するかどうかを指定します。", 
            "save", 
            "(配布モードでのみ適用) 配布の完了時に配布を保存するかどうかを指定します。デフォルトはFalseです。", 
            "do|distributionOutputType=", 
            "(配布モードでのみ使用) ビルドする配布の出力タイプを指定します。デフォルトは、配布に設定されている出力タイプです。サポートされている出力タイプは、directory、nipackage、nipackageinstallerです。"
        }, "ExportTypeIdentity", "NationalInstruments.CommandLineInterface.CommandLineTool", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.NonShared), "Accessors", (object) 33554437)) };
    }

    /// <summary>
    /// Describes the "rename" command. Its CommandHelp and its 4 option pairs are the same as
    /// upgrade's in t. Only CommandName and Accessors tell the two exports apart.
    /// </summary>
    internal static IEnumerable<ExportDefinition> s(ComposablePartDefinition u) {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(u, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommandLineInterface.CommandLineTool", "Metadata", StandardDictionaryGeneratorStub.f("CommandName", "rename", "CommandHelp", "Applies one or more upgrade files to a folder of source files", "OptionsHelp", new string[] {
            "p|ppath=", 
            "ソースパスを指定します。作成モードでは、これは新規コンポーネントに追加するソースファイルのフォルダのパスです。アップグレードモードおよび名前変更モードでは、これはアップグレードするソースファイルが格納されているフォルダのパスです。この引数を複数回指定すると、複数の異なるフォルダを同時にアップグレードできます。配布モードでは、ビルドする.lvdistが含まれている.lvprojectへのパスです。", 
            "c|cPath|compPath=", 
            "(アップグレードモードでのみ適用) 1つまたは複数のコンポーネントファイルへのパスを指定します。アップグレードモードでは、変更されたAPIが含まれているコンポーネント、またはそのようなコンポーネントファイルが複数含まれているフォルダを指定する必要があります。", 
            "up|upgradeFilePath=", 
            "(アップグレードモードおよび名前変更モードでのみ該当) アップグレードモード時に使用するアップグレードファイルのパスを指定します。", 
            "r|recurse", 
            "コンポーネントの作成およびアップグレード中にソースファイルを見つけるためにサブフォルダに再帰的に検索するかどうかを指定します。"
        }, "ExportTypeIdentity", "NationalInstruments.CommandLineInterface.CommandLineTool", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.NonShared), "Accessors", (object) 33554438)) };
    }

    /// <summary>
    /// Describes the "upgrade" command, with the same option list as rename and an Accessors value
    /// that matches PartDefinitions0.o.
    /// </summary>
    internal static IEnumerable<ExportDefinition> t(ComposablePartDefinition u) {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(u, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommandLineInterface.CommandLineTool", "Metadata", StandardDictionaryGeneratorStub.f("CommandName", "upgrade", "CommandHelp", "Applies one or more upgrade files to a folder of source files", "OptionsHelp", new string[] {
            "p|ppath=", 
            "ソースパスを指定します。作成モードでは、これは新規コンポーネントに追加するソースファイルのフォルダのパスです。アップグレードモードおよび名前変更モードでは、これはアップグレードするソースファイルが格納されているフォルダのパスです。この引数を複数回指定すると、複数の異なるフォルダを同時にアップグレードできます。配布モードでは、ビルドする.lvdistが含まれている.lvprojectへのパスです。", 
            "c|cPath|compPath=", 
            "(アップグレードモードでのみ適用) 1つまたは複数のコンポーネントファイルへのパスを指定します。アップグレードモードでは、変更されたAPIが含まれているコンポーネント、またはそのようなコンポーネントファイルが複数含まれているフォルダを指定する必要があります。", 
            "up|upgradeFilePath=", 
            "(アップグレードモードおよび名前変更モードでのみ該当) アップグレードモード時に使用するアップグレードファイルのパスを指定します。", 
            "r|recurse", 
            "コンポーネントの作成およびアップグレード中にソースファイルを見つけるためにサブフォルダに再帰的に検索するかどうかを指定します。"
        }, "ExportTypeIdentity", "NationalInstruments.CommandLineInterface.CommandLineTool", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.NonShared), "Accessors", (object) 33554440)) };
    }
}

public static class EntryPoint {

    /// <summary>
    /// Returns the same string as CachingStub0.GetCatalogIdentifier, so this root reports that
    /// catalog as its one stub.
    /// </summary>
    public static string GetRootStub() {
        return "0";
    }
}
