/*
 * Builds MEF ComposablePartDefinition objects: each static method calls
 * CachingStub0.CreatePartDefinition with a metadata argument, the address of a static exports
 * method and, for most, the address of a static imports method. Each address is taken as a managed
 * function pointer whose signature takes a ComposablePartDefinition and returns a sequence of
 * ImportDefinition or ExportDefinition, then cast to nint, so the call receives the target
 * untyped. Taking a method's address with & is allowed only in an unsafe context, which is why the
 * class is declared unsafe. The methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

unsafe public static partial class PartDefinitions0
{
    /// <summary>
    /// Unlike the methods that pass only a PartType value to b, this one passes the keys Metadata
    /// and PartType with their values to c; the nested Metadata value pairs the MEF CreationPolicy
    /// type name with CreationPolicy.NonShared, the MEF policy for a new instance per request.
    /// </summary>
    public static ComposablePartDefinition yr()
    {
        // The & target must match the delegate* signature exactly or this line will not compile;
        // after the cast to nint that type is gone, so the check happens only here.
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
            "Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), 
            "PartType", (object)33556336)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bcc)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ayf));
    }
    
    /// <summary>
    /// Passes only a PartType number, boxed by the object cast, and its own pair of import and
    /// export methods; the factories from here to za follow this shape.
    /// </summary>
    public static ComposablePartDefinition ys()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33556342)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bcd)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ayg));
    }
    
    public static ComposablePartDefinition yt()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33556347)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bce)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ayh));
    }
    
    public static ComposablePartDefinition yu()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33556354)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bcf)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ayi));
    }
    
    public static ComposablePartDefinition yv()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33556359)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bcg)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ayj));
    }
    
    public static ComposablePartDefinition yw()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33556361)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bch)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ayk));
    }
    
    public static ComposablePartDefinition yx()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33556365)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bci)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ayl));
    }
    
    public static ComposablePartDefinition yy()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33556370)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bcj)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aym));
    }
    
    /// <summary>
    /// The nested Metadata value here pairs the key ExportIdentifier with a GUID-form string
    /// instead of a creation policy.
    /// </summary>
    public static ComposablePartDefinition yz()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
            "Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{6F52FB88-C5E4-47D0-8FFB-C1F407A84A93}"), 
            "PartType", (object)33556373)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bck)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ayn));
    }
    
    public static ComposablePartDefinition za()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33556386)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bcl)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ayo));
    }
    
    /// <summary>
    /// Same shape as yr, but the nested creation policy is CreationPolicy.Shared, the MEF policy
    /// for one instance reused across requests.
    /// </summary>
    public static ComposablePartDefinition zb()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
            "Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), 
            "PartType", (object)33556387)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bcm)
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ayp));
    }
    
    /// <summary>
    /// Passes IntPtr.Zero where the other factories pass an imports function pointer, so only an
    /// exports method is supplied for this part.
    /// </summary>
    public static ComposablePartDefinition zc()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33556749)
        , IntPtr.Zero
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ayq));
    }
    
    /// <summary>
    /// Same shape as zc: a zero imports argument, an exports function pointer and its own PartType
    /// number.
    /// </summary>
    public static ComposablePartDefinition zd()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33556876)
        , IntPtr.Zero
        , (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ayr));
    }
}
