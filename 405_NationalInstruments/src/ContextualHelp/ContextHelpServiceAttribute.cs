using System;

namespace NationalInstruments.ContextualHelp
{
    // Written new (no part declares it): 309 marks its IContextHelpDynamicContentService (the dynamic content a context
    // help window shows for a resource, which 341's system diagram elements provide) with it.

    /// <summary>
    /// Marks an interface as a service that gives context help its content.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    public sealed class ContextHelpServiceAttribute : Attribute
    {
    }
}
