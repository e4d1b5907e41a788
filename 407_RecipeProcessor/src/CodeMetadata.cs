// The metadata that CodeUserData's setters keep on CodeDom objects (SetTypeMetadata, SetCastInfo, SetInvokeInfo).
// Declared nowhere in the tree, and nothing in it makes one or reads one back: plain types.

internal class TypeMetadata
{
}

internal class CastMetadata
{
}

internal class InvokeMetadata
{
}
