using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace NationalInstruments.Core.Logging
{
    /// <summary>
    /// A class that can be used to write out a hierarchy of fields that can be examined by a
    /// logging framework.
    /// </summary>
    public sealed class PrettyPrinter
    {
        #region Printing Configuration

        /// <summary>This is the value to print when the value being pretty printed is null.</summary>
        internal const string NullValue = "(null)";

        /// <summary>This is how we indicate that an enumerable has more items.</summary>
        private const string EnumerableCountPrefix = "0..";

        /// <summary>This is the string to indicate the beginning of an enumerable.</summary>
        private const char EnumerableBegin = '[';

        /// <summary>This is the string to indicate the end of an enumerable.</summary>
        private const char EnumerableEnd = ']';

        /// <summary>This separates items within an enumerable output.</summary>
        private const string ItemSeparator = ", ";

        /// <summary>This describes the output when a property accessor throws.</summary>
        private const string PropertyExceptionFormat = "<Property accessor threw {0}: {1}>";

        /// <summary>This describes the output when reflection throws.</summary>
        private const string ReflectionExceptionFormat = "<Reflection threw {0}: {1}>";

        /// <summary>This describes the output for a property that cannot be read.</summary>
        private const string WriteOnlyProperty = "<Write-Only Property>";

        /// <summary>This describes the back link that is output for pretty printing.</summary>
        private const string BackLinkFormat = "<Back Link: {0}>";

        /// <summary>This describes the character quotation character.</summary>
        private const char CharacterQuotes = '\'';

        /// <summary>This describes the string quotation character.</summary>
        private const char StringQuotes = '"';

        /// <summary>This string comes after the member name and before the value.</summary>
        private const string MemberEquals = " = ";

        /// <summary>This character begins a complex type.</summary>
        private const char ObjectBegin = '{';

        /// <summary>This character ends a complex type.</summary>
        private const char ObjectEnd = '}';

        /// <summary>This character tells us the type of the complex type</summary>
        private const string ComplexTypeMetaDataSeparator = ": ";

        /// <summary>This string describes an indentation increase for pretty printing.</summary>
        private const string Indent = "    ";
        #endregion

        private readonly bool _includePrivateMembers;
        private readonly int _maxDepth;
        private readonly bool _singleLine;
        /// <summary>
        /// Holds the objects currently being printed, from the root down; its count drives both the
        /// depth limit and the indentation, and it detects cycles.
        /// </summary>
        private readonly Stack<object> _depth = new Stack<object>();
        private readonly StringBuilder _stringBuilder = new StringBuilder(1024);

        #region Creation

        // PrettyPrinter can only be constructed from within itself.
        private PrettyPrinter(bool singleLine, int recursiveDepth, bool includePrivateMembers)
        {
            _singleLine = singleLine;
            _maxDepth = recursiveDepth;
            _includePrivateMembers = includePrivateMembers;
        }

        /// <summary>
        /// Pretty-prints a value by recursively analyzing its properties until a certain depth is reached.
        /// </summary>
        /// <param name="value">The value to be printed.</param>
        /// <param name="singleLine">Whether to print single-line or multiline strings.</param>
        /// <param name="recursiveDepth">The number of items deep in recursion to pretty-print.</param>
        /// <param name="includePrivateMembers">Whether to print out private members.</param>
        /// <returns>A string type that represents the value in text form.</returns>
        public static string PrettyPrint(object value, bool singleLine, int recursiveDepth, bool includePrivateMembers)
        {
            if (recursiveDepth < 0) { throw new ArgumentOutOfRangeException("recursiveDepth"); }
            // A fresh instance per call keeps the stack and builder private to that call, so
            // concurrent calls share no state.
            PrettyPrinter prettyPrinter = new PrettyPrinter(singleLine, recursiveDepth, includePrivateMembers);
            prettyPrinter.PrettyPrint(value);
            return prettyPrinter._stringBuilder.ToString();
        }
        #endregion

        #region Algorithm
		
        private void PrettyPrint(object value)
        {
            // The depth test comes first, so at the limit even collections and objects print in
            // short form. Strings are caught here before the IEnumerable branch, so they never
            // print as character lists.
            if (_depth.Count >= _maxDepth || value == null || value is ValueType || value is string)
            {
                AppendLeafValue(value);
            }
            else if (_depth.Contains(value))
            {
                // An object already on the stack is a cycle and prints as a back link using its
                // ToString. Contains compares with Equals, so a distinct object equal to an
                // ancestor prints this way too.
                _stringBuilder.AppendFormat(CultureInfo.InvariantCulture, BackLinkFormat, value);
            }
            else
            {
                // Push and Pop bracket the children so only the current path is on the stack; an
                // object reached on two separate branches prints in full both times.
                _depth.Push(value);
                IEnumerable enumerable = value as IEnumerable;
                if (enumerable != null)
                {
                    AppendEnumerable(enumerable);
                }
                else
                {
                    AppendObject(value);
                }
                _depth.Pop();
            }
        }

        private void AppendLeafValue(object value)
        {
            if (value == null)
            {
                _stringBuilder.Append(NullValue);
            }
            else if (value is char)
            {
                _stringBuilder.Append(CharacterQuotes);
                _stringBuilder.Append((char)value);
                _stringBuilder.Append(CharacterQuotes);
            }
            else if (value is string)
            {
                _stringBuilder.Append(StringQuotes);
                _stringBuilder.Append(value as string);
                _stringBuilder.Append(StringQuotes);
            }
            else if (value is ValueType)
            {
                _stringBuilder.Append(value.ToString());
            }
            else if (value is IEnumerable)
            {
                // At the depth limit a collection shows only its size. Example: three items print
                // "[0..2]", an empty one "[]".
                _stringBuilder.Append(EnumerableBegin);
                AppendEnumerableCount(value as IEnumerable);
                _stringBuilder.Append(EnumerableEnd);
            }
            else
            {
                _stringBuilder.Append(ObjectBegin);
                // Other objects at the limit show only their ToString, inside braces.
                _stringBuilder.Append(value.ToString());
                _stringBuilder.Append(ObjectEnd);
            }
        }

        private bool AppendEnumerableCount(IEnumerable enumerable)
        {
            IList list = enumerable as IList;
            // Sequences that are not IList are enumerated here just to count and then again by
            // AppendEnumerable, so they must be readable more than once.
            int count = list != null ? list.Count : enumerable.Cast<object>().Count();
            if (count > 0)
            {
                _stringBuilder.Append(EnumerableCountPrefix);
                // The count is shown as the last index: five items print "0..4".
                _stringBuilder.Append(count - 1);
                return true;
            }
            return false;
        }

        private void AppendEnumerable(IEnumerable enumerable)
        {
            _stringBuilder.Append(EnumerableBegin);
            // An empty collection prints "[]" with no separator or items.
            if (AppendEnumerableCount(enumerable))
            {
                // Example: a list holding 'a' and "b" prints "[0..1: 'a', "b"]".
                _stringBuilder.Append(ComplexTypeMetaDataSeparator);
                bool first = true;
                foreach (object item in enumerable)
                {
                    if (!first)
                    {
                        _stringBuilder.Append(ItemSeparator);
                    }
                    first = false;
                    PrettyPrint(item);
                }
            }
            _stringBuilder.Append(EnumerableEnd);
        }

        private void AppendObject(object obj)
        {
            Type type = obj.GetType();
            _stringBuilder.Append(ObjectBegin);
            _stringBuilder.Append(type.Name);
            _stringBuilder.Append(ComplexTypeMetaDataSeparator);

            var flags = BindingFlags.Instance | BindingFlags.Public;
            // Private members of types whose namespace starts with "System" are never listed, even
            // when requested; a type with no namespace counts as user code.
            if (_includePrivateMembers &&
                ((type.Namespace == null) || !type.Namespace.StartsWith("System", StringComparison.Ordinal)))
            {
                // Don't pretty-print the internals of system objects, since it's way too slow and
                // isn't useful for user debugging.
                flags |= BindingFlags.NonPublic;
            }

            bool first = true;
            // Sorting by name gives stable output, since GetMembers does not guarantee an order.
            foreach (var member in type.GetMembers(flags).OrderBy(member => member.Name))
            {
                switch (member.MemberType)
                {
                    case MemberTypes.Field:
                    case MemberTypes.Property:
                    case MemberTypes.Event:
                        // Automatic Properties from the compiler are not pretty printed.
                        if (member.MemberType == MemberTypes.Field && member.Name.EndsWith("k__BackingField", StringComparison.Ordinal))
                        {
                            break;
                        }

                        // Single-line output separates members with ", ". Multi-line output puts
                        // each member on its own line, indented once per object on the stack, so a
                        // top-level object's members get four spaces.
                        if (_singleLine)
                        {
                            if (!first)
                            {
                                _stringBuilder.Append(ItemSeparator);
                            }
                            first = false;
                        }
                        else
                        {
                            _stringBuilder.AppendLine();
                            for (int i = 0; i < _depth.Count; i++)
                            {
                                _stringBuilder.Append(Indent);
                            }
                        }
                        AppendMember(obj, member);
                        break;
                }
            }
            _stringBuilder.Append(ObjectEnd);
        }

        private void AppendMember(object obj, MemberInfo member)
        {
            _stringBuilder.Append(member.Name);
            _stringBuilder.Append(MemberEquals);

            object memberValue;
            try
            {
                var field = member as FieldInfo;
                var eventInfo = member as EventInfo;
                if (eventInfo != null)
                {
                    // An event shows the delegate in its backing field; an event without one prints as null.
                    field = eventInfo.DeclaringType.GetField(member.Name, BindingFlags.Instance | BindingFlags.NonPublic);
                    memberValue = field != null ? field.GetValue(obj) : null;
                }
                else if (field != null)
                {
                    memberValue = field.GetValue(obj);
                }
                else
                {
                    var property = (PropertyInfo)member;
                    // A property with no getter prints a placeholder instead of a value.
                    if (property.CanRead)
                    {
                        // GetValue with null index arguments fails for indexers; that failure
                        // lands in the general catch below and prints as a reflection message.
                        memberValue = property.GetValue(obj, null);
                    }
                    else
                    {
                        _stringBuilder.Append(WriteOnlyProperty);
                        return;
                    }
                }
            }
            catch (TargetInvocationException ex)
            {
                // Reflection wraps an exception thrown by the getter itself; the inner one is
                // reported so the text names the getter's own exception.
                var innerException = ex.InnerException;
                _stringBuilder.AppendFormat(
                    CultureInfo.InvariantCulture,
                    PropertyExceptionFormat,
                    innerException.GetType().Name,
                    innerException.Message);
                return;
            }
            catch (Exception ex)
            {
                // Any other reflection failure is written into the output rather than aborting the
                // whole printout.
                _stringBuilder.AppendFormat(CultureInfo.InvariantCulture, ReflectionExceptionFormat, ex.GetType().Name, ex.Message);
                return;
            }
            // Recurses, so the member's value is printed one level deeper.
            PrettyPrint(memberValue);
        }
        #endregion
    }
}
