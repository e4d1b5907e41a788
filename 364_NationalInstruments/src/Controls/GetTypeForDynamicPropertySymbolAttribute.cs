using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Marks a proxy property whose type is not its .NET type but that of the named property of the control's model
    /// (a dynamic property symbol); the type parser asks the model for it (PlatformFramework's DotNetTypeParseHelperDeprecated).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = false)]
    public sealed class GetTypeForDynamicPropertySymbolAttribute : Attribute
    {
        /// <summary>Initializes a new instance for the named model property.</summary>
        public GetTypeForDynamicPropertySymbolAttribute(string propertyName)
        {
            PropertyName = propertyName;
        }

        /// <summary>Gets the name of the model property whose type the proxy property has.</summary>
        public string PropertyName { get; }
    }
}
