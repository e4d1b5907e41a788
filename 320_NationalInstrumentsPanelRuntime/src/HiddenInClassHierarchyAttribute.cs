using System;
using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// This attribute exists strictly for excluding properties or events from the type descriptor 
    /// class hierarchy (aka.Parent property) but still have them recognized
    /// by the IDynamicPropertyInfoProvider and automation APIs. In other words,
    /// still exposing them to public customers but are used only for property binding.
    /// 
    /// PerPropertyUseHiddenFromClassHierarchyAttributeConditioner will look
    /// for this attribute and wrap affected attributes with the 
    /// HiddenFromClassHierarchyAttributeConditioner.
    /// 
    /// Note, this is only used for supporting the ITypeDescriptorContext via a property's BindingSourceContext
    /// for properties such as Width/Height/Top/Left on GObjectProxy.
    /// 
    /// Note that the ClassHierarchyFilteringTypeDescriptionProviderAttribute must still be used.
    /// </summary>
    [StableApi]
    [AttributeUsageAttribute(AttributeTargets.Class, Inherited = false)]
    public sealed class HiddenInClassHierarchyAttribute : Attribute
    {
    }
}
