/*
 * Describes each EnumObject-derived type by its public static members and looks up or parses its
 * values by name. Per type, EnumObjectMemberContainer collects public static properties and fields
 * whose value fits the type (parameterless members), and public static methods whose return type
 * fits it (parameterized members). GetNames, GetValues and Parse validate the type and fetch its
 * container from EnumObjectMembers, then read or search it. Parse splits text like
 * "Name:arg1,arg2", ranks candidate members, and invokes each until one yields a value whose Name
 * equals the requested name. Parameterized members bind arguments by "name=value" pairs first,
 * then by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Collections.ObjectModel;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    #region public class EnumObject

    public abstract partial class EnumObject
    {
        /// <summary>
        /// Retrieves the names of the parameterless values of a specified <see cref="EnumObject"/> type.
        /// </summary>
        /// <param name="type">An <see cref="EnumObject"/> derived type.</param>
        /// <returns>An array of the names of the parameterless values of <paramref name="type"/>.</returns>
        public static string[] GetNames(Type type)
        {
            ValidateType(type);
            // GetValues returns the EnumObject[] built by the container as a plain Array, so this
            // cast holds for every validated type.
            EnumObject[] values = (EnumObject[])GetValues(type);
            string[] names = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                // The order of names follows the container's ordinal sort of member names, not
                // declaration order.
                names[i] = values[i].Name;
            }

            return names;
        }

        /// <summary>
        /// Retrieves the parameterless values of a specified <see cref="EnumObject"/> type.
        /// </summary>
        /// <param name="type">An <see cref="EnumObject"/> derived type.</param>
        /// <returns>An array of the parameterless values of <paramref name="type"/>.</returns>
        public static Array GetValues(Type type)
        {
            ValidateType(type);
            // Entries in EnumObjectMembers are created by the container constructor, which
            // reflects over the type and reads every public static property and field.
            EnumObjectMemberContainer container = EnumObjectMembers[type];
            EnumObject[] values = container.GetParameterlessValues<EnumObject>();
            return values;
        }

        /// <summary>
        /// Retrieves the parameterless values of an <see cref="EnumObject"/> type.
        /// </summary>
        /// <typeparam name="T">An <see cref="EnumObject"/> derived type.</typeparam>
        /// <returns>An array of the parameterless values of <typeparamref name="T"/>.</returns>
        public static T[] GetValues<T>() where T : EnumObject
        {
            // No ValidateType call is needed here because the generic constraint already limits T
            // to EnumObject-derived types.
            Type type = typeof(T);
            EnumObjectMemberContainer container = EnumObjectMembers[type];
            T[] values = container.GetParameterlessValues<T>();
            return values;
        }

        /// <summary>
        /// Converts a string representation to an equivalent value of a specified <see cref="EnumObject"/> type.
        /// </summary>
        /// <param name="type">An <see cref="EnumObject"/> derived type.</param>
        /// <param name="value">The string to convert.</param>
        /// <returns>A value of <paramref name="type"/> represented by <paramref name="value"/>.</returns>
        public static object Parse(Type type, string value)
        {
            return Parse(type, value, false);
        }

        /// <summary>
        /// Converts a string representation to an equivalent value of a specified <see cref="EnumObject"/> type.
        /// </summary>
        /// <param name="type">An <see cref="EnumObject"/> derived type.</param>
        /// <param name="value">The string to convert.</param>
        /// <param name="ignoreCase"><see langword="true"/> to ignore case; otherwise, <see langword="false"/>.</param>
        /// <returns>A value of <paramref name="type"/> represented by <paramref name="value"/>.</returns>
        public static object Parse(Type type, string value, bool ignoreCase)
        {
            ValidateType(type);
            EnumObjectMemberContainer container = EnumObjectMembers[type];
            EnumObject item = container.Parse(value, ignoreCase);
            // The container returns null when no member produced a value whose Name matches, so a
            // failed parse is reported here as an exception rather than a null result.
            if (item == null)
            {
                throw ExceptionBuilder.EnumObjectNotFound("value");
            }

            return item;
        }

        private static void ValidateType(Type type)
        {
            // Checks run in this order, so a null type is reported as a null argument before the
            // EnumObject assignability test is tried.
            if (type == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("type");
            }

            if (!typeof(EnumObject).IsAssignableFrom(type))
            {
                throw ExceptionBuilder.TypeMustBeEnumObject("type");
            }
        }

        #region private class EnumObjectMemberContainer

        /// <summary>
        /// One container per EnumObject type, built from the type by the lambda, so reflection and
        /// value discovery run through this map instead of on each call.
        /// </summary>
        private static readonly LazyMap<Type, EnumObjectMemberContainer> EnumObjectMembers = new LazyMap<Type, EnumObjectMemberContainer>(type => new EnumObjectMemberContainer(type));

        private sealed class EnumObjectMemberContainer
        {
            /// <summary>
            /// Counts the parameterless members at the front of members; GetParameterlessValues
            /// casts only indexes below this count to ParameterlessMember.
            /// </summary>
            private readonly int parameterlessCount;
            private readonly ReadOnlyCollection<EnumObjectMember> members;

            public EnumObjectMemberContainer(Type type)
            {
                Log.Info(LogCategory, "Searching for {0} members on type {1}.", typeof(EnumObject), type);

                List<ParameterlessMember> list = new List<ParameterlessMember>();

                // Each property getter and field is read during discovery, because IsAssignable
                // needs the actual value to check its UnderlyingType.
                foreach (PropertyInfo pi in type.GetProperties(Accessibility.Public, Scope.Static))
                {
                    Log.Verbose(LogCategory, "Testing property '{0}' on {1} type {2}.", pi, typeof(EnumObject), type);
                    ParameterlessMember testMember = new ParameterlessMember(pi);
                    if (IsAssignable(type, testMember))
                    {
                        Log.Verbose(LogCategory, "Found property member {0} on {1} type {2}.", testMember.Name, typeof(EnumObject), type);
                        list.Add(testMember);
                    }
                }

                foreach (FieldInfo fi in type.GetFields(Accessibility.Public, Scope.Static))
                {
                    Log.Verbose(LogCategory, "Testing field '{0}' on {1} type {2}.", fi, typeof(EnumObject), type);
                    ParameterlessMember testMember = new ParameterlessMember(fi);
                    if (IsAssignable(type, testMember))
                    {
                        Log.Verbose(LogCategory, "Found field member {0} on {1} type {2}.", testMember.Name, typeof(EnumObject), type);
                        list.Add(testMember);
                    }
                }

                // Sorting uses EnumObjectMember.CompareTo, an ordinal comparison of member names.
                list.Sort();
                this.parameterlessCount = list.Count;
                Log.Info(LogCategory, "Found {0} parameterless {1} members on type {2}.", this.parameterlessCount, typeof(EnumObject), type);

                List<ParameterizedMember> list2 = new List<ParameterizedMember>();

                foreach (MethodInfo mi in type.GetMethods(Accessibility.Public, Scope.Static))
                {
                    Log.Verbose(LogCategory, "Testing method '{0}' on {1} type {2}.", mi, typeof(EnumObject), type);
                    // Special-name methods such as property getters and operators are skipped, as
                    // are EnumObject's own statics like Parse, whose object return type would
                    // otherwise pass IsAssignable for any type.
                    bool isSpecial = mi.IsSpecialName || mi.DeclaringType == typeof(EnumObject);
                    if (!isSpecial)
                    {
                        ParameterizedMember testMember = new ParameterizedMember(mi);
                        if (IsAssignable(type, testMember))
                        {
                            Log.Verbose(LogCategory, "Found method member {0} on {1} type {2}.", testMember.Name, typeof(EnumObject), type);
                            list2.Add(testMember);
                        }
                    }
                }

                list2.Sort();
                Log.Info(LogCategory, "Found {0} parameterized {1} members on type {2}.", list2.Count, typeof(EnumObject), type);

                // Parameterless members go first, then parameterized ones, each block sorted by
                // name; both GetParameterlessValues and the count field rely on this layout.
                int count = this.parameterlessCount + list2.Count;
                EnumObjectMember[] arr = new EnumObjectMember[count];

                for (int i = 0; i < count; i++)
                {
                    EnumObjectMember member;
                    if (i < this.parameterlessCount)
                    {
                        member = list[i];
                    }
                    else
                    {
                        int j = i - this.parameterlessCount;
                        member = list2[j];
                    }

                    arr[i] = member;
                }

                this.members = new ReadOnlyCollection<EnumObjectMember>(arr);
            }

            public T[] GetParameterlessValues<T>() where T : EnumObject
            {
                T[] values = new T[this.parameterlessCount];

                for (int i = 0; i < values.Length; i++)
                {
                    ParameterlessMember member = (ParameterlessMember)this.members[i];
                    // Each value is read again through the member's callback on every call, rather
                    // than taken from the values seen during discovery.
                    T value = DalneLix.AssertType<T>(member.GetValue());
                    values[i] = value;
                }

                return values;
            }

            public EnumObject Parse(string value, bool ignoreCase)
            {
                string typeName;
                string values;
                // The text before ":" is the name to match and the text after it, if present, is
                // the argument list.
                bool hasValues = ConversionUtility.Separate(value, ":", out typeName, out values);
                // Without a ":" part, arguments stays null, which is the only case where
                // parameterless members return a value.
                string[] arguments = hasValues ? values.Split(',') : null;
                // Whitespace is removed from the name entirely, while arguments are only trimmed
                // at their ends.
                typeName = ConversionUtility.RemoveWhitespace(typeName);

                for (int i = 0; arguments != null && i < arguments.Length; i++)
                {
                    arguments[i] = arguments[i].Trim();
                }

                StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;

                EnumObjectMember[] members = ConversionUtility.ToArray(this.members);

                // the match that contains closest to the beginning of the string with the least amount of parameters will be used.
                Array.Sort(members, delegate(EnumObjectMember x, EnumObjectMember y)
                {
                    if (ReferenceEquals(x, y))
                    {
                        return 0;
                    }

                    int ix1 = x.Name.IndexOf(typeName, comparison);
                    int ix2 = y.Name.IndexOf(typeName, comparison);

                    // Equal indexes, including two non-matching members, fall back to fewer
                    // parameters first; otherwise a missing match loses and the earlier index
                    // wins.
                    int result = ix1 == ix2 ? x.Parameters.Count.CompareTo(y.Parameters.Count) : (ix1 < 0 ? 1 : (ix2 < 0 ? -1 : ix1.CompareTo(ix2)));
                    return result;
                });

                EnumObject item = null;
                foreach (EnumObjectMember member in members)
                {
                    EnumObject temp = member.GetValue(arguments);
                    // The ranking only sets the order of attempts; a result is accepted only when
                    // the produced value's Name equals the requested name, so a method named
                    // differently can still match if its value carries that name.
                    if (temp != null && string.Compare(typeName, temp.Name, comparison) == 0)
                    {
                        item = temp;
                        break;
                    }
                }

                return item;
            }

            // returns true if a type is assignable from a type contained in this container
            private static bool IsAssignable(Type type, ParameterlessMember parameterlessMember)
            {
                // Reads the member's current value; a property or field holding null or a
                // non-EnumObject is rejected by the EnumObject overload.
                EnumObject value = parameterlessMember.GetValue();
                bool assignable = IsAssignable(type, value);
                return assignable;
            }

            // returns true if a type is assignable from a type contained in this container
            private static bool IsAssignable(Type type, ParameterizedMember parameterizedMember)
            {
                // Parameterized members are checked only by declared return type, since calling
                // the method would need arguments.
                bool assignable = IsAssignable(type, parameterizedMember.DeclaredType);
                return assignable;
            }

            // returns true if a type is assignable from a type contained in this container
            private static bool IsAssignable(Type type, EnumObject parameterlessMember)
            {
                bool extendable = parameterlessMember != null && IsAssignable(type, parameterlessMember.UnderlyingType);
                return extendable;
            }

            // returns true if a type is assignable from a type contained in this container
            private static bool IsAssignable(Type type, Type member)
            {
                // Accepts a member when the scanned type can be assigned to the member's type,
                // i.e. the member's type is the scanned type or one of its base types or
                // interfaces.
                bool assignable = member != null && member.IsAssignableFrom(type);
                return assignable;
            }
        }

        #endregion

        #region private class EnumObjectMember : IComparable

        /// <summary>
        /// Orders members by ordinal name so the container's lists sort alphabetically; a null
        /// other compares as smaller.
        /// </summary>
        private abstract class EnumObjectMember : IComparable<EnumObjectMember>, IComparable
        {
            /// <summary>
            /// One shared empty collection serves every parameterless member, so Parameters is
            /// never null.
            /// </summary>
            private static readonly ReadOnlyCollection<ParameterInfo> EmptyParameters = new ReadOnlyCollection<ParameterInfo>(new ParameterInfo[] { });

            // member name
            public readonly string Name;

            public readonly Type DeclaredType;

            public readonly ReadOnlyCollection<ParameterInfo> Parameters;

            private readonly string signature;

            protected EnumObjectMember(string name, Type declaredType, IList<ParameterInfo> parameters)
            {
                Name = name;
                DeclaredType = declaredType;
                // The signature is used only by ToString; for a method returning Baz with one int
                // parameter named count it reads "Baz Bar(Int32 count)".
                signature = DeclaredType.Name + " " + Name;
                if (parameters == null)
                {
                    Parameters = EmptyParameters;
                    return;
                }

                Parameters = new ReadOnlyCollection<ParameterInfo>(parameters);

                string[] s = new string[Parameters.Count];
                for (int i = 0; i < s.Length; i++)
                {
                    ParameterInfo param = Parameters[i];
                    s[i] = param.ParameterType.Name + " " + param.Name;
                }

                signature += "(" + string.Join(", ", s) + ")";
            }

            public sealed override string ToString()
            {
                return signature;
            }

            public abstract EnumObject GetValue(string[] arguments);

            public int CompareTo(EnumObjectMember other)
            {
                if (other != null)
                {
                    return string.CompareOrdinal(Name, other.Name);
                }

                return 1;
            }

            int IComparable.CompareTo(object obj)
            {
                return CompareTo(obj as EnumObjectMember);
            }
        }

        #endregion

        private sealed class ParameterlessMember : EnumObjectMember
        {
            /// <summary>
            /// Wraps the property or field read so both member kinds share one GetValue path.
            /// </summary>
            private readonly Func<object> _valueCallback;

            public ParameterlessMember(PropertyInfo property) : base(property.Name, property.PropertyType, null)
            {
                _valueCallback = () => property.GetValue(null, null);
            }

            public ParameterlessMember(FieldInfo field) : base(field.Name, field.FieldType, null)
            {
                _valueCallback = () => field.GetValue(null);
            }

            public EnumObject GetValue()
            {
                return GetValue(null);
            }

            public override EnumObject GetValue(string[] arguments)
            {
                // Any argument list, even one holding a single empty entry, makes this member
                // return null, so "Name:..." text never matches a parameterless value.
                bool shouldReturn = arguments == null || arguments.Length == 0;
                object value = shouldReturn ? _valueCallback() : null;
                return value as EnumObject;
            }
        }

        private sealed class ParameterizedMember : EnumObjectMember
        {
            private readonly MethodInfo _methodInfo;

            /// <summary>
            /// The method's return type becomes DeclaredType and its parameters feed the signature
            /// and argument binding.
            /// </summary>
            public ParameterizedMember(MethodInfo method) : base(method.Name, method.ReturnType, method.GetParameters())
            {
                this._methodInfo = method;
            }

            /// <summary>
            /// Binds arguments in two passes: "name=value" entries fill slots by parameter name,
            /// then the remaining plain entries fill the still-empty slots from left to right.
            /// </summary>
            public override EnumObject GetValue(string[] arguments)
            {
                if (arguments == null)
                {
                    arguments = new string[0];
                }

                // More entries than parameters plus one fail at once without any conversion.
                bool wasSuccessful = arguments.Length <= this.Parameters.Count + 1; // +[name]
                // A slot left null means the parameter was never bound, which argsTest later
                // treats as failure.
                object[] parameters = new object[this.Parameters.Count];
                Queue<string> valueQueue = new Queue<string>();
                for (int i = 0; wasSuccessful && i < arguments.Length; i++)
                {
                    string x = arguments[i];
                    string name;
                    string value;
                    // test for name=value pairing
                    bool scopedParam = ConversionUtility.Separate(x, "=", out name, out value);
                    if (scopedParam)
                    {
                        // Parameter names match case-insensitively; an unknown name fails the
                        // whole member so Parse moves on.
                        ParameterInfo pi = GetParameterInfo(name, this.Parameters);
                        if (pi == null)
                        {
                            wasSuccessful = false;
                        }
                        else
                        {
                            Type pt = pi.ParameterType;
                            int index = this.Parameters.IndexOf(pi);
                            // A repeated name overwrites the slot set by an earlier pair with the
                            // same name.
                            wasSuccessful = TryConvert(value, pt, out parameters[index]);
                        }
                    }
                    else
                    {
                        // save for later (name is not yet known)
                        valueQueue.Enqueue(x);
                    }
                }

                // Example for Make(int width, bool bold) with "bold=true,5": the first pass sets
                // slot 1 to true and queues "5", and this pass puts 5 into slot 0.
                for (int i = 0; wasSuccessful && valueQueue.Count > 0 && i < parameters.Length; i++)
                {
                    if (parameters[i] == null)
                    {
                        string value = valueQueue.Dequeue();
                        ParameterInfo pi = this.Parameters[i];
                        Type pt = pi.ParameterType;
                        wasSuccessful = TryConvert(value, pt, out parameters[i]);

                        // A bool parameter also accepts its own name as a flag, so with "5,bold"
                        // the entry "bold" fails conversion and then sets slot 1 to true.
                        bool boolTest = (!wasSuccessful && pt == typeof(bool) && string.Compare(pi.Name, value, StringComparison.OrdinalIgnoreCase) == 0);
                        if (boolTest)
                        {
                            parameters[i] = true;
                            wasSuccessful = true;
                        }
                    }
                }

                // Leftover positional values reject the member, except one empty entry, as
                // produced by a trailing comma in "Name:5,".
                bool queueTest = valueQueue.Count == 0 || (valueQueue.Count == 1 && string.IsNullOrEmpty(valueQueue.Peek()));
                bool argsTest = wasSuccessful && queueTest && !parameters.Contains(null);
                object value2 = null;
                if (argsTest)
                {
                    try
                    {
                        // Only TargetInvocationException, thrown when the method itself throws, is
                        // swallowed; exceptions raised by Invoke before the method runs propagate.
                        value2 = this._methodInfo.Invoke(null, parameters);
                    }
                    catch (TargetInvocationException)
                    {
                        // the method rejected the arguments; we want to just continue the next match
                    }
                }

                // A method that returns null or a non-EnumObject yields null here, which Parse
                // treats as no match.
                return value2 as EnumObject;
            }

            private static ParameterInfo GetParameterInfo(string parameter, IEnumerable<ParameterInfo> parameters)
            {
                foreach (ParameterInfo pi in parameters)
                {
                    // Case is ignored here regardless of the ignoreCase setting passed to Parse.
                    if (string.Compare(parameter, pi.Name, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return pi;
                    }
                }

                return null;
            }

            private static bool TryConvert(string value, Type type, out object parameter)
            {
                bool success = false;
                // On failure the out value stays null, which also leaves the argument slot
                // unbound.
                parameter = null;

                try
                {
                    // Only FormatException and InvalidCastException mark a conversion as failed;
                    // any other exception from the conversion propagates out of Parse.
                    parameter = ConversionUtility.ConvertToType(value, type);
                    success = true;
                }
                catch (FormatException)
                {
                }
                catch (InvalidCastException)
                {
                }

                return success;
            }
        }
    }

    #endregion
}
