namespace NationalInstruments.DataInfrastructure
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Represents a sequence, or sample, of digital data where each element in the sequence contains a <see cref="T:NationalInstruments.DataInfrastructure.DigitalState" />.
    /// </summary>
    /// <seealso cref="T:NationalInstruments.DataInfrastructure.DigitalWaveformSample" />
    /// <seealso cref="T:NationalInstruments.DataInfrastructure.Primitives.DigitalWaveformDescriptor" />
    [DebuggerTypeProxy(typeof(CollectionDebugView))]
    public struct DigitalSample : IList<DigitalState>, IEquatable<DigitalSample>
    {
        /// <summary>
        /// Holds the caller's list as given, or the list inside another DigitalSample, so samples
        /// built from one another share one list. It is null for default(DigitalSample); SafeValues
        /// stands in an empty array for it.
        /// </summary>
        private readonly IList<DigitalState> m_values;
        /// <summary>
        /// Packed parent and state indexes, stored bitwise complemented so that the zero of
        /// default(DigitalSample) reads back as -1 for both.
        /// </summary>
        private readonly uint m_indexData;
        private static readonly DigitalState[] s_emptyState = EnumerableExtensions.EmptyArray<DigitalState>();
        /// <summary>
        /// One single-state sample per DigitalState enum value, built once and shared by
        /// FromDigitalState.
        /// </summary>
        private static readonly DigitalSample[] s_standard = CreateStandardSamples();
        /// <summary>
        /// Width of each packed half: the parent index is in the low 16 bits and the state index is
        /// in the high 16 bits.
        /// </summary>
        private const int BitsPerDataType = 16;
        private const string EmptyString = "Empty";
        private const char Colon = ':';
        private const char LeftBracket = '[';
        private const char RightBracket = ']';

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.DataInfrastructure.DigitalSample" />. The <see cref="P:NationalInstruments.DataInfrastructure.DigitalSample.ParentIndex" /> and <see cref="P:NationalInstruments.DataInfrastructure.DigitalSample.StateIndex" /> will both be set to -1 to indicate no index data is present.
        /// </summary>
        /// <param name="values">The collection of <see cref="T:NationalInstruments.DataInfrastructure.DigitalState" />s to use for the sample data.</param>
        /// <exception cref="T:System.ArgumentOutOfRangeException">Size of <paramref name="values" /> must be less than or equal to 32767.</exception>
        public DigitalSample(IList<DigitalState> values)
            : this(ValuesValue(values), 0u)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.DataInfrastructure.DigitalSample" />. The <see cref="P:NationalInstruments.DataInfrastructure.DigitalSample.StateIndex" /> will be set to -1 to indicate no selected state.
        /// </summary>
        /// <param name="values">The collection of <see cref="T:NationalInstruments.DataInfrastructure.DigitalState" />s to use for the sample data.</param>
        /// <param name="parentIndex">Cookie for the caller's use and is rendered in the ToString() value when <see cref="P:NationalInstruments.DataInfrastructure.DigitalSample.ParentIndex" /> is greater than or equal to 0.</param>
        /// <exception cref="T:System.ArgumentOutOfRangeException">Size of <paramref name="values" /> must be less than or equal to 32767.</exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="parentIndex" /> must be non-negative and less than 32768.</exception>
        public DigitalSample(IList<DigitalState> values, int parentIndex)
            : this(ValuesValue(values), GetIndexData(parentIndex))
        {
            // Validation runs after the chained constructor has stored the fields, so a bad index
            // throws only after packing. Values above 32767 would read back as negative once
            // truncated to a 16-bit short.
            ValidateParentIndex(parentIndex);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.DataInfrastructure.DigitalSample" /> with index data.
        /// </summary>
        /// <param name="values">The collection of <see cref="T:NationalInstruments.DataInfrastructure.DigitalState" />s to use for the sample data.</param>
        /// <param name="parentIndex">Cookie for the caller's use and is rendered in the ToString() value when <see cref="P:NationalInstruments.DataInfrastructure.DigitalSample.ParentIndex" /> is greater than or equal to 0.</param>
        /// <param name="stateIndex">Selects which <see cref="T:NationalInstruments.DataInfrastructure.DigitalState" /> from the collection is significant. This is rendered in the ToString() value when <see cref="P:NationalInstruments.DataInfrastructure.DigitalSample.StateIndex" /> is greater than or equal to 0.</param>
        /// <exception cref="T:System.ArgumentOutOfRangeException">Size of <paramref name="values" /> must be less than or equal to 32767.</exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="parentIndex" /> must be non-negative and less than 32768.</exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="stateIndex" /> must be non-negative and less than the size of the collection.</exception>
        public DigitalSample(IList<DigitalState> values, int parentIndex, int stateIndex)
            : this(ValuesValue(values), GetIndexData(parentIndex, stateIndex))
        {
            // The parent index is checked here, after the fields are stored, like the two-argument
            // constructor.
            ValidateParentIndex(parentIndex);
            // This must run after the chained constructor, because the range check reads Count
            // from the stored values.
            ValidateStateIndex(stateIndex);
        }

        /// <summary>
        /// Takes an already-packed index word and does no checks. Callers must pass a list that
        /// went through ValuesValue or was built here, and a word from GetIndexData.
        /// </summary>
        private DigitalSample(IList<DigitalState> values, uint indexData)
        {
            m_values = values;
            m_indexData = indexData;
        }

        /// <summary>
        /// Gets the number of elements in the collection.
        /// </summary>
        /// <returns>
        /// The number of elements in the collection. 
        /// </returns>
        public int Count
        {
            get
            {
                // Zero for default(DigitalSample), because SafeValues replaces a null list with
                // the empty array.
                return SafeValues.Count;
            }
        }

        /// <summary>
        /// Gets the cookie from the constructor. This value is present if it's greater than or equal to 0.
        /// </summary>
        /// <value>The cookie from the constructor.</value>
        public int ParentIndex
        {
            get
            {
                // Returns -1 when no parent index was given, including for default(DigitalSample).
                return GetState(IndexData, true);
            }
        }

        /// <summary>
        /// Gets the selection marker from the constructor. This value is present if it's greater than or equal to 0.
        /// </summary>
        /// <value>The state index value from the constructor.</value>
        public int StateIndex
        {
            get
            {
                // Returns -1 when no state was selected.
                return GetState(IndexData, false);
            }
        }

        /// <summary>
        /// Gets the <see cref="T:NationalInstruments.DataInfrastructure.DigitalState" /> from the sample at the given index.
        /// </summary>
        /// <param name="index">The index in the collection.</param>
        /// <returns>
        /// The <see cref="T:NationalInstruments.DataInfrastructure.DigitalState" /> in the collection at the given index.
        /// </returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException">Thrown when index is not between zero and <see cref="P:NationalInstruments.DataInfrastructure.DigitalSample.Count" />.</exception>
        public DigitalState this[int index]
        {
            [DebuggerHidden]
            get
            {
                // An index outside the list throws from the underlying list, not from this struct.
                return SafeValues[index];
            }
        }

        /// <summary>
        /// Provides for copy semantics with a different parent index value. This value is private state that the caller can use and is printed out in the ToString() value when it's greater than or equal to 0.
        /// </summary>
        /// <param name="parentIndex">Cookie for the caller's use and is rendered in the ToString() value when <see cref="P:NationalInstruments.DataInfrastructure.DigitalSample.ParentIndex" /> is greater than or equal to 0.</param>
        /// <returns>New DigitalSample with the given parentIndex value.</returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="parentIndex" /> must be non-negative and less than 32768.</exception>
        public DigitalSample ChangeParentIndex(int parentIndex)
        {
            // The state index is not checked again; the one already packed into this sample is
            // kept.
            ValidateParentIndex(parentIndex);
            var newIndexData = GetIndexData(parentIndex, StateIndex);
            // The new sample shares the same underlying list; only the index word differs.
            return new DigitalSample(Values, newIndexData);
        }

        /// <summary>
        /// Returns the type of collection holding the samples or null if the underlying data has not been set.
        /// </summary>
        /// <returns>The type of collection holding the samples or null if the underlying data has not been set.</returns>
        public Type GetValuesType()
        {
            // Null only for default(DigitalSample) or a sample built from a null list; parsing
            // "Empty" also stores null.
            return Values?.GetType();
        }

        /// <summary>
        /// Obtains a String representing the value of the DigitalSample.
        /// </summary>
        /// <returns>A String containing the value of the DigitalSample.</returns>
        public override string ToString()
        {
            var currentValues = SafeValues;
            var count = currentValues.Count;
            // The capacity is only an estimate. An empty sample prints the five letters of
            // "Empty".
            var numChars = count > 0 ? count : EmptyString.Length;

            var parentIndex = ParentIndex;
            if (parentIndex >= 0)
            {
                // Room for the digits and the colon. For example, parentIndex 123 gives Log10 =
                // 2.08, which truncates to 2, so 2 + 2 = 4 characters for "123:". Math.Max keeps a
                // parentIndex of 0 from adding a negative amount.
                numChars += 2 + Math.Max(0, (int)Math.Log10(parentIndex));
            }

            var stateIndex = StateIndex;
            if (stateIndex >= 0)
            {
                // Room for the two brackets around the selected state.
                numChars += 2;
            }

            var sb = new StringBuilder(numChars);

            if (parentIndex >= 0)
            {
                sb.Append(parentIndex).Append(Colon);
            }

            if (count == 0)
            {
                sb.Append(EmptyString);
            }
            else
            {
                // States print from the highest index down, so element 0 is the rightmost
                // character. TryParseDigitalSample reverses the string back in the same way.
                for (int i = count - 1; i >= 0; i--)
                {
                    char c;
                    // The success result is not checked, so a state with no character still
                    // appends whatever c holds.
                    DigitalStateUtility.TryGetChar(currentValues[i], out c);
                    if (i != stateIndex)
                    {
                        sb.Append(c);
                    }
                    else
                    {
                        // The selected state prints as one character inside brackets. With 3
                        // states and stateIndex 0, the brackets enclose the last character.
                        sb.Append(LeftBracket).Append(c).Append(RightBracket);
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// See <see cref="M:System.Int32.TryParse(System.String,System.Int32@)" />.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="result">The result.</param>
        /// <returns>See <see cref="M:System.Int32.TryParse(System.String,System.Int32@)" />.</returns>
        public static bool TryParse(string input, out DigitalSample result)
        {
            var digitalSample = TryParseDigitalSample(input);

            // A failed parse gives false and default(DigitalSample).
            return digitalSample.TryGetValue(out result);
        }

        /// <summary>
        /// See <see cref="M:System.Int32.Parse(System.String)" />.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>See <see cref="M:System.Int32.Parse(System.String)" />.</returns>
        public static DigitalSample Parse(string input)
        {
            var digitalSample = TryParseDigitalSample(input);

            // Throws when parsing failed, so the value read below is always a parsed one.
            DalneLix.ParseSuccessful(digitalSample.GuardParam("input"), input, typeof(DigitalSample));

            return digitalSample.GetValueOrDefault();
        }

        /// <summary>Returns a sample containing only the given state.</summary>
        /// <param name="state">The DigitalState.</param>
        /// <returns>The DigitalSample.</returns>
        public static DigitalSample FromDigitalState(DigitalState state)
        {
            DigitalSample result;

            // The cache is indexed by array position, so a hit only matches the right sample while
            // the enum values run 0 to n-1 in declaration order.
            var stateByte = (byte)state;
            if (!s_standard.TryGetItem(stateByte, out result))
            {
                // A state whose byte value falls outside the cache gets a new single-element
                // sample.
                result = new DigitalSample(new[] { state });
            }

            return result;
        }

        bool ICollection<DigitalState>.IsReadOnly
        {
            // Always read-only: the setter and all mutating members below throw NotSupported.
            get { return true; }
        }

        DigitalState IList<DigitalState>.this[int index]
        {
            get { return this[index]; }
            set
            {
                throw ExceptionBuilderBase.NotSupported();
            }
        }

        /// <summary>
        /// Copies the elements of the collection to an Array, starting at a particular Array index.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from the collection. The Array must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        public void CopyTo(DigitalState[] array, int arrayIndex)
        {
            SafeValues.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Determines whether the IList contains a specific value.
        /// </summary>
        /// <param name="item">The object to locate in the IList.</param>
        /// <returns>
        /// true if the <see cref="T:System.Object" /> is found in the <see cref="T:System.Collections.Generic.IList`1" />; otherwise, false.
        /// </returns>
        public bool Contains(DigitalState item)
        {
            return SafeValues.Contains(item);
        }

        /// <summary>
        /// Determines the index of a specific item in the collection.
        /// </summary>
        /// <param name="item">The object to locate.</param>
        /// <returns>
        /// The index of <paramref name="item" /> if found; otherwise, -1.
        /// </returns>
        public int IndexOf(DigitalState item)
        {
            return SafeValues.IndexOf(item);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.Generic.IEnumerator`1" /> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<DigitalState> GetEnumerator()
        {
            return SafeValues.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator" /> object that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void ICollection<DigitalState>.Add(DigitalState item)
        {
            throw ExceptionBuilderBase.NotSupported();
        }

        void ICollection<DigitalState>.Clear()
        {
            throw ExceptionBuilderBase.NotSupported();
        }

        void IList<DigitalState>.Insert(int index, DigitalState item)
        {
            throw ExceptionBuilderBase.NotSupported();
        }

        bool ICollection<DigitalState>.Remove(DigitalState item)
        {
            throw ExceptionBuilderBase.NotSupported();
        }

        void IList<DigitalState>.RemoveAt(int index)
        {
            throw ExceptionBuilderBase.NotSupported();
        }

        /// <summary>
        /// Determines whether this sample is equal to another sample.
        /// </summary>
        /// <param name="other">The sample to compare with.</param>
        /// <returns>True if the index data and the states are equal, otherwise false.</returns>
        public bool Equals(DigitalSample other)
        {
            // The index words are compared first, so samples with equal states but different
            // parent or state indexes are not equal.
            return EqualityComparer<uint>.Default.Equals(IndexData, other.IndexData) && SampleEquals(other);
        }

        /// <summary>
        /// Determines whether two samples are equal.
        /// </summary>
        /// <param name="left">The first sample.</param>
        /// <param name="right">The second sample.</param>
        /// <returns>True if the samples are equal, otherwise false.</returns>
        public static bool operator ==(DigitalSample left, DigitalSample right)
        {
            // Routes through Equals(DigitalSample), so a default sample equals one built from an
            // empty list only when their index words also match.
            return EqualityComparer<DigitalSample>.Default.Equals(left, right);
        }

        /// <summary>
        /// Determines whether two samples are not equal.
        /// </summary>
        /// <param name="left">The first sample.</param>
        /// <param name="right">The second sample.</param>
        /// <returns>True if the samples are not equal, otherwise false.</returns>
        public static bool operator !=(DigitalSample left, DigitalSample right)
        {
            return !EqualityComparer<DigitalSample>.Default.Equals(left, right);
        }

        /// <summary>
        /// Determines whether this sample is equal to the given object.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>True if the object is an equal DigitalSample, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            return obj is DigitalSample && Equals((DigitalSample)obj);
        }

        /// <summary>
        /// Gets the hash code of this sample.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Uses the same multiply-by-33-and-xor step as GetStateHashCode. Because + binds
            // tighter than ^, each step is (hash * 33) ^ next.
            var hash = EqualityComparer<uint>.Default.GetHashCode(IndexData);
            hash = (hash << 5) + hash ^ GetStateHashCode();
            return hash;
        }

        private static IList<DigitalState> ValuesValue(IList<DigitalState> values)
        {
            IList<DigitalState> valuesValue;
            // A DigitalSample passed in arrives boxed. Its inner list is unwrapped and shared
            // without the size check, which it already passed when it was built.
            if (values is DigitalSample)
            {
                valuesValue = ((DigitalSample)values).Values;
            }
            else if (values != null && values.Count > 32767) // 0x7fff
            {
                throw ExceptionBuilderBase.InvalidArgument("values", "Size of values collection must be less than or equal to 32767.");
            }
            else
            {
                valuesValue = values;
            }

            return valuesValue;
        }

        private static void ValidateParentIndex(int parentIndex)
        {
            // The upper bound keeps the value positive when it is read back through a 16-bit short
            // in GetState.
            if (parentIndex < 0 || parentIndex > 32767)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange(
                    "parentIndex",
                    "Value must be non-negative and less than 32768.");
            }
        }

        private void ValidateStateIndex(int stateIndex)
        {
            // Count is 0 for an empty or null list, so any stateIndex throws there.
            if (stateIndex < 0 || stateIndex >= Count)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange(
                    "stateIndex",
                    "Value must be non-negative and less than the size of the collection.");
            }
        }

        /// <summary>
        /// Serialization and selection are packed into uint.
        /// NOTE: the packed value is stored complemented so that zero means no index data.
        /// </summary>
        /// <param name="parentIndex">Serialization index.</param>
        /// <param name="selectionIndex">Local selection of a state.</param>
        /// <returns>Packed index value.</returns>
        private static uint GetIndexData(int parentIndex, int selectionIndex = -1)
        {
            // -1, meaning no selection, truncates to 0xFFFF. For parentIndex 5 and no selection
            // the packed word is 0xFFFF0005, which is stored as 0x0000FFFA.
            uint high = (ushort)selectionIndex;
            uint low = (ushort)parentIndex;
            uint indexData = high << BitsPerDataType | low;

            // After the complement, "no parent and no selection" (0xFFFFFFFF) stores as 0. That is
            // what makes default(DigitalSample) mean "no index data".
            indexData = ~indexData;

            return indexData;
        }

        /// <summary>
        /// Serialization and selection are packed into int.
        /// </summary>
        /// <param name="indexData">Packed index value.</param>
        /// <param name="getParent">If set to <c>true</c> [get parent].</param>
        /// <returns>Serialization index or local selection of a state.</returns>
        private static int GetState(uint indexData, bool getParent)
        {
            short trimmedState;
            // Undoes the complement from GetIndexData before splitting the halves.
            uint negState = ~indexData;
            if (getParent)
            {
                // The cast to short turns 0xFFFF back into -1.
                trimmedState = (short)(ushort)negState;
            }
            else
            {
                uint trimmedUint = negState >> BitsPerDataType;
                trimmedState = (short)(ushort)trimmedUint;
            }

            int result = trimmedState;

            // Any other negative half, 0x8000 to 0xFFFE, also reads as -1, so "absent" has a
            // single value.
            return Math.Max(-1, result);
        }

        private static DigitalSample[] CreateStandardSamples()
        {
            // Array position i holds enum value states[i]; FromDigitalState relies on this order.
            var states = EnumUtility.GetValues<DigitalState>();
            var result = new DigitalSample[states.Length];

            for (int i = 0; i < states.Length; i++)
            {
                result[i] = new DigitalSample(new[] { states[i] });
            }

            return result;
        }

        /// <summary>
        /// Accepts "states", "Empty", or "parent:states", where parent is a non-negative integer.
        /// One state may be marked as "[c]" only when a parent prefix is present. Returns null on
        /// any failure.
        /// </summary>
        private static DigitalSample? TryParseDigitalSample(string input)
        {
            string parentTemp;
            int parentIndex;
            bool success = true;

            if (!NationalInstruments.Internal.ConversionUtility.Separate(input, new string(Colon, 1), out parentTemp, out input))
            {
                parentIndex = -1;
                // With no colon, the whole text is the state string and there is no parent index.
                input = parentTemp;
            }
            else
            {
                // A negative, too large or non-numeric parent index makes the whole parse fail.
                success = int.TryParse(parentTemp, out parentIndex) && parentIndex >= 0 && parentIndex <= 32767;
            }

            var stateIndex = input.IndexOf(LeftBracket);
            var offset = 0;
            if (stateIndex >= 0)
            {
                // The bracket must enclose exactly one character, so the closing bracket is two
                // places after the opening one.
                offset = stateIndex + 2;
                if (parentIndex >= 0 && offset < input.Length && input[offset] == RightBracket)
                {
                    // The brackets are removed. For example, "ab[c]d" becomes "abcd", with the
                    // selection at string position 2.
                    input = input.Substring(0, stateIndex) + input.Substring(1 + stateIndex, 1) + input.Substring(1 + offset);
                    // String positions run opposite to element order. In "abcd", position 2
                    // becomes element 4 - 2 - 1 = 1.
                    stateIndex = input.Length - stateIndex - 1;
                }
                else
                {
                    success = false;
                }
            }

            // The literal "Empty" means zero states, but only when no bracket was found. A
            // bracketed string is always read letter by letter.
            var currentNames = (stateIndex < 0 && input.OrdinalEqual(EmptyString)) ? 0 : input.Length;

            // Zero states leaves the list null rather than an empty array; equality and hashing
            // treat the two alike through Count.
            var currentStates = currentNames == 0 ? null : new DigitalState[input.Length];
            for (int i = 0; success && i < currentNames; i++)
            {
                var letter = input[i];
                // The last character goes to element 0. The first unknown letter stops the loop
                // and fails the parse.
                success = DigitalStateUtility.TryGetState(letter, out currentStates[currentNames - i - 1]);
            }

            if (!success)
            {
                return default(DigitalSample?);
            }

            // The sizes are not checked here; the parsed list and indexes are packed directly.
            var indexData = GetIndexData(parentIndex, stateIndex);
            var newSample = new DigitalSample(currentStates, indexData);

            return newSample;
        }

        private IList<DigitalState> Values
        {
            get
            {
                return m_values;
            }
        }

        private uint IndexData
        {
            get
            {
                return m_indexData;
            }
        }

        private IList<DigitalState> SafeValues
        {
            get
            {
                // Every public member reads through this property, so default(DigitalSample)
                // behaves as an empty sample rather than throwing.
                return Values ?? s_emptyState;
            }
        }

        /// <summary>
        /// Used to determine if underlying samples are the same.
        /// </summary>
        /// <param name="right">The DigitalSample to compare to this one.</param>
        /// <returns>True if the contents are identical and in the same order, false otherwise.</returns>
        private bool SampleEquals(DigitalSample right)
        {
            // The same list instance, including both lists being null, is equal without comparing
            // elements.
            if (Values == right.Values)
            {
                return true;
            }

            var leftCount = this.Count;
            var rightCount = right.Count;

            var result = leftCount == rightCount;

            for (int i = 0; result && i < leftCount; i++)
            {
                // Values is indexed only when the count is above zero, so neither list can be null
                // here.
                result = this.Values[i] == right.Values[i];
            }

            return result;
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The Hash Code.</returns>
        private int GetStateHashCode()
        {
            var count = this.Count;
            // The count is folded in first, so an empty sample hashes to 0.
            var hash = count;

            for (int i = 0; i < count; i++)
            {
                hash = (hash << 5) + hash ^ this.Values[i].GetHashCode();
            }

            return hash;
        }
    }
}
