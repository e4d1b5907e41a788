// Stand-in for MonoMac.Foundation (see MonoMac.csproj): objects with a nil native handle, a run loop with no
// sources and a main thread that is the caller's.
using System;
using System.Threading;

namespace MonoMac.Foundation
{
    /// <summary>
    /// Marks a class as an Objective-C protocol model.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public sealed class ModelAttribute : Attribute
    {
    }

    /// <summary>
    /// Exports a member to Objective-C under the given selector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(string selector)
        {
            Selector = selector;
        }

        public string Selector { get; private set; }
    }

    /// <summary>
    /// Passed to the NSObject constructor that creates no native object.
    /// </summary>
    public sealed class NSObjectFlag
    {
        public static readonly NSObjectFlag Empty = null;

        private NSObjectFlag()
        {
        }
    }

    public delegate void NSAction();

    /// <summary>
    /// A managed peer of an Objective-C object. No native object exists here, so Handle stays nil.
    /// </summary>
    public class NSObject : IDisposable
    {
        public NSObject()
        {
        }

        protected NSObject(NSObjectFlag x)
        {
        }

        public IntPtr Handle { get; set; }

        /// <summary>
        /// The receiver for messages sent to the superclass implementation.
        /// </summary>
        public IntPtr SuperHandle
        {
            get { return Handle; }
        }

        /// <summary>
        /// True for the binding's own classes, false for a class derived from them.
        /// </summary>
        protected bool IsDirectBinding
        {
            get { return GetType().Assembly == typeof(NSObject).Assembly; }
        }

        /// <summary>
        /// Runs the action on the main thread and waits for it; with no application run loop the caller's
        /// thread serves as the main thread.
        /// </summary>
        public void InvokeOnMainThread(NSAction action)
        {
            action();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            Handle = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Scope for autoreleased objects; nothing is autoreleased here.
    /// </summary>
    public class NSAutoreleasePool : NSObject
    {
    }

    /// <summary>
    /// A point in time.
    /// </summary>
    public class NSDate : NSObject
    {
        private NSDate(DateTime utc)
        {
            Utc = utc;
        }

        internal DateTime Utc { get; private set; }

        public static NSDate FromTimeIntervalSinceNow(double secs)
        {
            return new NSDate(DateTime.UtcNow.AddSeconds(secs));
        }
    }

    /// <summary>
    /// The run loop of the current thread.
    /// </summary>
    public class NSRunLoop : NSObject
    {
        public static NSRunLoop Current
        {
            get { return new NSRunLoop(); }
        }

        /// <summary>
        /// Services the loop's input sources until the date; a loop with no sources just waits.
        /// </summary>
        public void RunUntil(NSDate date)
        {
            TimeSpan wait = date.Utc - DateTime.UtcNow;
            if (wait > TimeSpan.Zero)
                Thread.Sleep(wait);
        }
    }

    /// <summary>
    /// A string; equal to another NSString of the same characters.
    /// </summary>
    public class NSString : NSObject
    {
        private readonly string _value;

        public NSString(string str)
        {
            _value = str;
        }

        public override string ToString()
        {
            return _value;
        }

        public override bool Equals(object obj)
        {
            var other = obj as NSString;
            return other != null && string.Equals(_value, other._value, StringComparison.Ordinal);
        }

        public override int GetHashCode()
        {
            return _value == null ? 0 : _value.GetHashCode();
        }
    }

    public class NSUrl : NSObject
    {
        public string Path { get; private set; }
    }

    /// <summary>
    /// A dictionary; none comes from a native object here, so none holds an entry.
    /// </summary>
    public class NSMutableDictionary : NSObject
    {
        public bool TryGetValue(NSObject key, out NSObject value)
        {
            value = null;
            return false;
        }
    }
}
