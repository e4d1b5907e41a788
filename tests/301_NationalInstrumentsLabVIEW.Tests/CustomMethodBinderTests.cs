/*
 * Tests the binder two ways: through Type.GetMethod on a closed generic type, and by calling
 * SelectMethod and BindToField directly with candidate arrays chosen by the test. Each fixture
 * class gives two members that match the same argument types or name. The asserts check which
 * member the binder returns, and its result for a single candidate, no candidates or null.
 */
using System;
using System.Reflection;
using Xunit;

namespace NationalInstruments.LabVIEW.Tests
{
    // The binder handed to reflection's lookups where several members match: it picks the member that names no open
    // generic parameter, or the first field of a name.
    public class CustomMethodBinderTests
    {
        public class Store<T>
        {
            public string Put(T item) { return "generic"; }
            /// <summary>
            /// On Store&lt;int&gt; this overload and Put(T) share the signature Put(int).
            /// </summary>
            public string Put(int item) { return "int"; }
        }

        public class Converter
        {
            public string Convert<T>(T value) { return "generic"; }
            public string Convert(int value) { return "int"; }
        }

        public class Reading { public int Value = 1; }
        /// <summary>
        /// `new` hides the base field, so GetFields reports two public fields named Value.
        /// </summary>
        public class LatestReading : Reading { public new int Value = 2; }

        private const BindingFlags Public = BindingFlags.Public | BindingFlags.Instance;

        [Fact]
        public void OnAGenericTypeTheMethodNotDeclaredWithTheTypeParameterIsChosen()
        {
            // On Store<int> both Put methods take an int: without the binder the lookup is ambiguous.
            MethodInfo put = typeof(Store<int>).GetMethod("Put", Public, new CustomMethodBinder(), new[] { typeof(int) }, null);

            // Invoking the chosen method shows which overload was bound by its return value.
            Assert.Equal("int", put.Invoke(new Store<int>(), new object[] { 1 }));
        }

        [Fact]
        public void AGenericMethodDefinitionIsPassedOverAndTheFirstCandidateIsTheLastResort()
        {
            var binder = new CustomMethodBinder();
            MethodInfo generic = Array.Find(typeof(Converter).GetMethods(Public), m => m.Name == "Convert" && m.IsGenericMethodDefinition);
            MethodInfo plain = typeof(Converter).GetMethod("Convert", new[] { typeof(int) });

            // Given the generic definition first, the plain overload is still chosen.
            Assert.Same(plain, binder.SelectMethod(Public, new MethodBase[] { generic, plain }, new[] { typeof(int) }, null));
            // With only the generic definition offered, it is returned rather than null.
            Assert.Same(generic, binder.SelectMethod(Public, new MethodBase[] { generic }, new[] { typeof(int) }, null));
            // An empty candidate array yields null.
            Assert.Null(binder.SelectMethod(Public, new MethodBase[0], new[] { typeof(int) }, null));
        }

        [Fact]
        public void TheFirstOfFieldsSharingANameIsBound()
        {
            FieldInfo[] fields = Array.FindAll(typeof(LatestReading).GetFields(Public), f => f.Name == "Value");
            Assert.Equal(2, fields.Length);

            // The first of the two same-named fields, in GetFields order, is returned.
            Assert.Same(fields[0], new CustomMethodBinder().BindToField(Public, fields, null, null));
            Assert.Null(new CustomMethodBinder().BindToField(Public, null, null, null));
        }
    }
}
