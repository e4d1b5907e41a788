/// <summary>
/// Builds a new Dictionary&lt;string, object&gt; from zero to nine key/value pairs passed as
/// arguments, with the method's number matching the pair count, and sets the capacity to exactly
/// that count so filling it never triggers a resize. Pairs are added in argument order with Add, so
/// a repeated key throws ArgumentException: Create2("a", 1, "a", 2) fails on the second Add and
/// returns nothing. A null key throws ArgumentNullException, while null values are accepted. Keys
/// use the default string comparer, which is case-sensitive. The class is abstract with only static
/// members, keeps no state between calls, and hands each caller its own dictionary.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
    internal static System.Collections.Generic.Dictionary<string, object> Create0()

        {
            var metadata = new System.Collections.Generic.Dictionary<string, object>(0);
            
            return metadata;
        }


    internal static System.Collections.Generic.Dictionary<string, object> Create1(string key1, object value1)

        {
            var metadata = new System.Collections.Generic.Dictionary<string, object>(1);
            metadata.Add(key1, value1);
            return metadata;
        }


    internal static System.Collections.Generic.Dictionary<string, object> Create2(string key1, object value1,string key2, object value2)

        {
            var metadata = new System.Collections.Generic.Dictionary<string, object>(2);
            metadata.Add(key1, value1);metadata.Add(key2, value2);
            return metadata;
        }


    internal static System.Collections.Generic.Dictionary<string, object> Create3(string key1, object value1,string key2, object value2,string key3, object value3)

        {
            var metadata = new System.Collections.Generic.Dictionary<string, object>(3);
            metadata.Add(key1, value1);metadata.Add(key2, value2);metadata.Add(key3, value3);
            return metadata;
        }


    internal static System.Collections.Generic.Dictionary<string, object> Create4(string key1, object value1,string key2, object value2,string key3, object value3,string key4, object value4)

        {
            var metadata = new System.Collections.Generic.Dictionary<string, object>(4);
            metadata.Add(key1, value1);metadata.Add(key2, value2);metadata.Add(key3, value3);metadata.Add(key4, value4);
            return metadata;
        }


    internal static System.Collections.Generic.Dictionary<string, object> Create5(string key1, object value1,string key2, object value2,string key3, object value3,string key4, object value4,string key5, object value5)

        {
            var metadata = new System.Collections.Generic.Dictionary<string, object>(5);
            metadata.Add(key1, value1);metadata.Add(key2, value2);metadata.Add(key3, value3);metadata.Add(key4, value4);metadata.Add(key5, value5);
            return metadata;
        }


    internal static System.Collections.Generic.Dictionary<string, object> Create6(string key1, object value1,string key2, object value2,string key3, object value3,string key4, object value4,string key5, object value5,string key6, object value6)

        {
            var metadata = new System.Collections.Generic.Dictionary<string, object>(6);
            metadata.Add(key1, value1);metadata.Add(key2, value2);metadata.Add(key3, value3);metadata.Add(key4, value4);metadata.Add(key5, value5);metadata.Add(key6, value6);
            return metadata;
        }


    internal static System.Collections.Generic.Dictionary<string, object> Create7(string key1, object value1,string key2, object value2,string key3, object value3,string key4, object value4,string key5, object value5,string key6, object value6,string key7, object value7)

        {
            var metadata = new System.Collections.Generic.Dictionary<string, object>(7);
            metadata.Add(key1, value1);metadata.Add(key2, value2);metadata.Add(key3, value3);metadata.Add(key4, value4);metadata.Add(key5, value5);metadata.Add(key6, value6);metadata.Add(key7, value7);
            return metadata;
        }


    internal static System.Collections.Generic.Dictionary<string, object> Create8(string key1, object value1,string key2, object value2,string key3, object value3,string key4, object value4,string key5, object value5,string key6, object value6,string key7, object value7,string key8, object value8)

        {
            var metadata = new System.Collections.Generic.Dictionary<string, object>(8);
            metadata.Add(key1, value1);metadata.Add(key2, value2);metadata.Add(key3, value3);metadata.Add(key4, value4);metadata.Add(key5, value5);metadata.Add(key6, value6);metadata.Add(key7, value7);metadata.Add(key8, value8);
            return metadata;
        }


    internal static System.Collections.Generic.Dictionary<string, object> Create9(string key1, object value1,string key2, object value2,string key3, object value3,string key4, object value4,string key5, object value5,string key6, object value6,string key7, object value7,string key8, object value8,string key9, object value9)

        {
            var metadata = new System.Collections.Generic.Dictionary<string, object>(9);
            metadata.Add(key1, value1);metadata.Add(key2, value2);metadata.Add(key3, value3);metadata.Add(key4, value4);metadata.Add(key5, value5);metadata.Add(key6, value6);metadata.Add(key7, value7);metadata.Add(key8, value8);metadata.Add(key9, value9);
            return metadata;
        }
}
