/*
 * Tests SysFramework and the PropertyBag copies to and from native property bags by using fakes
 * instead of native objects. Native builds a transparent proxy of one of the assembly's interop
 * interfaces. Each call goes to a lambda that gets the method name and arguments, and the lambda
 * logs them, fills out arguments or throws a COMException with a chosen HRESULT. Framework wraps
 * such a proxy for the target //rio1 with SysFramework.FromComObject. The checks cover the order
 * of writes into a native bag and how native HRESULTs become SysApiException types. They also
 * cover how enum and out values cross to the native side, and how notification registration
 * follows the attached event handlers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using NationalInstruments.Internal.SystemApi;
using Xunit;
using InternalSysApiException = NationalInstruments.Internal.SystemApi.SysApiException;

namespace NationalInstruments.SystemApi.Tests
{
    /// <summary>
    /// Part 174's side of the assembly: SysFramework and the PropertyBag copies to and from the native
    /// (norvolin) bags, run against fakes of the native interfaces. Paths that release a native object they
    /// were handed (Marshal.ReleaseComObject) need a real COM object, so they are not run here.
    /// </summary>
    public class NativeSysFrameworkTests
    {
        /// <summary>
        /// Tags of different types (int, bool and timestamp), so each native setter shows up
        /// separately in the logs.
        /// </summary>
        static readonly AttributeTag IntTag = AttributeTag.SlotNumber;
        static readonly AttributeTag BoolTag = AttributeTag.ItemIsDevice;
        static readonly AttributeTag TimeTag = AttributeTag.CalExtLastTime;
        /// <summary>
        /// Raw integers that the fakes return or compare against, for enum values and locale codes.
        /// </summary>
        const int DoubleType = 4, RestartPending = -4, UpdateDependencies = 6, German = 1031, ChineseSimplified = 2052;

        [Fact]
        public void CopyToNativeBag_WritesUnchangedPropertiesThenClearsTheNativeMarksThenWritesTheChangedOnes()
        {
            // Int and timestamp are stored without a change mark, and the bool is marked as
            // changed.
            var bag = new PropertyBag();
            bag.SetProperty(IntTag, 5, false);
            bag.SetProperty(BoolTag, true);
            bag.SetProperty(TimeTag, new DateTime(1904, 1, 1, 0, 0, 0, 500, DateTimeKind.Utc), false);
            var log = new List<string>();
            // The fake is ImxSysPropertyBag2, which has SetTimestampPropertyUTC, so the timestamp
            // goes through that method.
            object native = Native.Of("ImxSysPropertyBag2", (name, args) =>
            {
                if (name == "ClearChangedTags")
                    log.Add("clear");
                else if (name == "SetTimestampPropertyUTC")
                    // Seconds since 1904 in t4:t3, a binary fraction of a second in t2:t1.
                    log.Add(string.Format("utc {0:X} {1:X} {2:X} {3:X}", Field(args[1], "t1"), Field(args[1], "t2"), Field(args[1], "t3"), Field(args[1], "t4")));
                else if (name.StartsWith("Set"))
                    log.Add(string.Format("{0} 0x{1:X8} {2}", name, args[0], args[1]));
                return null;
            });

            bag.CopyTo(native, true);

            // The two unchanged properties are written first, in either order, then
            // ClearChangedTags is called, then the changed bool is written as 1. The native bag
            // therefore ends with only the changed tag marked. The timestamp 1904-01-01 plus 500
            // ms has 0 whole seconds and a fraction of 0.5 × 2^32, which is 0x80000000 in t2 with
            // t1 at 0.
            Assert.Equal(4, log.Count);
            Assert.Contains("SetIntegerProperty 0x0100B000 5", log.GetRange(0, 2));
            Assert.Contains("utc 0 80000000 0 0", log.GetRange(0, 2));
            Assert.Equal(new[] { "clear", "SetBooleanProperty 0x01001000 1" }, log.GetRange(2, 2).ToArray());
        }

        [Fact]
        public void CopyToNativeBag_SkipsATagMarkedChangedThatHoldsNoProperty()
        {
            var bag = new PropertyBag();
            bag.SetProperty(IntTag, 5);
            // SetPropertyChanged marks BoolTag without giving it any value, and the copy must skip
            // that tag instead of failing.
            bag.SetPropertyChanged(BoolTag, true);
            var log = new List<string>();
            object native = Native.Of("ImxSysPropertyBag", (name, args) => { log.Add(name); return null; });

            bag.CopyTo(native, true);

            // No other native method is called here, not even ClearChangedTags.
            Assert.Equal(new[] { "SetIntegerProperty" }, log.ToArray());
        }

        [Fact]
        public void CopyToNativeBag_RefusesTimestampsWithoutTheUtcInterfaceAndMapsNativeFailures()
        {
            int failure = 0;
            // Every native call except GetPropertyType throws with the current failure code.
            // GetPropertyType reports Double, so a mismatch can name the native type.
            object native = Native.Of("ImxSysPropertyBag", (name, args) =>
            {
                if (name == "GetPropertyType")
                    return DoubleType;
                throw new COMException(name, failure);
            });
            var timeBag = new PropertyBag();
            timeBag.SetProperty(TimeTag, DateTime.UtcNow);
            // This fake has only ImxSysPropertyBag, without the UTC setter, so a bag holding a
            // timestamp is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => timeBag.CopyTo(native, true));

            var bag = new PropertyBag();
            bag.SetProperty(IntTag, 5);
            failure = InternalSysApiException.E_SYSAPI_PROP_MISMATCH;
            // A native PROP_MISMATCH becomes PropertyMismatchException, with the native type as
            // ExistingType and the bag's type as RequestedType.
            var mismatch = Assert.Throws<PropertyMismatchException>(() => bag.CopyTo(native, true));
            Assert.Equal(PropertyType.Double, mismatch.ExistingType);
            Assert.Equal(PropertyType.Int, mismatch.RequestedType);
            failure = InternalSysApiException.E_SYSAPI_ITEM_NOT_EXIST;
            // Another HRESULT comes back as a SysApiException that keeps the code.
            Assert.Equal(failure, Assert.Throws<InternalSysApiException>(() => bag.CopyTo(native, true)).ErrorCode);
        }

        [Fact]
        public void CopyFromNativeBag_DropsOnlyTheTagsTheNativeBagReportsAsNotExisting()
        {
            var bag = new PropertyBag();
            bag.SetProperty(IntTag, 5);
            bag.SetProperty(BoolTag, true);
            bag.SetProperty(AttributeTag.ModelName, "cRIO-9049");
            object native = Native.Of("ImxSysPropertyBag", (name, args) =>
            {
                // GetPropertyType fails with PROP_NOT_EXIST for IntTag and with a general failure
                // for BoolTag. For ModelName it reports Double, and every other call returns null.
                if (name == "GetPropertyType" && (AttributeTag)(uint)args[0] == IntTag)
                    throw new COMException("missing", InternalSysApiException.E_SYSAPI_PROP_NOT_EXIST);
                if (name == "GetPropertyType" && (AttributeTag)(uint)args[0] == BoolTag)
                    throw new COMException("failed", InternalSysApiException.E_SYSAPI_FAIL);
                return name == "GetPropertyType" ? (object)DoubleType : null;
            });

            // Only the not-exist answer removes a tag, while the general failure on BoolTag leaves
            // the bool in the bag.
            bag.CopyFrom(native, true);

            Assert.False(bag.ContainsProperty(IntTag));
            Assert.True(bag.ContainsProperty(BoolTag));
            Assert.True(bag.ContainsProperty(AttributeTag.ModelName));
        }

        [Fact]
        public void SysFrameworkCalls_TurnNativeFailuresIntoSysApiExceptions()
        {
            int failure = InternalSysApiException.E_SYSAPI_PROP_NOT_EXIST;
            var framework = Framework((name, args) => { throw new COMException(name, failure); });

            // A PROP_NOT_EXIST from the native Login surfaces as PropertyNotExistException.
            Assert.Throws<PropertyNotExistException>(() => framework.Login("admin", ""));
            failure = InternalSysApiException.E_SYSAPI_CANCELLED;
            // A cancelled native call comes back as the base SysApiException that keeps the code.
            Assert.Equal(failure, Assert.Throws<InternalSysApiException>(() => framework.EraseFirmwareAsync("//rio1/x", "t")).ErrorCode);
        }

        [Fact]
        public void PopulateOrRefresh_ReportsAPendingRefreshAsFalseAndAnUnimplementedOneAsDone()
        {
            Exception failure = new COMException("pending", InternalSysApiException.E_SYSAPI_REFRESH_PENDING);
            var calls = new List<string>();
            // No filter bag comes back, so nothing is copied into one or released.
            var framework = Framework((name, args) =>
            {
                if (name == "CreateFilterBag")
                    return null;
                // Logs the second and fourth native arguments, which are expected as 2 and 1 for a
                // two-tag list with the flag true.
                calls.Add(name + " " + args[1] + " " + args[3]);
                throw failure;
            });

            // A REFRESH_PENDING failure gives false instead of an exception.
            Assert.False(framework.PopulateOrRefreshProperties(new PropertyBag(), true, new[] { (int)IntTag, (int)BoolTag }));
            Assert.Equal("PopulateOrRefreshProperties 2 1", calls[0]);
            failure = new NotImplementedException();
            // A NotImplementedException counts as done and gives true.
            Assert.True(framework.PopulateOrRefreshProperties(new PropertyBag(), true, new[] { (int)IntTag }));
            failure = new COMException("fail", InternalSysApiException.E_SYSAPI_FAIL);
            // A general failure is thrown as SysApiException, and the overload without the flag
            // throws it too.
            Assert.Throws<InternalSysApiException>(() => framework.PopulateOrRefreshProperties(new PropertyBag(), (int)IntTag));
        }

        [Fact]
        public void EnumsCrossToTheNativeSideByValue()
        {
            object renameMode = null;
            // The fake fills out arguments in place. For CheckFirmwareStatus it sets the status
            // RestartPending and 40 percent. For RenameAlias it sets a result of 0 and a
            // conflicting name, and returns the new name under //rio1/.
            var framework = Framework((name, args) =>
            {
                if (name == "CheckFirmwareStatus")
                {
                    args[1] = RestartPending;
                    args[2] = 40;
                    return "flashing";
                }
                renameMode = args[2];
                args[3] = 0;
                args[4] = "//rio1/other";
                return "//rio1/" + args[1];
            });
            int percent;
            string detail, conflicting;

            // The native integer RestartPending arrives as FirmwareStatus.ReadyPendingRestart, and
            // the out values come back as they were set.
            Assert.Equal(FirmwareStatus.ReadyPendingRestart, framework.CheckFirmwareStatus("//rio1/x", out percent, out detail));
            Assert.Equal(40, percent);
            Assert.Equal("flashing", detail);
            Assert.Equal("//rio1/new", framework.RenameAlias("//rio1/x", "new", NationalInstruments.Internal.SystemApi.RenameValidationMode.UpdateDependencies, out conflicting));
            // The rename mode reaches the native side as its integer value.
            Assert.Equal(UpdateDependencies, Convert.ToInt32(renameMode));
            Assert.Equal("//rio1/other", conflicting);
        }

        [Fact]
        public void SetPreferredLocale_SendsTheSupportedLanguagesAndNeverThrows()
        {
            int? locale = null;
            var framework = Framework((name, args) =>
            {
                // Records the locale code passed and throws on 0, a failure that
                // SetPreferredLocale must swallow.
                locale = Convert.ToInt32(args[0]);
                if (locale == 0)
                    throw new COMException("fail", InternalSysApiException.E_SYSAPI_FAIL);
                return null;
            });

            // Only the language counts. de-AT gives the German code and zh-CN the Simplified
            // Chinese code, while zh-TW and it-IT both give 0, and the native failure on 0 is not
            // rethrown.
            framework.SetPreferredLocale(new CultureInfo("de-AT"));
            Assert.Equal(German, locale);
            framework.SetPreferredLocale(new CultureInfo("zh-CN"));
            Assert.Equal(ChineseSimplified, locale);
            framework.SetPreferredLocale(new CultureInfo("zh-TW"));
            Assert.Equal(0, locale);
            framework.SetPreferredLocale(new CultureInfo("it-IT"));
            Assert.Equal(0, locale);
        }

        [Fact]
        public void SearchForItemNames_AppendsTheExpertsToTheTarget()
        {
            string target = null;
            var framework = Framework((name, args) => { target = (string)args[0]; return null; });

            // The experts are joined with commas after a slash on the target. The fake returns
            // null, and the call still yields an empty result.
            Assert.Empty(framework.SearchForItemNames("nidaqmx", "ni-rio"));
            Assert.Equal("//rio1/nidaqmx,ni-rio", target);
            // With no experts, the bare target is sent.
            framework.SearchForItemNames();
            Assert.Equal("//rio1", target);
        }

        [Fact]
        public void Notifications_AreRegisteredWhileAnyHandlerIsAttachedAndDisposeEndsTheWrapper()
        {
            var registrations = new List<string>();
            var framework = Framework((name, args) =>
            {
                // Records each registration together with whether a callback was passed, and any
                // other native call by its name alone.
                registrations.Add(name == "RegisterNotificationCallback" ? args[0] + (args[1] != null ? " set" : " cleared") : name);
                return null;
            });
            EventHandler<SystemEventArgs> added = (s, e) => { };
            EventHandler<SystemEventArgs> removed = (s, e) => { };

            framework.ItemAdded += added;
            framework.ItemRemoved += removed;
            // Attaching two handlers registers the callback only once.
            Assert.Equal(new[] { "//rio1 set" }, registrations.ToArray());
            framework.ItemAdded -= added;
            framework.ItemRemoved -= removed;
            // The callback is cleared only after the last handler is removed.
            Assert.Equal(new[] { "//rio1 set", "//rio1 cleared" }, registrations.ToArray());

            // A wrapped instance belongs to the caller: Dispose only clears the callback, it does not release
            // the instance (a release of this fake would throw).
            framework.Dispose();
            Assert.Equal("//rio1 cleared", registrations[2]);
            // After Dispose, calls such as Login throw ObjectDisposedException.
            Assert.Throws<ObjectDisposedException>(() => framework.Login("admin", ""));
        }

        static SysFramework Framework(Func<string, object[], object> call)
        {
            // Wraps a fake ImxSysFramework5 for the target //rio1.
            return SysFramework.FromComObject("//rio1", Native.Of("ImxSysFramework5", call));
        }

        static object Field(object value, string name)
        {
            // Reads a public field by reflection, because the native struct type cannot be named
            // from this assembly.
            return value.GetType().GetField(name).GetValue(value);
        }

        /// <summary>
        /// The norvolin interfaces are the assembly's own embedded interop types, which another assembly can't
        /// name, so the fakes are proxies built from their run-time types. Each call goes to a handler that gets
        /// the method name and the arguments (it sets out arguments in place); ints become the enums the
        /// signature asks for.
        /// </summary>
        sealed class Native : RealProxy
        {
            readonly Func<string, object[], object> _call;

            Native(Type type, Func<string, object[], object> call) : base(type)
            {
                _call = call;
            }

            public static object Of(string interfaceName, Func<string, object[], object> call)
            {
                // Looks up norvolin.<name> in SysFramework's assembly, throwing if the type is
                // absent, and returns a transparent proxy that can be cast to that interface.
                return new Native(typeof(SysFramework).Assembly.GetType("norvolin." + interfaceName, true), call).GetTransparentProxy();
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var method = (MethodInfo)call.MethodBase;
                object[] args = call.Args;
                try
                {
                    // The handler's result is converted to the return type, and each by-ref
                    // argument is converted to its element type, so ints the handler stores become
                    // the enums the signature declares.
                    object result = ToType(_call(call.MethodName, args), method.ReturnType);
                    ParameterInfo[] parameters = method.GetParameters();
                    for (int i = 0; i < args.Length; i++)
                        if (parameters[i].ParameterType.IsByRef)
                            args[i] = ToType(args[i], parameters[i].ParameterType.GetElementType());
                    // The ReturnMessage carries args back to the caller as the out and ref values.
                    return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
                }
                catch (Exception e)
                {
                    // An exception from the handler is thrown to whoever called the proxied
                    // method, which is how the COMExceptions reach the code under test.
                    return new ReturnMessage(e, call);
                }
            }

            static object ToType(object value, Type type)
            {
                // Only an int bound for an enum type is converted, and every other value passes
                // through unchanged.
                return type.IsEnum && value is int ? Enum.ToObject(type, value) : value;
            }
        }
    }
}
