// Stand-in for MonoMac.ObjCRuntime (see MonoMac.csproj). There is no Objective-C runtime here: no class or
// selector is registered, so each lookup answers nil, and a message sent to nil answers nil, as in Objective-C.
using System;

namespace MonoMac.ObjCRuntime
{
    public static class Class
    {
        public static IntPtr GetHandle(string name)
        {
            return IntPtr.Zero;
        }
    }

    public static class Selector
    {
        public static IntPtr Init
        {
            get { return IntPtr.Zero; }
        }
    }

    public static class Messaging
    {
        public static IntPtr IntPtr_objc_msgSend(IntPtr receiver, IntPtr selector)
        {
            return IntPtr.Zero;
        }

        public static IntPtr IntPtr_objc_msgSendSuper(IntPtr receiver, IntPtr selector)
        {
            return IntPtr.Zero;
        }
    }

    /// <summary>
    /// Wraps a native Objective-C object in its managed peer. No native object exists here, so there is
    /// no peer to give: the answer is null, as for nil.
    /// </summary>
    public class NSObjectMarshaler<T> where T : MonoMac.Foundation.NSObject
    {
        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            return null;
        }
    }
}
