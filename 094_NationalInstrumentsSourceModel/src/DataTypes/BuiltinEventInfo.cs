/*
 * Wraps reflection EventInfo objects as IEventInfo. FromEventInfo keeps at most one wrapper per
 * EventInfo in a static dictionary and hands back the same instance on later requests. Each member
 * forwards to the wrapped EventInfo. Types are converted through BuiltinDataType.FromType and
 * accessor methods through BuiltinMethodInfo.FromMethodInfo, so callers only see IDataType and
 * IMethodInfo values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// Provides a concrete implementation of IEventInfo that references and wraps PICA and 
    /// compiled events.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class BuiltinEventInfo : IEventInfo
    {
        /// <summary>
        /// Shared by every caller, and nothing in this class removes an entry. Once an EventInfo is
        /// wrapped, every later request for it returns that same wrapper.
        /// </summary>
        private static Dictionary<EventInfo, BuiltinEventInfo> _events = new Dictionary<EventInfo, BuiltinEventInfo>();
        private EventInfo _eventInfo;

        /// <summary>
        /// Private, so the only way to get an instance is FromEventInfo, which keeps the
        /// one-wrapper-per-event rule.
        /// </summary>
        private BuiltinEventInfo(EventInfo eventInfo)
        {
            _eventInfo = eventInfo;
        }

        /// <summary>
        /// Creates a BuiltinEventInfo object from a compiled EventInfo object.
        /// </summary>
        /// <param name="eventInfo">The EventInfo object to wrap.</param>
        /// <returns>An IEventInfo object wrapping the EventInfo object.</returns>
        public static IEventInfo FromEventInfo(EventInfo eventInfo)
        {
            // A null EventInfo gives null back and adds nothing to the cache.
            if (eventInfo == null)
                return null;

            BuiltinEventInfo builtinEventInfo;
            // On a hit the stored wrapper is returned and no new object is created.
            if (_events.TryGetValue(eventInfo, out builtinEventInfo))
                return builtinEventInfo;

            // On a miss the wrapper is built, stored under its EventInfo and returned. A second
            // call with the same EventInfo then takes the branch above.
            builtinEventInfo = new BuiltinEventInfo(eventInfo);
            _events[eventInfo] = builtinEventInfo;
            return builtinEventInfo;
        }

        #region IEventInfo Members.

        public EventAttributes Attributes
        {
            get { return _eventInfo.Attributes; }
        }

        public EventInfo CompiledEvent
        {
            get { return _eventInfo; }
        }

        public IDataType EventHandlerType
        {
            // The delegate type is converted into the data type model rather than returned as a
            // raw Type.
            get { return BuiltinDataType.FromType(_eventInfo.EventHandlerType); }
        }

        public bool IsCompiled
        {
            get { return true; }
        }

        public bool IsMulticast
        {
            get { return _eventInfo.IsMulticast; }
        }

        public bool IsSpecialName
        {
            get { return _eventInfo.IsSpecialName; }
        }

        /// <summary>
        /// Reflection gives null when there is no public add accessor, and FromMethodInfo turns
        /// that null into a null result.
        /// </summary>
        public IMethodInfo GetAddMethod()
        {
            return BuiltinMethodInfo.FromMethodInfo(_eventInfo.GetAddMethod());
        }

        public IMethodInfo GetAddMethod(bool nonPublic)
        {
            return BuiltinMethodInfo.FromMethodInfo(_eventInfo.GetAddMethod(nonPublic));
        }

        /// <summary>
        /// Null is returned when reflection finds no raise accessor.
        /// </summary>
        public IMethodInfo GetRaiseMethod()
        {
            return BuiltinMethodInfo.FromMethodInfo(_eventInfo.GetRaiseMethod());
        }

        public IMethodInfo GetRaiseMethod(bool nonPublic)
        {
            return BuiltinMethodInfo.FromMethodInfo(_eventInfo.GetRaiseMethod(nonPublic));
        }

        public IMethodInfo GetRemoveMethod()
        {
            return BuiltinMethodInfo.FromMethodInfo(_eventInfo.GetRemoveMethod());
        }

        public IMethodInfo GetRemoveMethod(bool nonPublic)
        {
            return BuiltinMethodInfo.FromMethodInfo(_eventInfo.GetRemoveMethod(nonPublic));
        }

        #endregion.

        #region IMemberInfo Members.

        /// <summary>
        /// DeclaringType is the type that declares the event. ReflectedType, below, is the type the
        /// EventInfo was obtained from, and the two can differ for inherited events.
        /// </summary>
        public IDataType DeclaringType
        {
            get { return BuiltinDataType.FromType(_eventInfo.DeclaringType); }
        }

        public MemberTypes MemberType
        {
            get { return _eventInfo.MemberType; }
        }

        public string MemberName
        {
            get { return _eventInfo.Name; }
        }

        public IDataType ReflectedType
        {
            get { return BuiltinDataType.FromType(_eventInfo.ReflectedType); }
        }

        public object[] GetCustomAttributes(bool inherit)
        {
            return _eventInfo.GetCustomAttributes(inherit);
        }

        public object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            return _eventInfo.GetCustomAttributes(attributeType, inherit);
        }

        public bool IsDefined(Type attributeType, bool inherit)
        {
            return _eventInfo.IsDefined(attributeType, inherit);
        }

        #endregion.
    }
}
