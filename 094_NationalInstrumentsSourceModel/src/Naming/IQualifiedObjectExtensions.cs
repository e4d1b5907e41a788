using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel.Naming
{
	/// <summary>
	/// Contains extension methods for IQualifiedObject.
	/// </summary>
	public static class IQualifiedObjectExtensions
	{
		/// <summary>
		/// Makes an absolute qualified name for this qualified object.
		/// </summary>
		/// <param name="qualifiedObject">The qualified object.</param>
		/// <returns>The absolute qualified name.</returns>
		public static QualifiedName MakeAbsoluteQualifiedName(this IQualifiedObject qualifiedObject)
		{
			if (qualifiedObject.Name == null)
			{
				throw new InvalidOperationException("cannot make an absolute qualified name to something without a name");
			}

			var index = 0;
			// The buffer starts with room for 32 names and grows when a deeper chain of scopes needs more.
			var segments = new QualifiedName[32];
			segments[index++] = qualifiedObject.Name;
			for (var p = qualifiedObject.ParentScope; p != null; p = p.ParentScope)
			{
				if (index == segments.Length) Array.Resize(ref segments, index * 2);
				segments[index++] = p.Name;
			}
			// With no parent scope the object's own name is returned without joining.
			if (index > 1)
			{
				Array.Resize(ref segments, index);
				// Names are collected leaf first, so reversing puts the outermost scope first,
				// e.g. c, b, a becomes a.b.c.
				Array.Reverse(segments, 0, index);
				return QualifiedName.Join(segments);
			}
			return segments[0];
		}

		/// <summary>
		/// Makes a relative qualified name from the specified scope to <paramref name="qualifiedObject"/>.
		/// </summary>
		/// <param name="qualifiedObject">The qualified object.</param>
		/// <param name="scope">The relative scope.</param>
		/// <returns>The relative qualified name.</returns>
		public static QualifiedName MakeRelativeQualifiedName(this IQualifiedObject qualifiedObject, IQualifiedScope scope)
		{
			if (scope == null)
			{
				throw new ArgumentNullException("scope");
			}
			if (qualifiedObject.Name == null)
			{
				throw new InvalidOperationException("cannot make an absolute qualified name to something without a name");
			}
			// Walks up only to the shared ancestor, whose name and anything above it are left out
			// of the result.
			var ancestorScope = scope.GetNameEqualAncestorScope(qualifiedObject.ParentScope);
			var currentScope = qualifiedObject.ParentScope;
			var index = 0;
			var segments = new QualifiedName[32];
			segments[index++] = qualifiedObject.Name;
			// Assumes the common ancestor lies on this parent chain; otherwise the walk hits a
			// null scope.
			while (!IQualifiedScopeExtensions.NameEqual(currentScope, ancestorScope))
			{
				if (index == segments.Length) Array.Resize(ref segments, index * 2);
				segments[index++] = currentScope.Name;
				currentScope = currentScope.ParentScope;
			}
			// Reversal precedes the resize here; both orders give the same trimmed, outer-first
			// array.
			Array.Reverse(segments, 0, index);
			Array.Resize(ref segments, index);
			return QualifiedName.Join(segments);
		}
	}
}
