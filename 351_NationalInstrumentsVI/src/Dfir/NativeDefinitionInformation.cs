namespace NationalInstruments.VI.Dfir
{
    // Written new: the names of the native definitions of three DFIR nodes, which the nodes' PluginPrimitiveDefinition marks
    // carry (NativeStaticControlReferenceNode, NewDataValueReferencePrimitive, ObtainNotifierPrimitive). No part holds them; each
    // definition is named after the node it defines.

    /// <summary>The native definition of the static control reference node.</summary>
    public static class NativeStaticControlReferenceNodeDefinitionInformation
    {
        /// <summary>The name of the definition.</summary>
        public const string Name = "NativeStaticControlReferenceNode";
    }

    /// <summary>The native definition of the New Data Value Reference node.</summary>
    public static class NewDataValueReferenceNodeNativeDefinitionInformation
    {
        /// <summary>The name of the definition.</summary>
        public const string Name = "NewDataValueReferenceNode";
    }

    /// <summary>The native definition of the Obtain Notifier node.</summary>
    public static class ObtainNotifierNodeNativeDefinitionInformation
    {
        /// <summary>The name of the definition.</summary>
        public const string Name = "ObtainNotifierNode";
    }
}
