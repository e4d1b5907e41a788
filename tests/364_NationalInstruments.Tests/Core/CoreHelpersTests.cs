/*
 * Tests core helpers, each fact standing alone: readiness levels, path parsers for two formats,
 * the preferences store, string utilities, the partially ordered bucket system, guideline layout,
 * and text ranges and positions. Facts that change process-wide state, the readiness level or the
 * in-memory preferences mode, restore it in a finally block so other tests see the defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.DataValues;
using NationalInstruments.X3.Shared;
using Xunit;

namespace NationalInstruments.Core.Tests
{
    /// <summary>
    /// The rules of the core's helpers below the windows: path parsing, preferences, strings, bucketed ordering,
    /// guideline layout and text ranges.
    /// </summary>
    public class CoreHelpersTests
    {
        [Fact]
        public void TheDefaultReadinessAdmitsReleasedCodeOnlyAndALowerLevelAdmitsEverythingMoreReady()
        {
            // At the default level only Release code is allowed.
            Assert.True(CodeReadinessSupport.AllowReadiness(CodeReadiness.Release));
            Assert.False(CodeReadinessSupport.AllowReadiness(CodeReadiness.Incomplete));
            // Lowering the level to Incomplete admits Explore as well.
            CodeReadinessSupport.ReadinessLevel = CodeReadiness.Incomplete;
            try
            {
                Assert.True(CodeReadinessSupport.AllowReadiness(CodeReadiness.Explore));
            }
            finally
            {
                // The level is static, so it is reset to Release even if the assertion fails.
                CodeReadinessSupport.ReadinessLevel = CodeReadiness.Release;
            }
        }

        /// <summary>
        /// A bare root such as C:\ or / has a null directory and an empty file name, a UNC path's
        /// root is server and share, and a relative path has an empty root.
        /// </summary>
        [Theory]
        [InlineData(NIPathDisplayFormatter.Windows, @"C:\dir\file.txt", @"C:\", @"C:\dir", "file.txt", NIPathType.Absolute)]
        [InlineData(NIPathDisplayFormatter.Windows, @"C:\", @"C:\", null, "", NIPathType.Absolute)]
        [InlineData(NIPathDisplayFormatter.Windows, @"\\server\share\dir", @"\\server\share", @"\\server\share", "dir", NIPathType.Absolute)]
        [InlineData(NIPathDisplayFormatter.Windows, @"dir\file", "", "dir", "file", NIPathType.Relative)]
        [InlineData(NIPathDisplayFormatter.Linux, "/usr/lib", "/", "/usr", "lib", NIPathType.Absolute)]
        [InlineData(NIPathDisplayFormatter.Linux, "/", "/", null, "", NIPathType.Absolute)]
        [InlineData(NIPathDisplayFormatter.Linux, "lib/a.so", "", "lib", "a.so", NIPathType.Relative)]
        public void APathParserSplitsRootDirectoryAndFileAndWritesThePathBack(NIPathDisplayFormatter format, string path, string root, string directory, string file, NIPathType type)
        {
            var parser = PathParserFactory.CreateOrGetPathParser(format);
            Assert.Equal(root, parser.GetPathRoot(path));
            Assert.Equal(directory, parser.GetDirectoryName(path));
            Assert.Equal(file, parser.GetFileName(path));
            var parsed = parser.ParsePath(path);
            Assert.Equal(type, parsed.PathType);
            // Writing the parsed path back must give the input text unchanged.
            Assert.Equal(path, parser.ToString(parsed));
        }

        [Fact]
        public void AnEmptyPathIsEmptyAndAnUnknownFormatHasNoParser()
        {
            // An empty path parses to no components and has an empty directory name, not null as a
            // bare root has.
            Assert.Empty(WindowsPathParser.Instance.ParsePath(string.Empty).Components);
            Assert.Equal(string.Empty, WindowsPathParser.Instance.GetDirectoryName(string.Empty));
            // A format outside the enumeration throws ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => PathParserFactory.CreateOrGetPathParser((NIPathDisplayFormatter)99));
        }

        [Fact]
        public void APreferenceIsSetReadAndClearedAndEachChangeIsAnnouncedByName()
        {
            // In-memory mode keeps these writes out of stored preferences; the finally block
            // clears them and turns the mode off.
            X3PreferencesHelper.InMemoryOnly = true;
            var changed = new List<string>();
            PropertyChangedEventHandler onChanged = (sender, e) => changed.Add(e.PropertyName);
            var preferences = PreferencesHelper.Instance;
            preferences.PropertyChanged += onChanged;
            try
            {
                Assert.False(preferences.IsSet("364.Tests.Zoom"));
                // An unset key returns the caller's default.
                Assert.Equal(1.0, preferences.GetPreference("364.Tests.Zoom", 1.0));
                preferences.SetPreference("364.Tests.Zoom", 2.5);
                Assert.True(preferences.IsSet("364.Tests.Zoom"));
                Assert.Equal(2.5, preferences.GetPreference("364.Tests.Zoom", 1.0));
                Assert.True(preferences.ClearPreference("364.Tests.Zoom"));
                Assert.Equal(1.0, preferences.GetPreference("364.Tests.Zoom", 1.0));
                // After a set and a clear, exactly two change notifications have been raised, both
                // named by the key.
                Assert.Equal(new[] { "364.Tests.Zoom", "364.Tests.Zoom" }, changed);

                // The type overloads join the type's full name and the key with no separator, so
                // the bare key Feature stays unset and the change is announced under the joined
                // name.
                PreferencesHelper.SetPreference(typeof(CoreHelpersTests), "Feature", true);
                Assert.True(PreferencesHelper.GetPreference(typeof(CoreHelpersTests), "Feature", false));
                Assert.False(preferences.IsSet("Feature"));
                Assert.Equal(typeof(CoreHelpersTests).FullName + "Feature", changed.Last());
            }
            finally
            {
                preferences.PropertyChanged -= onChanged;
                X3PreferencesHelper.ClearInMemoryPreferences();
                X3PreferencesHelper.InMemoryOnly = false;
            }
        }

        [Fact]
        public void StringsBecomeFiltersIdentifiersAndHashes()
        {
            // The description is followed by the patterns in parentheses, then a bar and the
            // patterns again, each extension prefixed with *.
            Assert.Equal("Images (*.png;*.jpg)|*.png;*.jpg", StringUtilities.MakeFileNameFilter("Images", ".png", ".jpg"));
            // With no policy an invalid character is dropped, ReplaceWithUnderscore puts _ in its
            // place, and adding UseHexCodes writes its code after the underscore, so - becomes
            // _2D.
            Assert.Equal("ab", StringUtilities.MakeIdentifier("a-b", MakeIdentifierPolicies.None));
            Assert.Equal("a_b", StringUtilities.MakeIdentifier("a-b", MakeIdentifierPolicies.ReplaceWithUnderscore));
            Assert.Equal("a_2Db", StringUtilities.MakeIdentifier("a-b", MakeIdentifierPolicies.ReplaceWithUnderscore | MakeIdentifierPolicies.UseHexCodes));
            // A leading digit gets an underscore prefix.
            Assert.Equal("_1x", StringUtilities.MakeIdentifier("1x", MakeIdentifierPolicies.None));
            // The hash comes back as lowercase hexadecimal with no separators.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", StringUtilities.GetMD5Hash("abc"));
            // Only the file name is searched: the dot in dir.d does not count, and a.tar.gz gives
            // just its last extension, dot included.
            Assert.Equal(string.Empty, @"dir.d\file".GetFileNameExtension());
            Assert.Equal(".gz", "a.tar.gz".GetFileNameExtension());
        }

        /// <summary>
        /// Declares ordering from either side: ids of buckets it must follow and ids of buckets it
        /// must precede.
        /// </summary>
        private sealed class Bucket : IPartiallyOrderedBucket
        {
            public Guid Id { get; set; } = Guid.NewGuid();

            public ISet<Guid> Predecessors { get; set; } = new HashSet<Guid>();

            public ISet<Guid> Successors { get; set; } = new HashSet<Guid>();
        }

        /// <summary>
        /// An item placed by its bucket's Guid.
        /// </summary>
        private sealed class Item : IGoIntoABucket
        {
            public Guid Bucket { get; set; }

            public string Name { get; set; }
        }

        [Fact]
        public void BucketedItemsComeOutInTheOrderTheBucketsDeclareFromEitherSide()
        {
            // An id no bucket has, used both as a predecessor of late and as an item's bucket.
            var missing = Guid.NewGuid();
            var late = new Bucket();
            var early = new Bucket();
            var middle = new Bucket { Predecessors = new HashSet<Guid> { early.Id } };
            // The late bucket is declared a successor of the middle one, and follows one that no bucket holds.
            middle.Successors.Add(late.Id);
            late.Predecessors.Add(missing);
            // The buckets are given out of order; early comes before middle by middle's
            // Predecessors, and late after middle by middle's Successors, so ordering reads links
            // from both sides.
            var system = new PartiallyOrderedBucketSystem<Item>(new[] { late, middle, early });

            system.AddBucketedItem(new Item { Bucket = late.Id, Name = "late" });
            system.AddBucketedItemRange(new[] { new Item { Bucket = middle.Id, Name = "middle" }, new Item { Bucket = early.Id, Name = "early" } });
            // An item may go into the missing id because late names it; a Guid nothing names
            // throws KeyNotFoundException.
            system.AddBucketedItem(new Item { Bucket = missing, Name = "missing" });
            var names = system.OrderedItems.Select(item => item.Name).ToList();
            Assert.True(names.IndexOf("early") < names.IndexOf("middle") && names.IndexOf("middle") < names.IndexOf("late"));
            Assert.True(names.IndexOf("missing") < names.IndexOf("late"));
            Assert.Throws<KeyNotFoundException>(() => system.AddBucketedItem(new Item { Bucket = Guid.NewGuid() }));
        }

        /// <summary>
        /// <see cref="GuidelineLayout.BeginLayout(IEnumerable{GuidelineLayoutItemInfo}, IEnumerable{IGuideline}, IEnumerable{IGuideline}, SMSize)"/>,
        /// called by reflection: its overloads over WPF elements keep the compiler from choosing it against the test
        /// stand-in of PresentationFramework.
        /// </summary>
        private static GuidelineLayout BeginLayout(IEnumerable<GuidelineLayoutItemInfo> items, IEnumerable<IGuideline> horizontal, IEnumerable<IGuideline> vertical, SMSize size)
        {
            // Picks the overload by its exact parameter types, then invokes it as a static method.
            var begin = typeof(GuidelineLayout).GetMethod(nameof(BeginLayout), new[] { typeof(IEnumerable<GuidelineLayoutItemInfo>), typeof(IEnumerable<IGuideline>), typeof(IEnumerable<IGuideline>), typeof(SMSize) });
            return (GuidelineLayout)begin.Invoke(null, new object[] { items, horizontal, vertical, size });
        }

        [Fact]
        public void GuidelinesResolveByMarginsRelationsAndCollapse()
        {
            // Percentages fall between the margins; 0 and 1 stick to them.
            Assert.Equal(90, GuidelineLayout.GetResolvedPosition(0.5, 10, 30, 200, 0, double.PositiveInfinity));
            // With margins 10 and 30 over 200 the span is 160: 0.5 gives 10 + 80 = 90, and 1 gives
            // 10 + 160 = 170.
            Assert.Equal(170, GuidelineLayout.GetResolvedPosition(1, 10, 30, 200, 0, double.PositiveInfinity));
            // At Percentage 0 the start margin 10 is added to 0.25 of the second size 100, giving
            // 35.
            Assert.Equal(10 + 0.25 * 100, new SMGuideline { Percentage = 0.0, StartMargin = 10, OppositeDimensionPercentage = 0.25 }.GetResolvedPosition(200, 100));

            var left = new SMGuideline { Id = "left", Percentage = 0.25 };
            var right = new SMGuideline { Id = "right", Percentage = 0.75, AutoCollapseTo = "left" };
            var free = new SMGuideline { Id = "free", Percentage = 0.75 };
            var after = new SMGuideline { Id = "after", Percentage = 0, StartMargin = 5, RelativeTo = "right" };
            var between = new SMGuideline { Id = "between", Percentage = 0.5, RelativeStart = "left", RelativeEnd = "after" };
            var guidelines = new IGuideline[] { left, right, free, after, between };
            var size = new SMSize(400, 100);

            // With nothing placed between "left" and "right", "right" collapses onto "left", and what is relative to
            // it follows.
            var layout = BeginLayout(new GuidelineLayoutItemInfo[0], guidelines, new IGuideline[0], size);
            // Along 400, free resolves to 0.75 × 400 = 300, as right would without collapse; right
            // instead lands on left at 0.25 × 400 = 100, after sits 5 past it at 105, and between
            // is halfway from left to after, 102.5.
            Assert.Equal(300, layout.GetResolvedPosition(free, true, 400, 100));
            Assert.Equal(100, layout.GetResolvedPosition(right, true, 400, 100));
            Assert.Equal(105, layout.GetResolvedPosition(after, true, 400, 100));
            Assert.Equal(100 + (105 - 100) * 0.5, layout.GetResolvedPosition(between, true, 400, 100));

            var loop = new IGuideline[] { new SMGuideline { Id = "a", RelativeTo = "b", Percentage = 0 }, new SMGuideline { Id = "b", RelativeTo = "a", Percentage = 0 } };
            var cyclic = BeginLayout(new GuidelineLayoutItemInfo[0], loop, new IGuideline[0], size);
            // Building the layout over the cycle succeeds; resolving either guideline throws.
            Assert.Throws<InvalidOperationException>(() => cyclic.GetResolvedPosition(loop[0], true, 400, 100));
            var dangling = new SMGuideline { Id = "c", RelativeTo = "nowhere" };
            // Both calls run inside the lambda, so the dangling reference may throw in either.
            Assert.Throws<InvalidOperationException>(() => BeginLayout(new GuidelineLayoutItemInfo[0], new IGuideline[] { dangling }, new IGuideline[0], size).GetResolvedPosition(dangling, true, 400, 100));
        }

        [Fact]
        public void TextRangesAndPositionsOrderThemselvesAndPositionsAreReadBackFromText()
        {
            var range = new TextOffsetRange(5, 8);
            // The range is half-open: 5 through 7 but not 8.
            Assert.True(range.Contains(5) && range.Contains(7) && !range.Contains(8));
            Assert.True(new TextOffsetRange(5).Contains(5));
            Assert.False(TextOffsetRange.Invalid.Contains(-1));
            // Ranges that share only the boundary 8 intersect but do not overlap; overlapping
            // needs a shared offset, such as 7 in 7 to 9.
            Assert.False(range.Overlaps(new TextOffsetRange(8, 9)));
            Assert.True(range.Intersects(new TextOffsetRange(8, 9)));
            Assert.True(range.Overlaps(new TextOffsetRange(7, 9)));
            // A start after the end throws an ArgumentException or a subclass.
            Assert.ThrowsAny<ArgumentException>(() => new TextOffsetRange(8, 5));

            var ranges = new[] { new TextOffsetRange(5, 9), new TextOffsetRange(2, 3), new TextOffsetRange(5, 6) };
            // CompareRanges orders by start, then by end when starts are equal, so (5,6) precedes
            // (5,9).
            Assert.Equal(new[] { new TextOffsetRange(2, 3), new TextOffsetRange(5, 6), new TextOffsetRange(5, 9) }, ranges.OrderBy(item => item, Comparer<TextOffsetRange>.Create(TextHelpers.CompareRanges)));
            // The first number decides first: [2,9] precedes [3,0] although 9 is greater than 0;
            // with equal first numbers the second decides.
            Assert.True(new TextPosition(2, 9) < new TextPosition(3, 0));
            Assert.Equal(-1, TextHelpers.ComparePositions(new TextPosition(3, 1), new TextPosition(3, 2)));

            // Parsing accepts surrounding spaces and a space after the comma; ToString writes the
            // compact form.
            Assert.True(TextPosition.TryParse(" [3, 4] ", out var position));
            Assert.Equal(new TextPosition(3, 4), position);
            Assert.Equal("[3,4]", position.ToString());
            // The text of Invalid parses back to an invalid position.
            Assert.True(TextPosition.TryParse(TextPosition.Invalid.ToString(), out var invalid) && invalid.IsInvalid);
            // Parentheses or a third number fail to parse.
            Assert.False(TextPosition.TryParse("(3,4)", out _));
            Assert.False(TextPosition.TryParse("[3,4,5]", out _));
        }
    }
}
