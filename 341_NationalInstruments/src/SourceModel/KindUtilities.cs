using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using System.Collections.Concurrent;

namespace NationalInstruments.SourceModel;

/// <summary>
/// In a nonconformance with our coding standards, this overloads IsKind so it can be used in many situations where the
/// object is both a Kinded object and also Kind specific.
/// </summary>
[StableApi]
public static class KindUtilities
{
    /// <summary>
    /// Overloads the Kind.IsKind so that it can be used when the content is known to be kind specific.
    /// </summary>
    /// <param name="content">This object.</param>
    /// <param name="kind">Kind to test</param>
    /// <returns>true if kinds match</returns>
    public static bool IsKind(this ISystemModelContent content, KindName kind)
    {
        return content.Kind.IsKind(kind);
    }

    /// <summary>
    /// Overloads the Kind.IsKind so that it can be used when the content is known to be kind specific.
    /// </summary>
    /// <typeparam name="TKind">Kind to test</typeparam>
    /// <param name="content">This object.</param>
    /// <returns>true if kinds match</returns>
    public static bool IsKind<TKind>(this ISystemModelContent content)
        where TKind : Kind
    {
        // The comparison goes through the content's Kind, so the result follows that kind's IsKind
        // rules and not a plain name equality.
        return content.IsKind(GetName<TKind>());
    }

    /// <summary>
    /// Overloads the Kind.IsKind so that it can be used when the content is known to be kind specific.
    /// </summary>
    /// <typeparam name="TKind">Kind to test</typeparam>
    /// <param name="kind">This object.</param>
    /// <returns>true if kinds match</returns>
    public static bool IsKind<TKind>(this KindInfo kind)
        where TKind : Kind
    {
        return kind.IsKind(GetName<TKind>());
    }

    /// <summary>
    /// Extension to easily retrieve contents of a specific kind.
    /// </summary>
    /// <param name="contents">Contents to check</param>
    /// <param name="kind">Kind to test</param>
    /// <returns>Contents of specified kind</returns>
    public static IEnumerable<TContent> OfKind<TContent>(this IEnumerable<TContent> contents, KindName kind)
        where TContent : ISystemModelContent
    {
        // Deferred: each item's kind is tested only when the result is enumerated.
        return contents.Where(x => IsKind(x, kind));
    }

    /// <summary>
    /// Extension to easily retrieve controls of a specific kind.
    /// </summary>
    /// <param name="contents">Contents to check</param>
    /// <returns>Contents of specified kind</returns>
    /// <typeparam name="TKind">Kind to check for</typeparam>
    public static IEnumerable<ISystemModelContent> OfKind<TKind>(
        this IEnumerable<ISystemModelContent> contents)
        where TKind : Kind
    {
        return contents.OfKind(GetName<TKind>());
    }

    /// <summary>
    /// Extension to easily retrieve processes of a specific kind.
    /// </summary>
    /// <typeparam name="TKind">Kind to check for</typeparam>
    /// <param name="contents">Contents to check</param>
    /// <returns>Process of specified kind</returns>
    public static IEnumerable<IProcess> OfKind<TKind>(this IEnumerable<IProcess> contents)
    where TKind : Kind
    {
        return contents.OfKind(GetName<TKind>());
    }


    /// <summary>
    /// Extension to easily retrieve ports of a specific kind.
    /// </summary>
    /// <typeparam name="TKind">Kind to check for</typeparam>
    /// <param name="contents">Contents to check</param>
    /// <returns>Ports of specified kind</returns>
    public static IEnumerable<IPort> OfKind<TKind>(this IEnumerable<IPort> contents)
    where TKind : Kind
    {
        return contents.OfKind(GetName<TKind>());
    }

    /// <summary>
    /// Extension to easily retrieve channels of a specific kind.
    /// </summary>
    /// <typeparam name="TKind">Kind to check for</typeparam>
    /// <param name="contents">Contents to check</param>
    /// <returns>Channel of specified kind</returns>
    public static IEnumerable<IChannel> OfKind<TKind>(this IEnumerable<IChannel> contents)
    where TKind : Kind
    {
        return contents.OfKind(GetName<TKind>());
    }

    /// <summary>
    /// Finds the owning process of the specified kind if the content is contained with in it
    /// </summary>
    /// <param name="content">Contents to check</param>
    /// <param name="kind">Kind to check for</param>
    /// <returns>Process of specified kind or null if not found</returns>
    public static IProcess FindOwningProcess(this ISystemModelContent content, KindName kind)
    {
        // Walks ancestors in the order AncestorContent gives and returns the first process of the
        // kind, or null if none matches.
        return content.AncestorContent.OfType<IProcess>().OfKind(kind).FirstOrDefault();
    }

    /// <summary>
    /// Gets the kind name for the given kind type.
    /// </summary>
    public static KindName GetName<TKind>()
        where TKind : Kind
    {
        // GetOrAdd may run the factory more than once for the same type under contention, but only
        // one result is stored, and both results come from the same static fields.
        return _names.GetOrAdd(typeof(TKind), _nameFactory);
    }

    /// <summary>
    /// A static KindName field is preferred, and a static XName field is the fallback; a type with
    /// neither throws ArgumentException.
    /// </summary>
    private static KindName GetNameFromType(Type kindType)
    {
        if (ExportAttributeReflection.TryGetKindNameFromStaticNameField(kindType, out var kindName))
        {
            return kindName;
        }

        if (ExportAttributeReflection.TryGetXNameFromStaticNameField(kindType, out var xName))
        {
            // The XName's local name and namespace are turned into a KindName.
            return KindName.Get(xName.LocalName, xName.NamespaceName);
        }

        throw new ArgumentException("Invalid kind type.", nameof(kindType));
    }

    private static readonly ConcurrentDictionary<Type, KindName> _names = new ConcurrentDictionary<Type, KindName>();
    private static readonly Func<Type, KindName> _nameFactory = GetNameFromType;
}
