using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelCommon.SourceModel;

/// <summary>
/// Delegate for any type change event, representing what the new type is and whether
/// the type has come from saved data or not.
/// </summary>
/// <param name="newType">
/// The new type, or the old type in contexts like binding, where implementations
/// should not be able to modify the delegate type, for instance.
/// </param>
/// <param name="savedData">Whether or not the type is coming from saved data.</param>
public delegate void TypeChangeEventHandler(ValriTor newType, bool savedData);
