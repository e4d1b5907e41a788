// Stand-in for the ChromiumFX binding of the native browser engine (CEF): the values that process messages carry
// between the browser process and a renderer, held in memory. See ChromiumFX.csproj.
using System.Collections.Generic;

namespace Chromium
{
    public enum CfxValueType
    {
        Invalid = 0,
        Null = 1,
        Bool = 2,
        Int = 3,
        Double = 4,
        String = 5,
        Binary = 6,
        Dictionary = 7,
        List = 8,
    }

    public enum CfxProcessId
    {
        Browser = 0,
        Renderer = 1,
    }

    /// <summary>One value of any type; a list set into it is copied.</summary>
    public sealed class CfxValue : CfxObject
    {
        private object _value;

        private CfxValue(CfxValueType type, object value)
        {
            Type = type;
            _value = value;
        }

        public static CfxValue Create()
        {
            return new CfxValue(CfxValueType.Null, null);
        }

        public CfxValueType Type { get; private set; }

        // As in the engine, reading a value as another type gives that type's empty value.
        public bool Bool => Type == CfxValueType.Bool && (bool)_value;
        public int Int => Type == CfxValueType.Int ? (int)_value : 0;
        public double Double => Type == CfxValueType.Double ? (double)_value : 0d;
        public string String => Type == CfxValueType.String ? (string)_value : string.Empty;
        public CfxListValue List => Type == CfxValueType.List ? (CfxListValue)_value : null;

        public bool SetNull() => Set(CfxValueType.Null, null);
        public bool SetBool(bool value) => Set(CfxValueType.Bool, value);
        public bool SetInt(int value) => Set(CfxValueType.Int, value);
        public bool SetDouble(double value) => Set(CfxValueType.Double, value);
        public bool SetString(string value) => Set(CfxValueType.String, value ?? string.Empty);
        public bool SetList(CfxListValue value) => value == null ? SetNull() : Set(CfxValueType.List, value.Copy());

        private bool Set(CfxValueType type, object value)
        {
            Type = type;
            _value = value;
            return true;
        }

        internal CfxValue Copy()
        {
            return new CfxValue(Type, Type == CfxValueType.List ? ((CfxListValue)_value).Copy() : _value);
        }
    }

    /// <summary>
    /// A list of values. Setting past the end pads the list with nulls, as the engine does; lists and values set
    /// into it are copied, so the caller may dispose its own.
    /// </summary>
    public sealed class CfxListValue : CfxObject
    {
        private readonly List<CfxValue> _items = new List<CfxValue>();

        public static CfxListValue Create()
        {
            return new CfxListValue();
        }

        public ulong Size => (ulong)_items.Count;

        public CfxValue GetValue(ulong index) => index < Size ? _items[(int)index].Copy() : CfxValue.Create();
        public string GetString(ulong index) => index < Size ? _items[(int)index].String : string.Empty;

        public bool SetValue(ulong index, CfxValue value) => Put(index, value == null ? CfxValue.Create() : value.Copy());
        public bool SetString(ulong index, string value) => Put(index, v => v.SetString(value));
        public bool SetInt(ulong index, int value) => Put(index, v => v.SetInt(value));
        public bool SetDouble(ulong index, double value) => Put(index, v => v.SetDouble(value));
        public bool SetBool(ulong index, bool value) => Put(index, v => v.SetBool(value));
        public bool SetNull(ulong index) => Put(index, v => v.SetNull());
        public bool SetList(ulong index, CfxListValue value) => Put(index, v => v.SetList(value));

        private bool Put(ulong index, System.Func<CfxValue, bool> set)
        {
            var value = CfxValue.Create();
            set(value);
            return Put(index, value);
        }

        private bool Put(ulong index, CfxValue value)
        {
            while (Size <= index)
            {
                _items.Add(CfxValue.Create());
            }
            _items[(int)index] = value;
            return true;
        }

        internal CfxListValue Copy()
        {
            var copy = new CfxListValue();
            foreach (var item in _items)
            {
                copy._items.Add(item.Copy());
            }
            return copy;
        }
    }

    /// <summary>A named message between the browser process and a renderer, with its arguments.</summary>
    public sealed class CfxProcessMessage : CfxObject
    {
        private CfxProcessMessage(string name)
        {
            Name = name;
        }

        public static CfxProcessMessage Create(string name)
        {
            return new CfxProcessMessage(name);
        }

        public string Name { get; }

        public CfxListValue ArgumentList { get; } = CfxListValue.Create();
    }
}
