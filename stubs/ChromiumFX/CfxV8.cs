// Stand-in for the ChromiumFX binding of the native browser engine (CEF): the JavaScript (V8) values of a page as
// plain in-memory values. Objects are dictionaries, arrays are lists, a function runs its handler's Execute event.
// There is no script engine: code is never parsed or run. See ChromiumFX.csproj.
using System;
using System.Collections.Generic;
using Chromium.Event;

namespace Chromium
{
    public enum CfxV8PropertyAttribute
    {
        None = 0,
        ReadOnly = 1,
        DontEnum = 2,
        DontDelete = 4,
    }

    /// <summary>Accessor hooks of an object; the stand-in's objects hold plain properties.</summary>
    public class CfxV8Accessor : CfxBaseClient
    {
    }

    /// <summary>Interceptor hooks of an object; the stand-in's objects hold plain properties.</summary>
    public class CfxV8Interceptor : CfxBaseClient
    {
    }

    /// <summary>Runs the native side of a JavaScript function.</summary>
    public class CfxV8Handler : CfxBaseClient
    {
        public event EventHandler<CfxV8HandlerExecuteEventArgs> Execute;

        internal CfxV8Value Run(string name, CfxV8Value obj, CfxV8Value[] arguments)
        {
            var args = new CfxV8HandlerExecuteEventArgs(name, obj, arguments);
            Raise(Execute, args);
            return args.ReturnValue;
        }
    }

    /// <summary>Owns the memory behind an array buffer; the engine raises ReleaseBuffer when the script drops it.</summary>
    public class CfxArrayBufferAllocator : CfxBaseClient
    {
        public event EventHandler<CfxArrayBufferAllocatorReleaseBufferEventArgs> ReleaseBuffer;
    }

    /// <summary>A script context, with its global (window) object.</summary>
    public sealed class CfxV8Context : CfxObject
    {
        private int _entered;

        public CfxV8Value Global { get; } = CfxV8Value.CreateObject(null, null);

        public bool Enter()
        {
            _entered++;
            return true;
        }

        public bool Exit()
        {
            if (_entered == 0)
            {
                return false;
            }
            _entered--;
            return true;
        }

        public bool IsSame(CfxV8Context that) => ReferenceEquals(this, that);
    }

    /// <summary>A JavaScript value.</summary>
    public sealed class CfxV8Value : CfxObject
    {
        private enum Kind
        {
            Undefined,
            Null,
            Bool,
            Int,
            Double,
            String,
            Object,
            Array,
            Function,
            ArrayBuffer,
        }

        private readonly Kind _kind;
        private readonly object _value;
        private readonly Dictionary<string, CfxV8Value> _properties;
        private readonly List<CfxV8Value> _items;
        private readonly CfxV8Handler _handler;
        private ulong _byteLength;

        private CfxV8Value(Kind kind, object value = null, CfxV8Handler handler = null, CfxArrayBufferAllocator allocator = null)
        {
            _kind = kind;
            _value = value;
            _handler = handler;
            ArrayBufferAllocator = allocator;
            if (kind == Kind.Object || kind == Kind.Array || kind == Kind.Function)
            {
                _properties = new Dictionary<string, CfxV8Value>();
            }
            if (kind == Kind.Array)
            {
                _items = new List<CfxV8Value>();
            }
        }

        public static CfxV8Value CreateUndefined() => new CfxV8Value(Kind.Undefined);
        public static CfxV8Value CreateNull() => new CfxV8Value(Kind.Null);
        public static CfxV8Value CreateBool(bool value) => new CfxV8Value(Kind.Bool, value);
        public static CfxV8Value CreateInt(int value) => new CfxV8Value(Kind.Int, value);
        public static CfxV8Value CreateDouble(double value) => new CfxV8Value(Kind.Double, value);
        public static CfxV8Value CreateString(string value) => new CfxV8Value(Kind.String, value ?? string.Empty);
        public static CfxV8Value CreateObject(CfxV8Accessor accessor, CfxV8Interceptor interceptor) => new CfxV8Value(Kind.Object);
        public static CfxV8Value CreateFunction(string name, CfxV8Handler handler) => new CfxV8Value(Kind.Function, name, handler);

        public static CfxV8Value CreateArray(int length)
        {
            var array = new CfxV8Value(Kind.Array);
            for (int i = 0; i < length; i++)
            {
                array._items.Add(CreateUndefined());
            }
            return array;
        }

        /// <summary>An array buffer over memory that the allocator owns.</summary>
        public static CfxV8Value CreateArrayBufferFromBuffer(IntPtr buffer, ulong length, CfxArrayBufferAllocator allocator)
        {
            return new CfxV8Value(Kind.ArrayBuffer, buffer, allocator: allocator) { _byteLength = length };
        }

        public bool IsUndefined => _kind == Kind.Undefined;
        public bool IsNull => _kind == Kind.Null;
        public bool IsBool => _kind == Kind.Bool;
        public bool IsInt => _kind == Kind.Int;
        // As in the engine, every number is a double, integers included.
        public bool IsDouble => _kind == Kind.Double || _kind == Kind.Int;
        public bool IsString => _kind == Kind.String;
        public bool IsArray => _kind == Kind.Array;
        public bool IsArrayBuffer => _kind == Kind.ArrayBuffer;

        public bool BoolValue => _kind == Kind.Bool && (bool)_value;
        public int IntValue => _kind == Kind.Int ? (int)_value : _kind == Kind.Double ? (int)(double)_value : 0;
        public double DoubleValue => _kind == Kind.Double ? (double)_value : _kind == Kind.Int ? (int)_value : 0d;
        public string StringValue => _kind == Kind.String ? (string)_value : string.Empty;

        public int ArrayLength => _items?.Count ?? 0;

        public CfxArrayBufferAllocator ArrayBufferAllocator { get; }

        /// <summary>Detaches an array buffer from its memory; it reads as empty afterwards.</summary>
        public bool NeuterArrayBuffer()
        {
            if (_kind != Kind.ArrayBuffer)
            {
                return false;
            }
            _byteLength = 0;
            return true;
        }

        public CfxV8Value GetValue(string key)
        {
            return _properties != null && _properties.TryGetValue(key, out var value) ? value : CreateUndefined();
        }

        public CfxV8Value GetValue(int index)
        {
            return _items != null && index >= 0 && index < _items.Count ? _items[index] : CreateUndefined();
        }

        public bool SetValue(string key, CfxV8Value value, CfxV8PropertyAttribute attribute)
        {
            if (_properties == null || value == null)
            {
                return false;
            }
            _properties[key] = value;
            return true;
        }

        public bool SetValue(int index, CfxV8Value value)
        {
            if (_items == null || index < 0 || value == null)
            {
                return false;
            }
            while (_items.Count <= index)
            {
                _items.Add(CreateUndefined());
            }
            _items[index] = value;
            return true;
        }

        /// <summary>Calls a function: its handler runs with the arguments. Not a function: null, as in the engine.</summary>
        public CfxV8Value ExecuteFunction(CfxV8Value obj, CfxV8Value[] arguments)
        {
            if (_kind != Kind.Function)
            {
                return null;
            }
            return _handler?.Run((string)_value, obj, arguments ?? new CfxV8Value[0]) ?? CreateUndefined();
        }
    }
}
