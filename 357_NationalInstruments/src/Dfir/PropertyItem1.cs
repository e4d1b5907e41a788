using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A value type, so copies share the PropertyPath reference; equality and hashing compare
    /// Options plus the path's own Equals, so two items with equal paths and options are
    /// interchangeable.
    /// </summary>
    public struct PropertyItem : IEquatable<PropertyItem>
    {
        /// <summary>
        /// Use this special property whenever a path is not defined for a <see cref="PropertyNode"/> element.
        /// </summary>
        public static readonly PropertyItem InvalidProperty = new PropertyItem(new PropertyPath());

        /// <summary>
        /// Gets and sets the path of the property item
        /// </summary>
        public PropertyPath Path { get; set; }

        /// <summary>
        /// Gets the member that the last element of the path refers to, as seen from the given calling scope
        /// </summary>
        public ValriTor GetMember(DataTypes.ValriTor callingScopeType)
        {
            if (HasPath())
            {
                // Only the last path element picks the member; earlier elements are not consulted
                // here.
                var lastPathItem = Path.Last();
                return PropertyNodeSemanticAnalysis.GetMember(lastPathItem, callingScopeType);
            }
            else
            {
                // An item with no path, or an empty one, yields Unset instead of throwing, so
                // callers can test the result in place of calling HasPath first.
                return ValriTor.Unset;
            }
        }

        /// <summary>
        /// Gets the member that the last element of the path refers to, as seen without a calling scope
        /// </summary>
        public ValriTor GetPublicMember()
        {
            // Passing Unset as the calling scope asks for the member as seen with no calling
            // scope.
            return GetMember(ValriTor.Unset);
        }

        /// <inheritdoc cref="PropertyItemOptions"/>
        public PropertyItemOptions Options { get; set; }

        /// <summary>
        /// Creates a new instance of the <see cref="PropertyItem"/> structure with the given path
        /// </summary>
        /// <param name="path">The elements of the path</param>
        public PropertyItem(params string[] path)
            : this()
        {
            // Every constructor builds a new PropertyPath from its argument, so later changes to
            // the caller's array or sequence do not reach this item.
            Path = new PropertyPath(path);
            Options = PropertyItemOptions.None;
        }
        
        /// <summary>
        /// Creates a new instance of the <see cref="PropertyItem"/> structure with the given path
        /// </summary>
        /// <param name="path">The elements of the path</param>
        public PropertyItem(IEnumerable<string> path)
            : this()
        {
            Path = new PropertyPath(path);
            Options = PropertyItemOptions.None;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="PropertyItem"/> structure with the
        /// given path
        /// </summary>
        /// <param name="path">The path of this item</param>
        public PropertyItem(PropertyPath path) : this(path, PropertyItemOptions.None) { }

        /// <summary>
        /// Creates a new instance of the <see cref="PropertyItem"/> structure with the
        /// given arguments
        /// </summary>
        /// <param name="path">The path of this item</param>
        /// <param name="options">The options for this item</param>
        public PropertyItem(PropertyPath path, PropertyItemOptions options)
            : this()
        {
            // The path passed in is wrapped in a new PropertyPath rather than stored directly, so
            // this item does not hold the caller's instance.
            Path = new PropertyPath(path);
            Options = options;
        }

        /// <summary>
        /// Returns a string with the options and the path of this item.
        /// </summary>
        public override string ToString()
        {
            // Invariant culture keeps the text the same on every machine, for example "[None] a.b"
            // for default options.
            return string.Format(
                CultureInfo.InvariantCulture,
                "[{0}] {1}",
                Options,
                Path);
        }

        /// <summary>
        /// Determines if the provided <see cref="PropertyItem"/> is equal to this
        /// <see cref="PropertyItem"/>, comparing options and path.
        /// </summary>
        /// <param name="other">The item to compare to this item</param>
        /// <returns>true if the items are equal; false otherwise</returns>
        public bool Equals(PropertyItem other) => this == other;

        /// <summary>
        /// Determines if the provided <see cref="Object"/> is equal to this
        /// <see cref="PropertyItem"/>, comparing options and path.
        /// </summary>
        /// <param name="obj">The object to compare to this item</param>
        /// <returns>true if the items are equal; false otherwise</returns>
        public override bool Equals(object obj)
        {
            return obj is PropertyItem item && this == item;
        }

        /// <summary>
        /// Computes the hash code for the <see cref="PropertyItem"/>.
        /// </summary>
        /// <returns>The hash code of the <see cref="PropertyItem"/></returns>
        public override int GetHashCode()
        {
            // A null Path hashes as 0, which matches the == operator treating two null paths as
            // equal.
            return HashCodeHelper.CombineHashCodes(
                Path?.GetHashCode() ?? 0,
                Options.GetHashCode());
        }

        /// <summary>
        /// Determines if two <see cref="PropertyItem"/> are equal.
        /// </summary>
        /// <param name="this">one of the items under comparison</param>
        /// <param name="other">the other item under comparison</param>
        /// <returns>true if the items are equal; false otherwise</returns>
        public static bool operator ==(PropertyItem @this, PropertyItem other)
        {
            // Null paths are only equal to other null paths; a non-null path is compared with its
            // Equals, so a null path and an empty path are not equal.
            return @this.Options == other.Options &&
                ((@this.Path == null && other.Path == null) || (@this.Path != null && @this.Path.Equals(other.Path)));
        }

        /// <summary>
        /// Determines if two <see cref="PropertyItem"/> objects are not equal.
        /// </summary>
        /// <param name="this">one of the items under comparison</param>
        /// <param name="other">the other item under comparison</param>
        /// <returns>true if the items are not equal; false otherwise</returns>
        public static bool operator !=(PropertyItem @this, PropertyItem other) => !(@this == other);

        /// <summary>
        /// Returns this PropertyItem, or the InvalidProperty singleton if this item has no path
        /// </summary>
        public PropertyItem OrInvalidProperty()
        {
            // Path is null only for default(PropertyItem), since every constructor sets it; this
            // maps that case to the shared invalid item.
            if (Path == null)
                return InvalidProperty;
            
            return this;
        }

        /// <summary>
        /// Indicates whether this property item has a non-empty path (the user has selected a member).
        /// </summary>
        public bool HasPath()
        {
            // Going through OrInvalidProperty avoids calling Any on a null Path;
            // default(PropertyItem) and an empty path both report false.
            return OrInvalidProperty().Path.Any();
        }

        /// <summary>
        /// Only the first path element is compared, by member name; the caller must make sure the
        /// path is non-empty, or Path[0] fails.
        /// </summary>
        internal bool MatchPropertyByName(PropertyPathElement pathElement)
        {
            return Path[0].MemberName == pathElement.MemberName;
        }

        /// <summary>
        /// Like the name-only match, but the member kind must also agree, so a field and a method
        /// with the same name do not match.
        /// </summary>
        internal bool MatchPropertyByNameAndKind(PropertyPathElement pathElement)
        {
            return
                Path[0].MemberName == pathElement.MemberName &&
                Path[0].MemberKind == pathElement.MemberKind;
        }
    }

    /// <summary>
    /// Provides useful extension methods for <see cref="PropertyItemOptions"/>s.
    /// </summary>
    public static class PropertyItemOptionsExtensions
    {
        /// <summary>
        /// Indicates whether the items associated with the specified options
        /// are visible, i.e., neither hidden nor out of scope.
        /// </summary>
        /// <param name="options"><see cref="PropertyItemOptions"/> to interrogate</param>
        public static bool IsVisible(this PropertyItemOptions options)
        {
            // Hidden and out of scope each hide the item on their own; the advanced, internal and
            // placeholder flags do not affect visibility.
            return !IsHidden(options) && !IsOutOfScope(options);
        }

        /// <summary>
        /// Indicates whether the item associated with the specified options is hidden.
        /// </summary>
        /// <param name="options"><see cref="PropertyItemOptions"/> to interrogate</param>
        public static bool IsHidden(this PropertyItemOptions options)
        {
            // Each test masks a single flag, so other bits set in options do not change the
            // result.
            return (options & PropertyItemOptions.Hidden) == PropertyItemOptions.Hidden;
        }

        /// <summary>
        /// Indicates whether the item associated with the specified options is advanced.
        /// </summary>
        /// <param name="options"><see cref="PropertyItemOptions"/> to interrogate</param>
        public static bool IsAdvanced(this PropertyItemOptions options)
        {
            return (options & PropertyItemOptions.Advanced) == PropertyItemOptions.Advanced;
        }

        /// <summary>
        /// Indicates whether the item associated with the specified options is internal.
        /// </summary>
        /// <param name="options"><see cref="PropertyItemOptions"/> to interrogate</param>
        public static bool IsInternal(this PropertyItemOptions options)
        {
            return (options & PropertyItemOptions.Internal) == PropertyItemOptions.Internal;
        }


        /// <summary>
        /// Indicates whether the item associated with the specified options is not excluded from the filter.
        /// </summary>
        /// <param name="options"><see cref="PropertyItemOptions"/> to interrogate</param>
        public static bool IsInFilter(this PropertyItemOptions options)
        {
            // Unlike the other tests, this is true when the flag is absent.
            return (options & PropertyItemOptions.NotInFilter) == 0;
        }

        /// <summary>
        /// Indicates whether the item associated with the specified options is a placeholder.
        /// </summary>
        /// <param name="options"><see cref="PropertyItemOptions"/> to interrogate</param>
        public static bool IsPlaceholder(this PropertyItemOptions options)
        {
            return (options & PropertyItemOptions.Placeholder) == PropertyItemOptions.Placeholder;
        }

        /// <summary>
        /// Indicates whether the item is out of scope.
        /// </summary>
        /// <param name="options"><see cref="PropertyItemOptions"/> to interrogate</param>
        public static bool IsOutOfScope(this PropertyItemOptions options)
        {
            return (options & PropertyItemOptions.OutOfScope) == PropertyItemOptions.OutOfScope;
        }

        /// <summary>
        /// Indicates whether the item getter is out of scope.
        /// </summary>
        /// <param name="options"><see cref="PropertyItemOptions"/> to interrogate</param>
        public static bool IsGetterOutOfScope(this PropertyItemOptions options)
        {
            return (options & PropertyItemOptions.GetterOutOfScope) == PropertyItemOptions.GetterOutOfScope;
        }

        /// <summary>
        /// Indicates whether the item setter is out of scope.
        /// </summary>
        /// <param name="options"><see cref="PropertyItemOptions"/> to interrogate</param>
        public static bool IsSetterOutOfScope(this PropertyItemOptions options)
        {
            return (options & PropertyItemOptions.SetterOutOfScope) == PropertyItemOptions.SetterOutOfScope;
        }
    }
}
