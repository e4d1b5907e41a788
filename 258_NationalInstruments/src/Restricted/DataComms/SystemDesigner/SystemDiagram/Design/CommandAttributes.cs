using System;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
    // Plain marker attributes that the resource commands and the tag owner's pane content carry
    // (DataCommsResourceCommands, TagOwnerCommandContentService). No part of the tree declares or reads them:
    // the commands are built in DataCommsResourceCommands_generated.cs and the pane content is registered by
    // DataCommsServiceBuilder. They hold only the values the classes give.

    /// <summary>
    /// Marks a static command field of a command class, with the label, UI type and unique id given to it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false)]
    internal sealed class CommandAttribute : Attribute
    {
        public string LabelTitle { get; set; }

        public string UIType { get; set; }

        public string UniqueId { get; set; }
    }

    /// <summary>
    /// How an exported class relates to the type it names.
    /// </summary>
    internal enum TypeRelationship
    {
        Extends
    }

    /// <summary>
    /// Names the type whose group a class is exported in, and how it relates to it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class ExportGroupAttribute : Attribute
    {
        public ExportGroupAttribute(TypeRelationship relationship, string typeName)
        {
            Relationship = relationship;
            TypeName = typeName;
        }

        public TypeRelationship Relationship { get; }

        public string TypeName { get; }
    }

    /// <summary>
    /// Type names that the pane content classes are exported for.
    /// </summary>
    internal static class TypeConstants
    {
        public const string ResourceItemOwnerType = "ResourceItemOwner";
    }
}
