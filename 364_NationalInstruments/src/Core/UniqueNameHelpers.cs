using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents a name that is probably unique within the context in which is was created, 
    /// but has to be compared and sorted using special logic.
    /// </summary>
    /// <remarks>
    /// This name handles pretty much any user input, and creates a name that's probably unique in the
    /// provided context. Fortunately, if you use a different context you'll get a different unique name, 
    /// and it's probably still fit in that context.
    /// 
    /// 'probably unique' simply means that until you're storing relatively few names in the relatively sane
    /// context you won't face any hash collisions, or comparison problems with the names created by this
    /// method. Collisions and comparison problems will arise if you have a huge number of names in a single
    /// context (or if you have a very adversarial data set developed to create collisions). It literally tries
    /// to stretch a string into a unique name (and comparison value), and what you get out of that is
    /// entirely proportional to what you put in.
    /// 
    /// Also, this data structure's built on the assumption that most (90+%) of the names you are centering
    /// around are 'arbitrary' names. If, however, your set of names is mostly sequential values that 
    /// are being unrolled from some collection, you would probably be better off using the
    /// (string, True) / (string [, i], False) pattern, and skipping this method.
    /// </remarks>
    public struct UniqueName : IComparable
    {
        private readonly string _baseName;
        /// <summary>
        /// Null means the name has no numeric suffix; the constructors reject negative values.
        /// </summary>
        private readonly int? _uniqueNumber;
        private readonly string _postfix;
        private static readonly CultureInfo _defaultCulture = CultureInfo.InvariantCulture;
        /// <summary>
        /// Base names and postfixes compare without case, so "Item" and "item" count as the same
        /// name.
        /// </summary>
        private const CompareOptions DefaultOptions = CompareOptions.OrdinalIgnoreCase;

        /// <summary>
        /// An empty unique name.
        /// </summary>
        public static readonly UniqueName Empty = new UniqueName(string.Empty, default(int?));

        /// <summary>
        /// Gets the base name of this unique name, before the start of the unique number.
        /// </summary>
        public string BaseName
        {
            get
            {
                return _baseName;
            }
        }

        /// <summary>
        /// Gets the unique number of this unique name, starting with the common understanding of <see cref="InitialUniqueNumber" />.
        /// </summary>
        public int? UniqueNumber
        {
            get
            {
                return _uniqueNumber;
            }
        }

        /// <summary>
        /// Gets the postfix of this unique name, after the start of the postfix.
        /// </summary>
        public string Postfix
        {
            get
            {
                return _postfix;
            }
        }

        /// <summary>
        /// The initial unique number used when generating names, if no unique number is specified.
        /// </summary>
        /// <remarks>
        /// Note that this is only applied when creating unique names from existing names.
        /// 
        /// With the special case of the simple unique number null in combination with a postfix.
        /// 
        /// base + postfix -> base + postfix + "_2"
        /// base_2 + postfix -> base + "_3" + postfix
        /// 
        /// If it were to just increment each time, the second example would go to
        /// 
        /// base_3 + postfix
        /// </remarks>
        public const int InitialUniqueNumber = 2;

        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        /// <param name="baseName">The name that comes right before the uniqueNumber.</param>
        /// <param name="uniqueNumber">The unique number, or null if we use the name directly</param>
        public UniqueName(string baseName, int? uniqueNumber)
        {
            // A null number passes, since comparing null with 0 is false.
            if (uniqueNumber < 0)
            {
                throw new ArgumentException("uniqueNumber must be >= 0");
            }

            this._baseName = baseName;
            this._uniqueNumber = uniqueNumber;
            this._postfix = null;
        }

        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        /// <param name="baseName">The name that comes right before the uniqueNumber.</param>
        /// <param name="uniqueNumber">The unique number, or null if we use the name directly</param>
        /// <param name="postfix">The final portion of the unique name</param>
        public UniqueName(string baseName, int? uniqueNumber, string postfix)
        {
            if (uniqueNumber < 0)
            {
                throw new ArgumentException("uniqueNumber must be >= 0");
            }

            this._baseName = baseName;
            this._uniqueNumber = uniqueNumber;
            this._postfix = postfix;
        }

        /// <inheritdoc />
        /// <remarks>Does an ordinal ignore case comparison, and compares any postfix provided.</remarks>
        public override bool Equals(object obj)
        {
            if (obj is UniqueName)
            {
                var uniqueName = (UniqueName)obj;

                // Equality uses the same rules as ordering, so Equals agrees with CompareTo.
                return Compare(this, uniqueName, _defaultCulture, DefaultOptions) == 0;
            }

            return false;
        }

        /// <inheritdoc />
        /// <remarks>Does an ordinal ignore case comparison on base name and postfix, with the unique number used as the hash value.</remarks>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Using OrdinalIgnoreCase.")]
        public override int GetHashCode()
        {
            // Hashes the same case-insensitive text that Equals compares, so equal names give
            // equal hashes.
            var hash = StringComparer.OrdinalIgnoreCase.GetHashCode(_baseName + (_postfix ?? string.Empty));

            // Null numbers hash as 0.
            return hash ^ (_uniqueNumber ?? 0);
        }

        /// <summary>
        /// Comparison of this instance to another object
        /// </summary>
        /// <remarks>Does an ordinal ignore case comparison on base name and the unique number.</remarks>
        public int CompareTo(object obj)
        {
            // Throws InvalidCastException for anything that is not a UniqueName, including null.
            var uniqueName = (UniqueName)obj;
            return Compare(this, uniqueName, _defaultCulture, DefaultOptions);
        }

        /// <summary>
        /// Equality comparison operator.
        /// </summary>
        /// <remarks>Does an ordinal ignore case comparison on base name and the unique number.</remarks>
        public static bool operator ==(UniqueName left, UniqueName right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Non-equality comparison operator.
        /// </summary>
        /// <remarks>Does an ordinal ignore case comparison on base name and the unique number.</remarks>
        public static bool operator !=(UniqueName left, UniqueName right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// Less than comparison operator.
        /// </summary>
        /// <remarks>Does an ordinal ignore case comparison on base name and the unique number.</remarks>
        public static bool operator <(UniqueName left, UniqueName right)
        {
            return Compare(left, right, _defaultCulture, DefaultOptions) < 0;
        }

        /// <summary>
        /// Greater than comparison operator.
        /// </summary>
        /// <remarks>Does an ordinal ignore case comparison on base name and the unique number.</remarks>
        public static bool operator >(UniqueName left, UniqueName right)
        {
            return Compare(left, right, _defaultCulture, DefaultOptions) > 0;
        }

        /// <summary>
        /// Less than equal comparison operator.
        /// </summary>
        /// <remarks>Does an ordinal ignore case comparison on base name and the unique number.</remarks>
        public static bool operator <=(UniqueName left, UniqueName right)
        {
            return Compare(left, right, _defaultCulture, DefaultOptions) <= 0;
        }

        /// <summary>
        /// Greater than equal comparison operator.
        /// </summary>
        /// <remarks>Does an ordinal ignore case comparison on base name and the unique number.</remarks>
        public static bool operator >=(UniqueName left, UniqueName right)
        {
            return Compare(left, right, _defaultCulture, DefaultOptions) >= 0;
        }

        /// <summary>
        /// Does a string comparison of the two objects based on culture and options (optionally).
        /// </summary>
        /// <param name="left">The left hand side of the comparison.</param>
        /// <param name="right">The left hand side of the comparison.</param>
        /// <param name="culture">The <see cref="CultureInfo"/> that the comparison is in.</param>
        /// <param name="options">The <see cref="CompareOptions"/> applied to the comparison.</param>
        /// <returns>The value as an integer of where left lies in the order with right (integer sign determines order, 0 if equal, 1 if greater, -1 if less).</returns>
        /// <remarks>Does an ordinal ignore case comparison on base name and the unique number.</remarks>
        public static int Compare(UniqueName left, UniqueName right, CultureInfo culture, CompareOptions options)
        {
            int compareResult;

            // Order is base name, then postfix, then number, so all numbers of one base and
            // postfix stay next to each other when sorted.
            compareResult = string.Compare(left.BaseName, right.BaseName, culture, options);

            if (compareResult != 0)
            {
                return compareResult;
            }

            compareResult = string.Compare(left.Postfix ?? string.Empty, right.Postfix ?? string.Empty, culture, options);

            if (compareResult != 0)
            {
                return compareResult;
            }

            if (left.UniqueNumber == null
                && right.UniqueNumber == null)
            {
                return 0;
            }
            
            if(left.UniqueNumber != null
                && right.UniqueNumber != null)
            {
                return left.UniqueNumber.Value.CompareTo(right.UniqueNumber.Value);
            }
            
            // A name with no number sorts before any numbered one, e.g. "base" < "base_0" <
            // "base_2".
            return left.UniqueNumber == null ? -1 : 1;
        }

        /// <summary>
        /// Verifies that the two object have the same base name.
        /// </summary>
        /// <param name="other">The other <see cref="UniqueName"/> to compare against.</param>
        /// <returns>True indicates the objects are equivalent based on the base name.</returns>
        public bool IsBaseNameEquivalentTo(UniqueName other)
        {
            return string.Compare(BaseName, other.BaseName, _defaultCulture, DefaultOptions) == 0;
        }

        /// <summary>
        /// Verifies that the two objects have the same postfixes.
        /// </summary>
        /// <param name="other">The other <see cref="UniqueName"/> to compare against.</param>
        /// <returns>True indicates the objects are equivalent based on the postfix.</returns>
        public bool IsPostfixEquivalentTo(UniqueName other)
        {
            // A null postfix here is only equal to another null postfix; Compare treats null as
            // empty.
            return string.Compare(Postfix, other.Postfix, _defaultCulture, DefaultOptions) == 0;
        }

        /// <summary>
        /// Provides a <see cref="string"/> representation of the object.
        /// </summary>
        /// <returns>An output representing this instance as a string.</returns>
        public override string ToString()
        {
            // Example: base "Item", number 3, postfix ".txt" gives "Item_3.txt".
            return UniqueNameHelpers.UniqueName(_baseName, _uniqueNumber, _postfix);
        }
    }

    /// <summary>
    /// Provides helper methods for creating, sorting, and comparing <see cref="UniqueName"/>
    /// instances. This is useful when getting item names for automatic naming.
    /// </summary>
    public static class UniqueNameHelpers
    {
        /// <summary>
        /// Separator used whenever creating a unique name (i.e. base_at).
        /// </summary>
        /// <remarks>
        /// To prevent confusion between different numeric values in a name,
        /// never use a separator that appears in <see cref="CultureInfo.CurrentCulture"/>.
        /// Furthermore, try to use a character (or string) that can be used in as a 
        /// filename or as an annotation in the various frameworks (XML, etc).
        /// </remarks>
        public const char SuffixSeparatorChar = '_';

        // The underlying core of the Determination of the Base name from a name.
        private enum DetermineBaseNameState
        {
            // Looking for the beginning of a unique number
            Start,

            // We encountered a unique number, and we're looking for the suffix
            ReadingNumber,

            // We encountered the last two characters of a unique number
            EndedSuffix,

            // We don't recognize a unique number.
            NoSuffix,
        };

        /// <summary>
        /// Create a unique name object from an input reference string.
        /// </summary>
        /// <param name="name">A string that we're signifying is a unique name.</param>
        /// <returns>A well-constructed <see cref="UniqueName"/> object that represents this data, or <see cref="UniqueName.Empty"/> if the input string is empty or null.</returns>
        public static UniqueName CreateUniqueName(string name)
        {
            return CreateUniqueName(name, null);
        }

        /// <summary>
        /// Create a unique name object from an input reference string with a postfix.
        /// </summary>
        /// <param name="name">A string that we're signifying is a unique name.</param>
        /// <param name="postfix">An optional postfix to append onto the unique name.</param>
        /// <returns>A well-constructed <see cref="UniqueName"/> object that represents this data, or <see cref="UniqueName.Empty"/> if the input string is empty or null.</returns>
        public static UniqueName CreateUniqueName(string name, string postfix)
        {
            if (string.IsNullOrEmpty(name))
            {
                // All empty or null inputs share one value with no postfix, even when a postfix
                // was given.
                return NationalInstruments.Core.UniqueName.Empty;
            }

            string baseName = name;
            int? uniqueNumber = null;
            DetermineBaseNameState state = DetermineBaseNameState.Start;

            // Start at the "length - 1" so that we can index our string with valid index offsets.
            // Plus, some of our work here doesn't work if we include the entire string,
            // as we'd like to see where the unique number ends and begins (there has to be a separator).
            int index = name.Length - 1;
            int separatorStart = -1;
            int numbersStart = -1;

            // Loop until we hit a decline to parse unique numbers, 
            // or we've properly parsed the number and gotten to our separator, or
            // when index > 0 for it's no-way-in-hell-that-we-have-a-valid-unique-name case.
            for (; index >= 0 && (state != DetermineBaseNameState.EndedSuffix) && (state != DetermineBaseNameState.NoSuffix); index--)
            {
                switch (state)
                {
                    case DetermineBaseNameState.Start:
                        // Scans backwards from the last character; a name that doesn't end in a
                        // digit has no number.
                        if (char.IsNumber(name[index]))
                        {
                            state = DetermineBaseNameState.ReadingNumber;
                            numbersStart = index; // Last character in the unique number, we go backwards!
                        }
                        else
                        {
                            state = DetermineBaseNameState.NoSuffix;
                        }

                        break;
                    case DetermineBaseNameState.ReadingNumber:
                        // Digits must be preceded by the separator to count, so "Item12" keeps 12
                        // in its base name.
                        if (name[index] == SuffixSeparatorChar)
                        {
                            // Leaving the loop, index is decremented once more, so index + 1 is
                            // the separator's position.
                            state = DetermineBaseNameState.EndedSuffix;
                            separatorStart = index + 1; // Last character of the suffix is 'separator + 1'
                        }
                        else if (!char.IsNumber(name[index]))
                        {
                            state = DetermineBaseNameState.NoSuffix;
                        }

                        break;
                }
            }

            // Reason that we're ending our state machine processing is that we found the end of our suffix.
            if (state == DetermineBaseNameState.EndedSuffix)
            {
                // we've remained in an EndedSuffix state if we've completed processing,
                // and the index offset is in a valid state (i.e., we've not dropped from a state
                // where we've looked into a region within the string that would be an invalid state),
                // so we know that we've reached the end of our does-it-have-a-valid-unique-number check
                baseName = name.Substring(0, index + 1);

                // Whitespace before the separator is trimmed, so "Item _3" has base "Item"; an
                // all-blank base is kept as it is.
                if (!string.IsNullOrWhiteSpace(baseName))
                {
                    baseName = baseName.TrimEnd();
                }

                // if we have matched a separator, and we've matched a number, we'd like to split it.
                if (0 <= separatorStart && 0 <= numbersStart)
                {
                    int parsedInt;

                    // we're doing a for-sure parse here because we don't have any hidden characters,
                    // so if we do not have a valid parse (mostly due to a major wraparound
                    // in the converter), we don't want to have any special unique number,
                    // which is notably different than a unique number of 1.
                    bool successfulParse = int.TryParse(
                        name.Substring(separatorStart, numbersStart - separatorStart + 1),
                        NumberStyles.Integer,
                        CultureInfo.InvariantCulture,
                        out parsedInt);

                    // Example: "Item_3" gives base "Item" and number 3; "Item_99999999999"
                    // overflows int and keeps no number.
                    if (successfulParse)
                    {
                        uniqueNumber = parsedInt;
                    }
                    else
                    {
                        // if we're unable to parse the number exactly,
                        // we really only want half of the name, as we don't know
                        // what the name is that we've gotten we don't want to just
                        // default to some other number, we'd much rather have the name
                        baseName = name.Substring(0, numbersStart + 1);
                    }
                }
            }

            return new UniqueName(baseName, uniqueNumber, postfix);
        }

        /// <summary>
        /// Provides a human-readable name based on two sub-elements, a base name and a unique number.
        /// </summary>
        /// <param name="baseName">The name to be used as the 'base name', i.e. the name of a thing.</param>
        /// <param name="uniqueNumber">The number of that thing, if it's greater than 1 (a null value indicates only one 'baseName' thing exists).</param>
        /// <returns>A unique name formatted into a human (as well as canonical/computer) readable name.</returns>
        public static string UniqueName(string baseName, int? uniqueNumber)
        {
            return UniqueName(baseName, uniqueNumber, null);
        }

        /// <summary>
        /// Provides a human-readable name based on a base name and a specific unique number, with an optional postfix suffix.
        /// </summary>
        /// <param name="baseName">The name to be used as the 'base name', i.e. the name of a thing.</param>
        /// <param name="uniqueNumber">The number of that thing, if it's greater than 1 (a null value indicates only one 'baseName' thing exists).</param>
        /// <param name="postfix">A postfix to append onto the end of the unique name.</param>
        /// <returns>A unique name formatted into a human (as well as canonical/computer) readable name.</returns>
        public static string UniqueName(string baseName, int? uniqueNumber, string postfix)
        {
            if (uniqueNumber == null)
            {
                // With no number, no separator is added, e.g. ("Item", null, ".txt") gives
                // "Item.txt".
                return baseName + (postfix ?? string.Empty);
            }
            else
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}", baseName, SuffixSeparatorChar, uniqueNumber, postfix ?? string.Empty);
            }
        }

        /// <summary>
        /// Enumerates unique numbers, starting from an initial number, and incrementing that number the total number of desired unique numbers.
        /// </summary>
        /// <param name="baseName">The name that will have a unique number applied to it.</param>
        /// <param name="startUniqueNumber">The initial unique number to be enumerated. If this is <c>null</c>, the base name is returned first and numbering continues at the unique default of <see cref="UniqueName.InitialUniqueNumber"/>.</param>
        /// <param name="nameCount">The total number of names to generate.</param>
        /// <returns>An enumeration of sequential unique number strings (can return up to and including <paramref name="nameCount"/> strings).</returns>
        public static IEnumerable<string> GetUniqueNamesFromNumber(string baseName, int? startUniqueNumber, int nameCount)
        {
            // Example: ("Item", null, 3) yields "Item", "Item_2", "Item_3".
            if (startUniqueNumber == null)
            {
                // The first name generated is the base name itself, numbering continues at the initial unique number.
                yield return baseName;
                startUniqueNumber = NationalInstruments.Core.UniqueName.InitialUniqueNumber;
                nameCount--;
            }

            // A nameCount of 0 or less yields nothing after the base name.
            if (nameCount > 0)
            {
                foreach (var enumeratedName in Enumerable.Range(startUniqueNumber.Value, nameCount).Select((i) => UniqueName(baseName, i)))
                {
                    yield return enumeratedName;
                }
            }
        }

        /// <summary>
        /// Enumerates names from a specified base name and uniqueNumber (which is in an expected format generated by a <see cref="UniqueName"/> instance, for instance,
        /// on the input "base_23", and the provided baseName "base", the enumerated value is 24.
        /// </summary>
        /// <param name="names">The pre-existing names you wish to enumerate for the next valid unique number.</param>
        /// <param name="baseName">The name you wish to find a valid number.</param>
        /// <returns>The next valid unique number, or 24 in the above example.</returns>
        /// <remarks>
        /// Where in the collection that the name exists has no meaning, as we only care about the name
        /// with it's unique number, and as such, any name in the collection that is not named <paramref name="baseName"/> is discarded.
        /// </remarks>
        public static int GetNextUniqueValue(this IEnumerable<string> names, string baseName)
        {
            int maximum = 0;

            foreach (var name in names)
            {
                var uniqueName = CreateUniqueName(name);

                // Base names match ignoring case, like the comparisons of UniqueName.
                if (string.Equals(uniqueName.BaseName, baseName, StringComparison.OrdinalIgnoreCase))
                {
                    // An unnumbered name counts as number 1, so "Item" alone makes the next value
                    // 2.
                    maximum = Math.Max(maximum, uniqueName.UniqueNumber ?? NationalInstruments.Core.UniqueName.InitialUniqueNumber - 1);
                }
            }

            return maximum + 1;
        }

        /// <summary>
        /// Generates the next valid unique name given an existing list of names.
        /// </summary>
        /// <param name="uniqueNames">The set of existing names to check for validity against.</param>
        /// <param name="desiredName">The name that we're requesting to fulfill.</param>
        /// <param name="postfix">A postfix to append onto the end of <paramref name="desiredName"/>, and thus onto the end of the unique name.</param>
        /// <returns>A string version of the given unique name in this set of unique names, or the name in it's canonical fixed form.</returns>
        /// <remarks>
        /// Two pass transformation, first to <see cref="UniqueName"/>, then into our in-order collection, then transform that subset of
        /// enumerated <see cref="UniqueName"/> instances into a string, etc.
        /// </remarks>
        public static string CreateUniqueName(this IEnumerable<string> uniqueNames, string desiredName, string postfix)
        {
            // A null postfix becomes empty so EndsWith and Substring below work with it.
            postfix = postfix ?? string.Empty;

            var uniqueNameDesired = CreateUniqueName(desiredName, postfix);

            var compareList = new List<UniqueName>();
            UniqueName otherName;
            bool desiredFound = false;

            foreach (var name in uniqueNames)
            {
                // Strips the postfix before parsing so a number just before it is found, e.g.
                // "Item_2.txt" with ".txt" gives number 2.
                if (!string.IsNullOrEmpty(name) && name.EndsWith(postfix, StringComparison.OrdinalIgnoreCase))
                {
                    otherName = CreateUniqueName(name.Substring(0, name.Length - postfix.Length), postfix);
                }
                else
                {
                    otherName = CreateUniqueName(name);
                }

                // we have base names in common (users can distinguish apart names without worrying about case)
                // we also have matching postfixes to check for equivalency
                if (otherName.IsBaseNameEquivalentTo(uniqueNameDesired) && otherName.IsPostfixEquivalentTo(uniqueNameDesired))
                {
                    compareList.Add(otherName);

                    // Only an exact clash with base, postfix and number forces a new name.
                    if (otherName == uniqueNameDesired)
                    {
                        desiredFound = true;
                    }
                }
            }

            if (!desiredFound)
            {
                // if we're not in the list, we're next in the list, so our idea is unique.
                return desiredName + postfix;
            }
            else
            {
                // sort everything, as we know our set is in a non-sorted state, i.e
                // the locations given are not in any particular order, but we could be good to go.
                compareList.Sort();

                int insertLocation;
                otherName = compareList.CreateUniqueNameForSortedCollection(uniqueNameDesired, out insertLocation);

                return otherName.ToString();
            }
        }

        /// <summary>
        /// Generates the next valid unique name given an existing list of names.
        /// </summary>
        /// <param name="uniqueNames">The set of existing names to check for validity against.</param>
        /// <param name="desiredName">The name that we're requesting to fulfill.</param>
        /// <returns>A string version of the given unique name in this set of unique names, or the name in it's canonical fixed form.</returns>
        /// <remarks>
        /// Two pass transformation, first to <see cref="UniqueName"/>, then into our in-order collection, then transform that subset of
        /// enumerated <see cref="UniqueName"/> instances into a string, etc.
        /// </remarks>
        public static string CreateUniqueName(this IEnumerable<string> uniqueNames, string desiredName)
        {
            return CreateUniqueName(uniqueNames, desiredName, null);
        }

        /// <summary>
        /// Generates a unique name given a name and a predicate to determine uniqueness.
        /// </summary>
        /// <param name="desiredName">must not be null or empty</param>
        /// <param name="isUnique">predicate to determine if a name is unique or taken</param>
        /// <returns>Unique name</returns>
        public static string FindUniqueName(string desiredName, Func<string, bool> isUnique)
        {
            string testName = desiredName;
            int num = NationalInstruments.Core.UniqueName.InitialUniqueNumber;

            // Tries the desired name, then "name_2", "name_3" and so on until the predicate
            // accepts one; it never returns if none are accepted.
            while (!isUnique(testName))
            {
                testName = UniqueName(desiredName, num);
                num++;
            }

            return testName;
        }

        /// <summary>
        /// Generates the next valid unique name in a <see cref="UniqueName"/> sorted collection.
        /// </summary>
        /// <param name="uniqueNames">The collection of pre-sorted (using the default <see cref="UniqueName.CompareTo(object)"/>) collection.</param>
        /// <param name="desiredName">The requested unique name wished for.</param>
        /// <param name="insertLocation">The index at which you can insert into this collection and have the name unique within two locations.</param>
        /// <returns>A unique name that either is identical to <paramref name="desiredName"/>, or a unique name different by a sequence number.</returns>
        /// <remarks>
        /// The list must be in sort order (using <see cref="UniqueName.CompareTo(object)"/> to sort) for the algorithm to work properly,
        /// however, all elements that need to be contiguous do not necessarily have to be in a full sort order.
        /// </remarks>
        public static UniqueName CreateUniqueNameForSortedCollection(this List<UniqueName> uniqueNames, UniqueName desiredName, out int insertLocation)
        {
            int index = uniqueNames.BinarySearch(desiredName);

            if (index < 0)
            {
                // Not present, so the desired name is already free; ~index is where it would go.
                insertLocation = ~index;
                return desiredName;
            }

            // this check is to handle something that wasn't given too much attention as the actual
            // component is confusing enough without solving this problem, it was that when we end our
            // search for valid unique name (the while loop below), we can technically end before we reach
            // a match on the unique number (i.e. when we see something with a number of two greater),
            // so we must look back one position to see what we're ending on, so we can increment that postfix
            int lastUniqueNumber = uniqueNames[index].UniqueNumber ?? NationalInstruments.Core.UniqueName.InitialUniqueNumber - 1;

            // Walks forward over the entries with the same base and postfix, looking for the first
            // gap in the numbers.
            for (index += 1; index < uniqueNames.Count; index++)
            {
                // I know this looks weird, but it's for this check:
                // we only want to worry about uniqueness on the group by means within the BaseName,
                // i.e. baseA is different than baseB, despite having the same uniqueness number
                // one other thing is that the range check must begin at +1, or we'll continuously
                // run past the end of our list with (index) and replace it with (index + 1) sequentially.
                if (!uniqueNames[index].IsBaseNameEquivalentTo(desiredName))
                {
                    break;
                }

                // If we haven't matched any postfix, we don't compare the endings.
                if (desiredName.Postfix != null)
                {
                    if (!uniqueNames[index].IsPostfixEquivalentTo(desiredName))
                    {
                        break;
                    }
                }

                int currentNumber = uniqueNames[index].UniqueNumber ?? NationalInstruments.Core.UniqueName.InitialUniqueNumber - 1;

                // It's important that we're checking for greater than the unique number increased by one,
                // because we may be in a set of non-exact ties -- i.e. base_2, base_4 -- we need to be
                // weary that even though we've nearly matched, we have not strictly matched, so we'd be
                // better off providing base_3, particularly when you start lacking adjacently same unique numbers.
                if (currentNumber > lastUniqueNumber + 1)
                {
                    insertLocation = index;
                    return new UniqueName(
                        RemoveEndSuffixSeparatorChar(desiredName),
                        lastUniqueNumber + 1,
                        desiredName.Postfix);
                }

                lastUniqueNumber = currentNumber;
            }

            // No gap found, so the result is one past the highest number in the run.
            insertLocation = index;
            return new UniqueName(RemoveEndSuffixSeparatorChar(desiredName), lastUniqueNumber + 1, desiredName.Postfix);
        }

        // returns the base (and unique number and post fix if it has one) of the unique name,
        // but will trim off any trailing underscore on the end if it has one, so you always
        // start with a blank slate. This prevents duplicate underscores
        private static string RemoveEndSuffixSeparatorChar(UniqueName name)
        {
            var baseName = name.BaseName;

            // Only an unnumbered name loses a trailing separator, so "Item_" becomes "Item" before
            // "_2" is added, not "Item__2".
            if (name.UniqueNumber == null
                && baseName.EndsWith(SuffixSeparatorChar.ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase))
            {
                return baseName.Substring(0, baseName.Length - 1);
            }

            return name.BaseName;
        }
    }
}
