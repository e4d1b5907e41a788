using System;

namespace NationalInstruments.DataTypes;

/// <summary>
/// Parameters, fields, and properties that are annotated with this attribute are not included in ValriTor.Fields.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Interface)]
public sealed class ExcludeFromValriTorAttribute : Attribute
{
}
