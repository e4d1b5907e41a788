/// <summary>
/// Builds composition import definitions (System.ComponentModel.Composition.Primitives) that each
/// request one import of the composition host contract for a given part definition. Every internal
/// method hands its part definition and an accessors value to CompositionHostImport, and that
/// accessors value is the only thing that differs between them. The accessors value is either a
/// bare pair of integer tokens or, through PlatformFrameworkAccessors, a pair of token entries that
/// each carry the same assembly descriptor. The class keeps no state beyond its constants, and
/// every call builds fresh arrays and descriptors, so the methods can be called in any order.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Used as both the ContractName and the RequiredTypeIdentity value in CompositionHostImport,
    /// so editing it changes both at once.
    /// </summary>
    private const string CompositionHostContract = "NationalInstruments.Composition.ICompositionHost";
    /// <summary>
    /// This and the next two constants are the assembly descriptor that PlatformFrameworkMember
    /// attaches to every token; they are consumed nowhere else in the class.
    /// </summary>
    private const string PlatformFrameworkLocation = "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL";
    private const long PlatformFrameworkTimeStamp = 636728968437868152L;
    private const string PlatformFrameworkFullName = "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";

    /// <summary>
    /// Pairs one token with the assembly descriptor under the keys "MetadataToken" and "Assembly";
    /// arguments to the stub alternate key then value, so adding a field means adding a key and a
    /// value together.
    /// </summary>
    private static object PlatformFrameworkMember(int metadataToken)
    {
        // The descriptor is rebuilt on every call rather than cached, so two entries from one
        // PlatformFrameworkAccessors call are separate objects with equal contents.
        object assembly = StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", (object)PlatformFrameworkTimeStamp, "FullName", PlatformFrameworkFullName);
        return StandardDictionaryGeneratorStub.c("MetadataToken", (object)metadataToken, "Assembly", assembly);
    }

    /// <summary>
    /// Key "0" takes the first token and "1" the second, so argument order decides which slot each
    /// token fills; for example (100686051, 100686052) puts 100686051 under "0".
    /// </summary>
    private static object PlatformFrameworkAccessors(int getterToken, int setterToken)
    {
        return StandardDictionaryGeneratorStub.c("0", PlatformFrameworkMember(getterToken), "1", PlatformFrameworkMember(setterToken));
    }

    /// <summary>
    /// Always yields exactly one import for the part; accessors is typed object so callers can pass
    /// either a plain int array or the keyed pairs from PlatformFrameworkAccessors.
    /// </summary>
    private static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> CompositionHostImport(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition, object accessors)
    {
        // A new single-element array per call, so returned sequences from separate calls never
        // share the same array instance.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", CompositionHostContract, "RequiredTypeIdentity", CompositionHostContract, "Accessors", accessors))
        };
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ce(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Passes the raw token pair with no assembly descriptor, unlike the
        // PlatformFrameworkAccessors callers further down.
        return CompositionHostImport(partDefinition, new int[] { 100663303, 100663304 });
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Same shape as ce, with only its own two raw tokens in place of ce's.
        return CompositionHostImport(partDefinition, new int[] { 100663636, 100663637 });
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Traced: cg(p) gives CompositionHostImport(p, {"0": member(100686051), "1":
        // member(100686052)}), where each member also carries the assembly descriptor.
        return CompositionHostImport(partDefinition, PlatformFrameworkAccessors(100686051, 100686052));
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ch(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Produces an import equal in content to cg's, though built as new objects.
        return CompositionHostImport(partDefinition, PlatformFrameworkAccessors(100686051, 100686052));
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ci(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return CompositionHostImport(partDefinition, PlatformFrameworkAccessors(100686051, 100686052));
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Differs from the neighbouring PlatformFrameworkAccessors callers only in its token pair,
        // so a change to the shared pair elsewhere does not reach this one.
        return CompositionHostImport(partDefinition, PlatformFrameworkAccessors(100682653, 100682654));
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ck(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Raw int pair again, like ce and cf, so the resulting accessors carry no assembly
        // descriptor.
        return CompositionHostImport(partDefinition, new int[] { 100664246, 100664247 });
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Same token pair as cg; altering one of these calls does not affect the others, since
        // each passes its tokens as literals.
        return CompositionHostImport(partDefinition, PlatformFrameworkAccessors(100686051, 100686052));
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return CompositionHostImport(partDefinition, PlatformFrameworkAccessors(100686051, 100686052));
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Identical in content to cg; every call still yields one import built from fresh objects.
        return CompositionHostImport(partDefinition, PlatformFrameworkAccessors(100686051, 100686052));
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> co(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return CompositionHostImport(partDefinition, PlatformFrameworkAccessors(100686051, 100686052));
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Same pair as cg, ordered 100686051 then 100686052 as in the other calls.
        return CompositionHostImport(partDefinition, PlatformFrameworkAccessors(100686051, 100686052));
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return CompositionHostImport(partDefinition, PlatformFrameworkAccessors(100686051, 100686052));
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Same pair and order as cg, so this import lands under the same contract with equal
        // accessors.
        return CompositionHostImport(partDefinition, PlatformFrameworkAccessors(100686051, 100686052));
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return CompositionHostImport(partDefinition, PlatformFrameworkAccessors(100686051, 100686052));
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ct(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Same construction as cg; swapping the two literals would swap which token sits under "0"
        // and "1".
        return CompositionHostImport(partDefinition, PlatformFrameworkAccessors(100686051, 100686052));
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return CompositionHostImport(partDefinition, PlatformFrameworkAccessors(100686051, 100686052));
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Same pair as cg, passed through PlatformFrameworkAccessors rather than as a raw array.
        return CompositionHostImport(partDefinition, PlatformFrameworkAccessors(100686051, 100686052));
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return CompositionHostImport(partDefinition, PlatformFrameworkAccessors(100686051, 100686052));
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Last of the cg-equivalent methods; like the rest it returns a one-element sequence for
        // the composition host contract.
        return CompositionHostImport(partDefinition, PlatformFrameworkAccessors(100686051, 100686052));
    }
}
