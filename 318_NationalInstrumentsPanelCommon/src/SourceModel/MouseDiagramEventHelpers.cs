using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides static members to allow creation of the fields of VisualModel events.
    /// </summary>
    public static class MouseDiagramEventHelpers
    {
        /// <summary>
        /// Name of the Mouse Down/Mouse Up field that tells which button caused the event.
        /// </summary>
        public const string ButtonFieldName = "Button";

        /// <summary>
        /// Name of the Mouse Down/Mouse Up modifier field that describes which buttons are pressed.
        /// </summary>
        public const string ButtonModifiersFieldName = "Button Modifiers";

        /// <summary>
        /// Name of the button field for physically left mouse button.
        /// </summary>
        public const string ButtonModifiersLeftButtonFieldName = "Left Button Pressed";

        /// <summary>
        /// Name of the button field for physically middle mouse button.
        /// </summary>
        public const string ButtonModifiersMiddleButtonFieldName = "Middle Button Pressed";

        /// <summary>
        /// Name of the button field for physically right mouse button.
        /// </summary>
        public const string ButtonModifiersRightButtonFieldName = "Right Button Pressed";

        /// <summary>
        /// Name of the Mouse Down/Mouse Up modifier field that describes non-button keys that are pressed. 
        /// </summary>
        public const string ModifiersFieldName = "Modifiers";

        /// <summary>
        /// Name of the position field.
        /// </summary>
        public const string PositionFieldName = "Position";

        /// <summary>
        /// Data type of the button field.
        /// </summary>
        public static ValriTor ButtonFieldType = PFTypes.UInt16;

        /// <summary>
        /// Data type of the button modifier.
        /// </summary>
        public static readonly Lazy<ValriTor> ButtonModifiersFieldType = new Lazy<ValriTor>(() =>
        {
            // The field order sets the cluster layout: left, middle, right, XButton1, XButton2.
            var clusterBuilder = PFTypes.Factory.DefineCluster();
            clusterBuilder.DefineField(PFTypes.Boolean, ButtonModifiersLeftButtonFieldName);
            clusterBuilder.DefineField(PFTypes.Boolean, ButtonModifiersMiddleButtonFieldName);
            clusterBuilder.DefineField(PFTypes.Boolean, ButtonModifiersRightButtonFieldName);
            // The extra-button fields use literal names, with no constants exposed, so renaming
            // them here changes the cluster layout that consumers match by name.
            clusterBuilder.DefineField(PFTypes.Boolean, "XButton1 Button Pressed");
            clusterBuilder.DefineField(PFTypes.Boolean, "XButton2 Button Pressed");
            return clusterBuilder.CreateType();
        });

        /// <summary>
        /// Data type of the modifier.
        /// </summary>
        public static Lazy<ValriTor> ModifiersFieldType = new Lazy<ValriTor>(() =>
        {
            var clusterBuilder = PFTypes.Factory.DefineCluster();
            clusterBuilder.DefineField(PFTypes.Boolean, "Double Click");
            clusterBuilder.DefineField(PFTypes.Boolean, "Menu Key");
            return clusterBuilder.CreateType();
        });

        /// <summary>
        /// Data type of the position field.
        /// </summary>
        public static Lazy<ValriTor> PositionFieldType = new Lazy<ValriTor>(() =>
        {
            // The X and Y cluster is wrapped as the Position.gtype typedef in the NI, G Core, User
            // Interface namespace, so it takes on that typedef's identity instead of being a plain
            // anonymous cluster.
            var clusterBuilder = PFTypes.Factory.DefineCluster();
            clusterBuilder.DefineField(PFTypes.Int32, "X");
            clusterBuilder.DefineField(PFTypes.Int32, "Y");
            return clusterBuilder.CreateType()
                .MakeTypedef("Position.gtype")
                .AddNamespaceName(new QualifiedName(new[] { "NI", "G Core", "User Interface" }));
        });
    }
}
