/*
 * Builds the import descriptions that composable parts declare under the Managed Extensibility
 * Framework. Each of the seventeen static methods takes a part definition and passes it, together
 * with one nested set of labelled values, to CachingStub0.CreateImportDefinition. It then returns
 * that result wrapped in a new single-element ImportDefinition array, typed as IEnumerable. The
 * class holds no fields, so the methods share no state and can be called in any order or
 * repeatedly, and each call rebuilds its values from scratch. All seventeen pass the same contract
 * name, required type identity and accessor entries, so they differ only in the part definition
 * they are given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

namespace GardaZo.Controls.Design
{
    internal static partial class ImportsDefinitions0
    {
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ly(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The arguments alternate a string label with its value. ContractName and
            // RequiredTypeIdentity carry the same interface name, and Accessors groups two entries
            // labelled "0" and "1". The innermost calls complete first, so both Assembly groups
            // exist before the Accessors group and the outer group that contains it.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost","Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
            };
        }

        /// <summary>
        /// Passes the same labels and values as ly. Because the values are written out in full in
        /// each method, a change to the contract has to be repeated in every method that should
        /// change with it; otherwise parts served by different methods will ask for different
        /// imports.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> lz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // A new array is allocated on each call. A caller that casts the result back to an
            // array and replaces its element affects only that array, and this method itself keeps
            // no reference to what it returns.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost","Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
            };
        }

        /// <summary>
        /// Under the composition library, a contract-based import is matched against exports by its
        /// contract name and its required type identity. Here both are set to the same interface
        /// name, so a matching export would have to carry that name and that type identity.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ma(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // Each accessor entry pairs a MetadataToken number with an Assembly group. The two
            // entries carry different tokens but identical Assembly groups, and all of these
            // values are literals fixed in the source rather than computed at run time.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost","Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
            };
        }

        /// <summary>
        /// The result is declared as IEnumerable of ImportDefinition but is backed by an array,
        /// which works because every array implements that interface. Callers should enumerate the
        /// result rather than depend on its concrete type.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> mb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The trailing comma after the single element is allowed by C# array initializers and
            // adds no element, so the count stays at one.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost","Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
            };
        }

        /// <summary>
        /// Nothing in this method reads or writes shared state. Concurrent calls from different
        /// threads can only interact inside the calls it makes, not in this code.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> mc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The Assembly group inside each accessor entry lists a Location, a TimeStamp and a
            // FullName. The same three labels and values appear in both entries here and in every
            // other method of this class.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost","Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
            };
        }

        /// <summary>
        /// Calling this twice for the same part yields two separate arrays. Each array holds
        /// whatever CachingStub0.CreateImportDefinition returned for that particular call.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> md(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The outermost group holds the keys ContractName, RequiredTypeIdentity and Accessors,
            // in that order. Accessor entries are keyed by the strings "0" and "1", not by
            // integers.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost","Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
            };
        }

        /// <summary>
        /// The values passed from here name only a contract, a type identity and accessors, with no
        /// other labels. Any further settings on the resulting import come from
        /// CachingStub0.CreateImportDefinition, not from this method.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> me(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // C# literal rules decide the numeric types. Each MetadataToken value, such as
            // 100663687, fits in an int and is typed int. The TimeStamp value, 636754266454718722,
            // exceeds the int maximum of 2147483647, so it is typed long.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost","Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
            };
        }

        /// <summary>
        /// This method has the same body as the other sixteen. If its values were edited alone,
        /// parts served by it would request a different import than parts served by the others.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> mf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // @as goes first and the labelled values second. The array element is exactly what
            // that call returns, with no further wrapping or filtering here.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost","Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
            };
        }

        /// <summary>
        /// The returned sequence is never null when CachingStub0.CreateImportDefinition returns
        /// normally. If that call throws, the exception passes straight to the caller, because
        /// nothing here catches it.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> mg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The initializer fixes a single entry, so there is no empty case. The sequence always
            // has one item, even if that item were null.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost","Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
            };
        }

        /// <summary>
        /// Every framework type in the signature is written with its full namespace. The
        /// declaration therefore resolves the same way whichever namespaces are imported at the top
        /// of the file.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> mh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // Only the MetadataToken differs between the two accessor entries: 100663687 under "0"
            // and 100663688 under "1". Swapping the labels would swap which token each entry
            // carries, while the Assembly values would stay the same.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost","Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
            };
        }

        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> mi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The backslashes in each Location string are C# escape pairs. Each pair stands for a
            // single backslash in the string at run time, so editing the value requires keeping
            // them doubled.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost","Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
            };
        }

        /// <summary>
        /// Internal visibility limits callers to code in the same assembly. Any change to these
        /// contract values only needs to be checked against callers there.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> mj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The Accessors value nests three levels deep: the accessor list, each entry with its
            // token, and the Assembly group inside that entry. The run of closing parentheses at
            // the end closes those levels, then the outer group, then the CreateImportDefinition
            // call.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost","Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
            };
        }

        /// <summary>
        /// The values are built fresh inside this method. Editing the literals here changes only
        /// the import produced for parts that call mk.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> mk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // Enumerating the result once yields one import. A caller that concatenates results
            // from several of these methods gets one item per method call.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost","Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
            };
        }

        /// <summary>
        /// The body has no branches, so every call returns the same shape of data: one import built
        /// from the same labelled values.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ml(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // ContractName and RequiredTypeIdentity hold the same string here, as in every other
            // method. Editing one without the other would make the import name one interface while
            // requiring another interface's type identity.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost","Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
            };
        }

        /// <summary>
        /// The part definition argument is the only input that can make this method's result differ
        /// from the other methods' results.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> mm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // Inside each accessor entry the labels come first and third (MetadataToken, then
            // Assembly), and their values come second and fourth. Shifting one argument would pair
            // every later label with the wrong value.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost","Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
            };
        }

        /// <summary>
        /// Nothing is stored between calls. Each call runs the nested helper calls and
        /// CachingStub0.CreateImportDefinition again.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> mn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The FullName values in the two Assembly groups are identical strings, so both
            // accessor entries name the same assembly identity.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost","Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
            };
        }

        /// <summary>
        /// This is the last of the seventeen methods, with the same body as ly. A systematic edit
        /// to the import values needs to reach this method as well.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> mo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The final element is built exactly as in every other method. The array then closes
            // with one entry and is returned as the sequence.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost","Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL","TimeStamp", 636754266454718722, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
            };
        }
    }
}
