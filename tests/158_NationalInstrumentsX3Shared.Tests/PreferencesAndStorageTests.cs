/*
 * Tests the preference helper and the two isolated storage stores. X3PreferencesHelper is static,
 * so a Lazy sets its suffix and storage path once for the class, and tests reopen the store file
 * with a separate IsolatedStorageDataContractSerializer to see what was saved.
 * IsolatedStorageTests give each instance its own path under TestEnvironment.DataHome and check
 * round trips, recovery from corrupt files and from a failed save, and that each store is
 * initialized exactly once before Settings is used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace NationalInstruments.X3.Shared.Tests
{
    /// <summary>
    /// X3PreferencesHelper is static: its storage path and suffix are set once here, and its tests
    /// run one after another in this class.
    /// </summary>
    public class X3PreferencesHelperTests
    {
        /// <summary>
        /// Every saved key ends with this text, which ends with the installation suffix "install1"
        /// that the Lazy sets.
        /// </summary>
        private const string Suffix = "{2AC2756B-DBF2-4E5C-AF87-CDD3D93C1CD0}install1";
        /// <summary>
        /// Whichever test first reads _storagePath.Value runs this once, setting the suffix before
        /// the path; later tests reuse that setup.
        /// </summary>
        private static readonly Lazy<string> _storagePath = new Lazy<string>(() =>
        {
            var path = Path.Combine(TestEnvironment.DataHome, "prefs", "prefs");
            X3PreferencesHelper.SetInstallationSpecificSuffix("install1");
            X3PreferencesHelper.InitializeIsolatedStoragePathWithoutExtension(path);
            return path;
        });

        /// <summary>
        /// A separate store opened on the same path reads the file as saved, not the helper's own
        /// copy.
        /// </summary>
        private static Dictionary<string, object> ReadStore()
        {
            var store = new IsolatedStorageDataContractSerializer();
            store.InitializeStoragePathWithoutExtension(_storagePath.Value);
            return store.Settings;
        }

        [Fact]
        public void PreferencesAreSavedUnderQualifiedSuffixedKeysAndRead()
        {
            Assert.NotNull(_storagePath.Value);
            // InMemoryOnly is static and another test changes it, so storage mode is set
            // explicitly before writing.
            X3PreferencesHelper.InMemoryOnly = false;
            // The suffix is set once; a later one is ignored.
            X3PreferencesHelper.SetInstallationSpecificSuffix("install2");
            var when = new DateTime(2014, 3, 1, 10, 0, 0, DateTimeKind.Utc);

            X3PreferencesHelper.SetPreference(typeof(X3PreferencesHelperTests), "Size", 42);
            // With a null type the key is the name plus the suffix; with a type it is prefixed by
            // the type's full name.
            X3PreferencesHelper.SetPreference(null, "When", when);

            var saved = ReadStore();
            Assert.Equal(42, saved[typeof(X3PreferencesHelperTests).FullName + "Size" + Suffix]);
            Assert.Equal(when, saved["When" + Suffix]);
            Assert.Equal(42, X3PreferencesHelper.GetPreference(typeof(X3PreferencesHelperTests), "Size", 0));
            // A name saved only under a type is not found without one, so the default 7 comes
            // back.
            Assert.Equal(7, X3PreferencesHelper.GetPreference(null, "Size", 7));

            // Clearing returns true when a key was removed and false when it was already gone, and
            // the removal reaches the saved file.
            Assert.True(X3PreferencesHelper.ClearPreference(typeof(X3PreferencesHelperTests), "Size"));
            Assert.False(X3PreferencesHelper.ClearPreference(typeof(X3PreferencesHelperTests), "Size"));
            Assert.False(ReadStore().ContainsKey(typeof(X3PreferencesHelperTests).FullName + "Size" + Suffix));
        }

        [Fact]
        public void InMemoryPreferencesNeverReachStorage()
        {
            Assert.NotNull(_storagePath.Value);
            X3PreferencesHelper.InMemoryOnly = true;
            try
            {
                X3PreferencesHelper.SetPreference(typeof(string), "Memory", "yes");
                Assert.Equal("yes", X3PreferencesHelper.GetPreference(typeof(string), "Memory", "no"));
                // In-memory values are also keyed by type, so the same name under int falls back
                // to the default.
                Assert.Equal("no", X3PreferencesHelper.GetPreference(typeof(int), "Memory", "no"));
                // The stored value is cast to the default's type, so asking for an int where a
                // string was stored throws.
                Assert.Throws<InvalidCastException>(() => X3PreferencesHelper.GetPreference(typeof(string), "Memory", 0));
                Assert.False(ReadStore().ContainsKey(typeof(string).FullName + "Memory" + Suffix));

                X3PreferencesHelper.ClearInMemoryPreferences();
                Assert.Equal("no", X3PreferencesHelper.GetPreference(typeof(string), "Memory", "no"));
            }
            finally
            {
                // Restored in finally so a failed assertion cannot leave later tests in
                // memory-only mode.
                X3PreferencesHelper.InMemoryOnly = false;
            }
        }

        [Fact]
        public void MissingNameOrValueIsRefused()
        {
            // An empty name is refused like a null one.
            Assert.Throws<ArgumentNullException>(() => X3PreferencesHelper.SetPreference(null, "", 1));
            Assert.Throws<ArgumentNullException>(() => X3PreferencesHelper.SetPreference(null, "Name", null));
            Assert.Throws<ArgumentNullException>(() => X3PreferencesHelper.GetPreference(null, null, 1));
            Assert.Throws<ArgumentNullException>(() => X3PreferencesHelper.ClearPreference(null, ""));
        }
    }

    public class IsolatedStorageTests
    {
        private readonly string _pathWithoutExtension;

        public IsolatedStorageTests()
        {
            // A fresh GUID per instance gives each test its own files, because xUnit creates a new
            // instance for every test.
            _pathWithoutExtension = Path.Combine(TestEnvironment.DataHome, "storage", Guid.NewGuid().ToString("N"));
        }

        private static T Open<T>(string path) where T : IIsolatedStorageManager, new()
        {
            var store = new T();
            store.InitializeStoragePathWithoutExtension(path);
            return store;
        }

        [Fact]
        public void DataContractStoreRoundTripsPrimitiveAndKnownTypes()
        {
            var onlyPrimitives = Open<IsolatedStorageDataContractSerializer>(_pathWithoutExtension + "a");
            onlyPrimitives.Settings["count"] = 3;
            onlyPrimitives.Save();
            // Reopening from the same path shows the value came from the file rather than the open
            // instance.
            Assert.Equal(3, Open<IsolatedStorageDataContractSerializer>(_pathWithoutExtension + "a").Settings["count"]);

            var store = Open<IsolatedStorageDataContractSerializer>(_pathWithoutExtension + "b");
            store.Settings["name"] = "ev3";
            store.Settings["id"] = new Guid("0F8FAD5B-D9CB-469F-A165-70867728950E");
            // Guid and List<string> are not primitives and must still come back with their types.
            store.Settings["list"] = new List<string> { "a", "b" };
            store.Save();

            var read = Open<IsolatedStorageDataContractSerializer>(_pathWithoutExtension + "b").Settings;
            Assert.Equal("ev3", read["name"]);
            Assert.Equal(new Guid("0F8FAD5B-D9CB-469F-A165-70867728950E"), read["id"]);
            Assert.Equal(new List<string> { "a", "b" }, read["list"]);
        }

        [Fact]
        public void DataContractStoreKeepsTheSavedFileWhenASaveFails()
        {
            var store = Open<IsolatedStorageDataContractSerializer>(_pathWithoutExtension);
            store.Settings["count"] = 3;
            store.Save();

            store.Settings["handler"] = new EventHandler((sender, e) => { });
            // Save returns normally even though the delegate cannot be serialized, and the file
            // from the earlier save stays readable.
            store.Save();

            Assert.Equal(3, Open<IsolatedStorageDataContractSerializer>(_pathWithoutExtension).Settings["count"]);
        }

        public class Position
        {
            public int X { get; set; }
            public string Label { get; set; }
        }

        [Fact]
        public void JsonStoreRoundTripsObjectsWithTheirTypes()
        {
            var store = Open<IsolatedStorageJson>(_pathWithoutExtension);
            store.Settings["where"] = new Position { X = 5, Label = "port A" };
            store.Save();

            // The JSON store keeps type information, so the value comes back as a Position and not
            // as a generic object.
            var read = Open<IsolatedStorageJson>(_pathWithoutExtension).Settings["where"] as Position;
            Assert.NotNull(read);
            Assert.Equal(5, read.X);
            Assert.Equal("port A", read.Label);
        }

        [Fact]
        public void CorruptFilesStartEmptyAndCanBeSavedAgain()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_pathWithoutExtension));
            // The XML store reads the .xml file and the JSON store the .json file; both get
            // contents they cannot parse.
            File.WriteAllText(_pathWithoutExtension + ".xml", "System.String\r\n<not a dictionary");
            File.WriteAllText(_pathWithoutExtension + ".json", "{ broken");

            var xml = Open<IsolatedStorageDataContractSerializer>(_pathWithoutExtension);
            var json = Open<IsolatedStorageJson>(_pathWithoutExtension);
            // Unreadable files give empty settings instead of an exception, and the next save
            // overwrites them.
            Assert.Empty(xml.Settings);
            Assert.Empty(json.Settings);

            xml.Settings["k"] = "v";
            xml.Save();
            json.Settings["k"] = "v";
            json.Save();
            Assert.Equal("v", Open<IsolatedStorageDataContractSerializer>(_pathWithoutExtension).Settings["k"]);
            Assert.Equal("v", Open<IsolatedStorageJson>(_pathWithoutExtension).Settings["k"]);
        }

        [Fact]
        public void StoresMustBeInitializedExactlyOnce()
        {
            foreach (IIsolatedStorageManager store in new IIsolatedStorageManager[] { new IsolatedStorageJson(), new IsolatedStorageDataContractSerializer() })
            {
                // Settings before initialization and a second initialization both throw
                // InvalidOperationException; a null path throws ArgumentNullException and leaves
                // the store uninitialized, so the next call still succeeds.
                Assert.Throws<InvalidOperationException>(() => store.Settings);
                Assert.Throws<ArgumentNullException>(() => store.InitializeStoragePathWithoutExtension(null));
                store.InitializeStoragePathWithoutExtension(_pathWithoutExtension);
                Assert.Throws<InvalidOperationException>(() => store.InitializeStoragePathWithoutExtension(_pathWithoutExtension));
            }
        }
    }
}
