/*
 * Builds MEF import definitions for 29 composable parts, one static method per part, and disables
 * warning 1591 (missing XML comments) until the matching restore after the class. Each method
 * passes the part it is given, together with a string-keyed description dictionary, to
 * CachingStub0.CreateImportDefinition, and puts each result into a freshly allocated array in the
 * order written. The description names a contract, a required type identity and an Accessors
 * value. Accessors takes one of two shapes: a nested dictionary keyed "0" and "1" pairing a
 * MetadataToken with an Assembly description, or a plain int array of two tokens. The class has no
 * fields, so nothing is shared between calls and the methods can be called in any order.
 */
#pragma warning disable 1591
namespace NationalInstruments.Resources
{
    using System;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Primitives;
    using System.Reflection;
    using NationalInstruments;
    using NationalInstruments.Composition;
    
    
    /// <summary>
    /// Provides access to an ordered collection of <see cref="ImportDefinition"/>.
    /// </summary>
    internal static class ImportsDefinitions0
    {
        /// <summary>
        /// Returns the single ICompositionHost import for the part it is given, with an accessor
        /// pair at tokens 100699047 and 100699048 in the PlatformFramework assembly entry. Eighteen
        /// other methods in this class carry exactly the same body, and no shared helper builds the
        /// dictionary, so a change to this description has to be repeated in each copy. The
        /// parameter is only forwarded to CachingStub0.CreateImportDefinition. This method neither
        /// reads it nor checks it for null, so a null part gets whatever handling that call gives
        /// it.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _1(ComposablePartDefinition sourcePart)
        {
            // Each call allocates a fresh one-element array and a fresh tree of dictionaries, so a
            // caller that casts the result back to an array and writes into it cannot change what
            // the next call returns. The outer dictionary is given capacity 4 but receives 3 keys.
            // That number is only an initial capacity, not a limit, so a fourth key such as the
            // Cardinality used in _15 would fit without a resize. ContractName and
            // RequiredTypeIdentity hold the same interface name, and editing one without the other
            // would make them disagree.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Builds the same import as _1: the ICompositionHost contract, accessor tokens 100699047
        /// and 100699048, and the PlatformFramework assembly entry. Because it is a separate
        /// method, calls to _1 and _2 return two separate arrays that are equal in content. Nothing
        /// links the two bodies, so editing one leaves the other unchanged.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _2(ComposablePartDefinition sourcePart)
        {
            // The dictionary literal is filled by collection-initializer Add calls in the order
            // written. A key written twice in the same literal would not be caught by the
            // compiler; instead Dictionary.Add would throw ArgumentException when this method
            // runs, before CreateImportDefinition is reached. The keys use the default string
            // comparer, which is case-sensitive, so "RequiredTypeIdentity" and
            // "requiredTypeIdentity" would be two different keys. The spelling must therefore stay
            // exactly as written for any lookup by literal to match.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Third copy of the shared ICompositionHost description with tokens 100699047 and
        /// 100699048. The result always has length 1, so index 0 holds this import and there is
        /// nothing after it. Only _15 in this class returns more than one definition.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _3(ComposablePartDefinition sourcePart)
        {
            // Under Accessors the value is a dictionary keyed by the strings "0" and "1", not by
            // integers. A reader of this tree must therefore look entries up with string keys,
            // because the integer 0 is not a valid key for a string-keyed dictionary. Each entry
            // holds exactly two keys, MetadataToken and Assembly, which fills the capacity of 2
            // passed to its constructor. The two tokens differ by one: 100699047 + 1 = 100699048.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Fourth copy of the common ICompositionHost import, identical to _1 through _3 in every
        /// literal. The class keeps no state, so calling _4 repeatedly, or between calls to other
        /// methods here, gives the same content each time. Call order across these methods has no
        /// effect on any result.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _4(ComposablePartDefinition sourcePart)
        {
            // MetadataToken values are plain integer literals, and 100699047 is below int.MaxValue
            // (2147483647), so each is boxed into the object slot as an Int32. A reader must unbox
            // it as int; unboxing the same object as long throws InvalidCastException even though
            // the number would fit. The TimeStamp values carry the L suffix and are boxed as
            // Int64. The two numeric fields reached from one accessor entry therefore need
            // different unboxing types.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Fifth repetition of the ICompositionHost import with accessor tokens 100699047 and
        /// 100699048 in the PlatformFramework entry. This method catches no exceptions, so anything
        /// thrown inside CreateImportDefinition passes straight to the caller of _5, which then
        /// receives no array.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _5(ComposablePartDefinition sourcePart)
        {
            // Each accessor entry builds its own Assembly dictionary, even though Location,
            // TimeStamp and FullName are the same under "0" and "1". The two entries therefore
            // hold separate but equal dictionary instances. Changing the assembly details means
            // editing both copies; updating only one would leave the pair describing two different
            // assemblies.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Sixth copy of the shared ICompositionHost description. As in every single-import method
        /// here, the only element of the returned array is the value of one CreateImportDefinition
        /// call, stored as returned. The method does not inspect or wrap that value.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _6(ComposablePartDefinition sourcePart)
        {
            // FullName is written as two string literals joined with +. Both parts are constants,
            // so C# folds them into one string when compiling and no concatenation happens at run
            // time. The split falls inside the public key token, but the stored value is the whole
            // name as one continuous string, the same as if it had been written on a single line.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Seventh copy, identical to _1: one ICompositionHost import with the token pair 100699047
        /// and 100699048. It ends the first run of identical bodies. The next method, _8, switches
        /// the Accessors value to a plain integer array.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _7(ComposablePartDefinition sourcePart)
        {
            // The Assembly dictionary is built with capacity 3 and receives exactly three keys:
            // Location, TimeStamp and FullName. Every nested level of this tree is sized to its
            // content; only the outermost dictionary has a slot to spare. There is no separate
            // version key. Any version information a reader wants is carried only inside the
            // FullName string.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Builds the ICompositionHost import in the compact form: Accessors is an int array of two
        /// tokens, 100663442 and 100663443, with no Assembly description attached. Only _8, _11 and
        /// _15 use this form. Whatever reads the Accessors value must therefore tell an int[] apart
        /// from the nested dictionary, for example with a type test, before it can read either
        /// shape.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _8(ComposablePartDefinition sourcePart)
        {
            // The int[] literal stores its elements unboxed inside the array, and the array itself
            // is a reference held in the object slot. A reader casts the value to int[] instead of
            // unboxing each element. The two tokens again differ by one, 100663442 + 1 =
            // 100663443. Their positions 0 and 1 are the only thing that separates them, just as
            // the keys "0" and "1" do in the dictionary form.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new int[] {
                                                100663442, 
                                                100663443}}})};
        }
        
        /// <summary>
        /// Back to the dictionary form with the common token pair 100699047 and 100699048; apart
        /// from its name, the body matches _1. Because _8 just before it uses the int[] form, both
        /// shapes appear under the same Accessors key in neighbouring methods.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _9(ComposablePartDefinition sourcePart)
        {
            // The Accessors dictionary has capacity 2 and holds exactly the entries "0" and "1".
            // Dictionary does not promise any enumeration order. A reader that needs the first
            // accessor before the second should fetch "0" and then "1" by key instead of relying
            // on foreach order.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Another copy of the common ICompositionHost import for tokens 100699047 and 100699048.
        /// It is internal and static, so any code in the same assembly can call it without an
        /// instance. Its only effects are the allocations it makes and whatever
        /// CreateImportDefinition itself does.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _10(ComposablePartDefinition sourcePart)
        {
            // The argument order to CreateImportDefinition is fixed: the source part first, the
            // description dictionary second. C# evaluates arguments left to right, so sourcePart
            // is read before any dictionary is built. The whole dictionary tree is complete before
            // the call begins, so the callee never sees a partly filled description.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Second method using the int[] form for Accessors, with tokens 100664415 and 100664416
        /// and no Assembly entry. Like _8 it passes a three-key dictionary. Compared with the
        /// dictionary form only the Accessors value changes; ContractName and RequiredTypeIdentity
        /// keep the same interface name.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _11(ComposablePartDefinition sourcePart)
        {
            // The int[] is created anew on each call, like the dictionaries, so writing into it
            // after the call cannot leak into another call's result. Its values 100664415 and
            // 100664416 are consecutive. Every token pair in this class, in either shape, follows
            // this pattern of the second token being one above the first.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new int[] {
                                                100664415, 
                                                100664416}}})};
        }
        
        /// <summary>
        /// Same ICompositionHost description as _1, with tokens 100699047 and 100699048 in the
        /// PlatformFramework entry. The declared return type is IEnumerable of ImportDefinition,
        /// but the object behind it is an array of length 1. A caller can enumerate it any number
        /// of times and gets the same single element each time.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _12(ComposablePartDefinition sourcePart)
        {
            // An array initializer stores whatever value it is given. If CreateImportDefinition
            // returned null, the array would hold a null element, because this method does no
            // filtering. Callers iterating the result would then meet that null directly.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Differs from the common copies in where its accessors point: tokens 100664079 and
        /// 100664080 in the PanelCommon assembly entry instead of PlatformFramework. The contract
        /// is still ICompositionHost, so only the Accessors subtree changes. Its TimeStamp is
        /// 636931154963272823, not the 636931154964689495 used by every PlatformFramework entry.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _13(ComposablePartDefinition sourcePart)
        {
            // The PanelCommon FullName is also split across two literals, at a different character
            // than the PlatformFramework one. Compile-time folding makes each a single string, so
            // the split position has no effect on the value. Both accessor entries repeat the same
            // Location, TimeStamp and FullName, and each entry gets its own dictionary instance.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100664079}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelCommon.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154963272823L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af083" +
                                                                            "4e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100664080}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelCommon.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154963272823L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af083" +
                                                                            "4e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Back to the common ICompositionHost copy with tokens 100699047 and 100699048. Coming
        /// between _13 and _16, the two methods that use PanelCommon, it shows that the assembly
        /// entry is chosen per method, not per contract: the same contract name appears with either
        /// assembly.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _14(ComposablePartDefinition sourcePart)
        {
            // TimeStamp 636931154964689495 is far above int.MaxValue (2147483647), so C# would
            // type it as long even without the L suffix; the suffix only makes that explicit.
            // Boxed as Int64, it must be unboxed as long. Unboxing it as int or as ulong throws
            // InvalidCastException.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// The only method here that returns two imports. The first is ICompositionHost with int[]
        /// accessor tokens 100664993 and 100664994; the second is ILiteralFactory with tokens
        /// 100664995 and 100664996. The second also sets Cardinality to
        /// ImportCardinality.ZeroOrMore, which in MEF lets the import be satisfied by any number of
        /// exports, including none. The first has no Cardinality key, so it gets whatever
        /// CreateImportDefinition applies when that key is absent.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _15(ComposablePartDefinition sourcePart)
        {
            // The array order follows the two calls: the ICompositionHost definition is at index 0
            // and the ILiteralFactory one at index 1. C# evaluates array initializer elements left
            // to right, so the first CreateImportDefinition call finishes before the second
            // dictionary is built. If the first call throws, the second is never made. The second
            // dictionary has capacity 5 for its four keys, again one slot to spare.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new int[] {
                                                100664993, 
                                                100664994}}}), 
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(5) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.MocCommon.SourceModel.ILiteralFactory"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.MocCommon.SourceModel.ILiteralFactory"}, 
                                    {
                                        "Cardinality", 
                                        ImportCardinality.ZeroOrMore}, 
                                    {
                                        "Accessors", 
                                        new int[] {
                                                100664995, 
                                                100664996}}})};
        }
        
        /// <summary>
        /// Second PanelCommon case, with tokens 100664676 and 100664677. Otherwise its shape
        /// matches _13: one ICompositionHost import, dictionary-form accessors, and the same
        /// PanelCommon Location, TimeStamp and FullName in both entries.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _16(ComposablePartDefinition sourcePart)
        {
            // Cardinality is not set here, as in every single-import method in this class, so each
            // of these descriptions has exactly three keys: ContractName, RequiredTypeIdentity and
            // Accessors. Only the second import of _15 names a cardinality explicitly. Every other
            // import therefore relies on the same handling of a missing Cardinality key.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100664676}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelCommon.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154963272823L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af083" +
                                                                            "4e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100664677}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelCommon.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154963272823L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af083" +
                                                                            "4e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Common ICompositionHost copy, tokens 100699047 and 100699048, PlatformFramework entry;
        /// the body is the same as _1. It begins a run of five identical methods, _17 through _21.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _17(ComposablePartDefinition sourcePart)
        {
            // The Location values are verbatim strings (the @ prefix), so every backslash is a
            // literal character and not an escape sequence. Without the @, a backslash before n
            // would become a newline and a backslash before r a carriage return. Other letters
            // would be rejected by the compiler as unrecognised escapes, so the path text would
            // change or fail to compile.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Identical to _17 and _1: one ICompositionHost import with accessor tokens 100699047 and
        /// 100699048. Nothing in the method depends on the contents of sourcePart. Two different
        /// parts passed to _18 therefore get equal description dictionaries, differing only in the
        /// part handed along.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _18(ComposablePartDefinition sourcePart)
        {
            // Every level of the nested literal is a Dictionary<string, object>, so strings, ints,
            // longs, dictionaries and, in other methods, arrays all share one slot type and lose
            // their static type. Type mistakes in this tree still compile, such as a token written
            // in quotes or a TimeStamp small enough to become an int. They only show up when the
            // value is read and cast.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Another copy of the common ICompositionHost import with tokens 100699047 and 100699048.
        /// Its result is built independently of every other method, so editing this body changes
        /// only what _19 returns.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _19(ComposablePartDefinition sourcePart)
        {
            // Within each accessor entry MetadataToken is added before Assembly, but dictionary
            // lookup does not depend on that order. The order only decides the sequence of Add
            // calls, and so which Add would throw if a key were repeated.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Same ICompositionHost description as _1, pointing at the PlatformFramework entry with
        /// tokens 100699047 and 100699048. The single call to CreateImportDefinition is the only
        /// use of CachingStub0 here, and its return value is stored without inspection.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _20(ComposablePartDefinition sourcePart)
        {
            // The body is one return of an array expression with no branch, so every call takes
            // the same path and builds the same content. Each call allocates the array, six
            // dictionaries (outer, Accessors, two entries, two Assembly descriptions) and the
            // boxed numbers, then makes one CreateImportDefinition call.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Last of the run _17 to _21, identical to _1 in contract, tokens and assembly entry. The
        /// next method, _22, keeps the same assembly entry but uses a different token pair.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _21(ComposablePartDefinition sourcePart)
        {
            // The boxed token values are new objects in each entry and each call. Comparing two of
            // them with == typed as object compares references and gives false even when the
            // numbers match, for example 100699047 against 100699047. A reader must unbox or call
            // Equals to compare tokens.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// ICompositionHost import whose accessor pair uses tokens 100695529 and 100695530 in the
        /// PlatformFramework entry, instead of the 100699047 and 100699048 pair of the common
        /// copies. Location, TimeStamp and FullName match those copies, so only the two
        /// MetadataToken values set this method apart.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _22(ComposablePartDefinition sourcePart)
        {
            // Because the Assembly dictionaries equal those of the common copies, the
            // MetadataToken values are the only difference in this description. Two descriptions
            // that share assembly data but carry different tokens are not equal. They cannot be
            // merged into one body without changing what one of the methods returns.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100695529}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100695530}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Common ICompositionHost copy again, with tokens 100699047 and 100699048; the body
        /// matches _1 exactly.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _23(ComposablePartDefinition sourcePart)
        {
            // No value in this tree is computed: every string and number is a literal fixed when
            // the code is compiled. The content does not vary with the machine or process it runs
            // on, and moving or deleting the file named in Location does not change what this
            // method returns.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Another identical copy of the common ICompositionHost import with the PlatformFramework
        /// token pair 100699047 and 100699048.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _24(ComposablePartDefinition sourcePart)
        {
            // As in every dictionary-form method, the Accessors dictionary has exactly the keys
            // "0" and "1" and no others. Its Count is 2, and a lookup of "2" finds nothing.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// ICompositionHost import with tokens 100676545 and 100676546 in the PlatformFramework
        /// entry. _28 has the same tokens, assembly and contract, so _25 and _28 build equal
        /// content, though they remain separate methods returning separate arrays.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _25(ComposablePartDefinition sourcePart)
        {
            // Descriptions differ from one another only through the literals they carry. The
            // result of this method and that of _28 cannot be told apart by content; only which
            // method was called distinguishes them.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100676545}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100676546}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// ICompositionHost import whose accessor pair is 100679153 and 100679154 in the
        /// PlatformFramework entry. No other method in this class uses this pair.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _26(ComposablePartDefinition sourcePart)
        {
            // Both entries carry the TimeStamp 636931154964689495, like every PlatformFramework
            // Assembly dictionary in this class; only the PanelCommon entries use a different
            // value. A mismatched TimeStamp between "0" and "1" would break the rule, kept by
            // every dictionary-form method here, that both entries describe the same assembly.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100679153}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100679154}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// ICompositionHost import with accessor tokens 100679238 and 100679239 in the
        /// PlatformFramework entry, a pair no other method uses.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _27(ComposablePartDefinition sourcePart)
        {
            // Entry "1" mirrors entry "0" except for its MetadataToken, which is one higher. In
            // every dictionary-form method here the two entries share Location, TimeStamp and
            // FullName, so keeping that rule means any edit to one entry's assembly data is
            // repeated in the other.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100679238}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100679239}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Same content as _25: the ICompositionHost contract with tokens 100676545 and 100676546
        /// in the PlatformFramework entry.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _28(ComposablePartDefinition sourcePart)
        {
            // Each call builds its own copies even though _25 builds equal ones. Returning one
            // shared result for both methods would change behaviour for any caller that mutates
            // the array it gets back.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100676545}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100676546}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
        
        /// <summary>
        /// Final method, another copy of the common ICompositionHost import with tokens 100699047
        /// and 100699048. That body now appears in nineteen of the 29 methods.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> _29(ComposablePartDefinition sourcePart)
        {
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(
                            sourcePart, 
                            new System.Collections.Generic.Dictionary<string, object>(4) {
                                    {
                                        "ContractName", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "RequiredTypeIdentity", 
                                        "NationalInstruments.Composition.ICompositionHost"}, 
                                    {
                                        "Accessors", 
                                        new System.Collections.Generic.Dictionary<string, object>(2) {
                                                {
                                                    "0", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699047}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}, 
                                                {
                                                    "1", 
                                                    new System.Collections.Generic.Dictionary<string, object>(2) {
                                                            {
                                                                "MetadataToken", 
                                                                100699048}, 
                                                            {
                                                                "Assembly", 
                                                                new System.Collections.Generic.Dictionary<string, object>(3) {
                                                                        {
                                                                            "Location", 
                                                                            @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, 
                                                                        {
                                                                            "TimeStamp", 
                                                                            636931154964689495L}, 
                                                                        {
                                                                            "FullName", 
                                                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5" +
                                                                            "af0834e221d"}}}}}}}})};
        }
    }
}
#pragma warning restore 1591
