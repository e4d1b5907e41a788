/*
 * Walks a type to check attribute storage IDs and to map each visited entry to the one already in
 * the factory's type table. PreWalk and PostWalk keep a stack of states: a node's state is pushed
 * when the walker enters it, and on exit its storage ID is asserted and the matching type from the
 * table is added to the parent's nested types. IsRecursiveType records entries in
 * TransformedEntryMap, so a second visit to an entry counts as recursive and is not walked again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.DataTypes;
namespace NationalInstruments.DataTypes
{
internal class ValidateTypeTableEntryWalker : TransformTypeTableEntryWalkerBase
{
    public Dictionary<string, AttributeStorageId> StorageIdMap { get { return _storageIdMap; } }
    private readonly Dictionary<string, AttributeStorageId> _storageIdMap;

    public static void ValidateType(ValriTor type)
    {
        // A fresh walker is made for each call, so its maps start empty.
        var entryValidator = new ValidateTypeTableEntryWalker();
        type.AcceptVisitor(entryValidator);
    }

    internal ValidateTypeTableEntryWalker()
    {
        _storageIdMap = new Dictionary<string, AttributeStorageId>();
    }

    protected override void PreWalk(VisitedValriTor type)
    {
        // The parent's state is saved so that PostWalk can restore it.
        StateStack.Push(CurrentState);
        CurrentState = new State(type.VisitedType);
    }

    protected override void PostWalk(VisitedValriTor currentType)
    {
        Log.Assert(1731952187, !currentType.VisitedType.GetAttributeStorageID().Equals(AttributeStorageId.Invalid), "empty storageID.");

        // Modifiers are in a type table since we're dispatching to this visitor off the modifier
        var currentTypeTableEntry = currentType.VisitedType.Factory.FindTypeTableEntry(CurrentState.Entry);
        var type = new ValriTor(currentTypeTableEntry);

        CurrentState = StateStack.Pop();
        CurrentState.NestedTypes.Add(type);
    }

    protected override bool IsRecursiveType(ValriTor type)
    {
        TypeTableEntry entry;
        if (!TransformedEntryMap.TryGetValue(type.TypeTableEntry, out entry))
        {
            entry = type.Factory.FindTypeTableEntry(type.TypeTableEntry);
            // An entry that is not in the type table maps to a copy of itself, so every value
            // stored in the map is non-null.
            TransformedEntryMap.Add(type.TypeTableEntry, entry ?? type.TypeTableEntry.CopyEntry());
        }
        else
        {
            // The entry mapped earlier stands in for the nested type, and the walk does not
            // descend into it again.
            CurrentState.NestedTypes.Add(new ValriTor(entry));
            return true;
        }

        return false;
    }

    internal bool HasAnyInvalidStorageIDs()
    {
        if (StorageIdMap != null)
        {
            return StorageIdMap.All(entry => !entry.Value.Equals(AttributeStorageId.Invalid));
        }
        return true;
    }

    internal void HandleRecursiveTypes()
    {
        try
        {
            // Asserts that each mapped source entry has a valid storage ID; exceptions that
            // ShouldExceptionBeCaught accepts end the loop without being rethrown.
            foreach (var entry in TransformedEntryMap)
            {
                Log.Assert(1338817578, !entry.Key.AttributeStorageID.Equals(AttributeStorageId.Invalid), "empty storageID.");
            }
        }
        catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
        {
        }
    }
}
}
