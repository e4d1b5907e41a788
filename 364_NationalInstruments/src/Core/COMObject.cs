using System;
using System.Dynamic;
using System.Reflection;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Helper class for consuming COM API's without requiring interop assemblies.
    /// </summary>
    /// <example>
    /// The following code dynamically invokes the Click() method
    /// on the IUIAutomationElement COM interface over the runtime type
    /// obtained from <see cref="System.Type.GetTypeFromCLSID(System.Guid)"/>: 
    /// <code>
    /// dynamic desktopElem = COMObject.FromCLSID(CLSID_CUIAutomation8);
    /// dynamic foundActionElement = desktopElem.ElementFromPoint(location);
    /// foundActionElement.Click();
    /// </code>
    /// dynamic is required in the left hand side of the assignment statement,
    /// because the return type is inferred from the runtime type of the result.
    /// </example>
    /// <see href="http://msdn.microsoft.com/en-us/library/microsoft.csharp.runtimebinder.dynamicobject.aspx" />
    internal sealed class COMObject : DynamicObject
    {
        private readonly Object _instance;
        
        public COMObject(Object instance)
        {
            _instance = instance;
        }

        public override bool TryGetMember(GetMemberBinder binder, out Object result)
        {
            // Each member name is resolved at run time through IDispatch-style late binding, so a
            // missing name throws rather than returning false.
            object getPropertyResult = _instance.GetType().InvokeMember(
                binder.Name,
                BindingFlags.GetProperty,
                Type.DefaultBinder,
                _instance,
                new object[] {}
            );
            result = WrapIfNecessary(getPropertyResult);

            return true;
        }
        
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
			_instance.GetType().InvokeMember(
                binder.Name,
                BindingFlags.SetProperty,
                Type.DefaultBinder,
                _instance,
                new[] {value}
            );

            return true;
        }
        
        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            object invokeMemberResult = _instance.GetType().InvokeMember(
                binder.Name,
                BindingFlags.InvokeMethod,
                Type.DefaultBinder,
                _instance,
                args
            );
            result = WrapIfNecessary(invokeMemberResult);

            return true;
        }

        private static Object WrapIfNecessary(Object obj)
        {
            // Primitive numeric type, or string? Nothing to wrap!
            if (obj == null || obj.GetType().IsPrimitive || obj is string)
                return obj;

            // If not, wrap any other object in COMObject.
            return new COMObject(obj);
        }
    } 
}
