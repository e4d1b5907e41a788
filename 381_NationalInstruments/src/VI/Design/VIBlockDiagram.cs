using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Input;

using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Commands for the VIDiagram
    /// </summary>
    public static class VIDiagramNodeCommands
    {
        /// <summary>
        /// Command to show the Loop Menu
        /// This is never invoked
        /// </summary>
        public static readonly ICommandEx LoopMenu = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopMenu",
            LabelTitle = LocalizedStrings.VIDiagramNodeCommands_LoopMenuName,
            MenuParent = MenuPathCommands.EditMenu
        };

        /// <summary>
        /// Command to create a group for the Create From Terminal Group submenu.
        /// This is never invoked.
        /// </summary>
        public static readonly ICommandEx CreateFromTerminalGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.VIDiagramNodeCommands:CreateFromTerminalGroup",
            LabelTitle = LocalizedStrings.VIDiagramNodeCommands_CreateFromTerminalGroupName,
        };

        /// <summary> Command to create a group for the Replace submenu.
        /// This is never invoked.
        /// </summary>
        public static readonly ICommandEx ReplaceGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.VIDiagramNodeCommands:ReplaceGroup",
            LabelTitle = LocalizedStrings.VIDiagramNodeCommands_ReplaceGroupName,
        };

        /// <summary> Command to create a group for the Tunnel Mode submenu.
        /// This is never invoked.
        /// </summary>
        public static readonly ICommandEx TunnelModeGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.VIDiagramNodeCommands:TunnelModeGroup",
            LabelTitle = LocalizedStrings.VIDiagramNodeCommands_TunnelModeGroupName,
        };

        /// <summary> Command to create a group for the Loop Tunnel submenu.
        /// This is never invoked.
        /// </summary>
        public static readonly ICommandEx LoopTunnelGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopTunnelGroup",
            LabelTitle = LocalizedStrings.VIDiagramNodeCommands_LoopTunnelGroupName,
        };

        /// <summary> Command to create a group for the Case Tunnel submenu.
        /// This is never invoked.
        /// </summary>
        public static readonly ICommandEx CaseTunnelGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.VIDiagramNodeCommands:CaseTunnelGroup",
            LabelTitle = LocalizedStrings.VIDiagramNodeCommands_CaseTunnelGroupName,
        };

        /// <summary> Command to create a group for the Disable Tunnel submenu.
        /// This is never invoked.
        /// </summary>
        public static readonly ICommandEx DisableTunnelGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.VIDiagramNodeCommands:DisableTunnelGroup",
            LabelTitle = LocalizedStrings.VIDiagramNodeCommands_DisableTunnelGroupName,
        };

        /// <summary> Command to create a group for the Stacked Structure Tunnel submenu.
        /// This is never invoked.
        /// </summary>
        public static readonly ICommandEx StackedStructureTunnelGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.VIDiagramNodeCommands:StackedStructureTunnelGroup",
            LabelTitle = LocalizedStrings.VIDiagramNodeCommands_StackedStructureTunnelGroupName,
        };

        /// <summary> Command to create a group for the Sequence Tunnel submenu.
        /// This is never invoked.
        /// </summary>
        public static readonly ICommandEx SequenceTunnelGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.VIDiagramNodeCommands:SequenceTunnelGroup",
            LabelTitle = LocalizedStrings.VIDiagramNodeCommands_SequenceTunnelGroupName,
        };

        /// <summary>
        /// Command to create a group for the ShiftRegister submenu.
        /// This is never invoked.
        /// </summary>
        public static readonly ICommandEx ShiftRegisterGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.VIDiagramNodeCommands:ShiftRegisterGroup",
            LabelTitle = LocalizedStrings.VIDiagramNodeCommands_ShiftRegisterGroupName,
        };

        /// <summary> Command to create a group for the Create submenu.
        /// This is never invoked.
        /// </summary>
        public static readonly ICommandEx LoopCreateGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.VIDiagramNodeCommands:CreateGroup",
            LabelTitle = LocalizedStrings.VIDiagramNodeCommands_CreateGroupName,
        };

        /// <summary> Command to create a group for the Structure submenu.
        /// This is never invoked.
        /// </summary>
        public static readonly ICommandEx StructureGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.VIDiagramNodeCommands:StructureGroup",
            LabelTitle = LocalizedStrings.VIDiagramNodeCommands_StructureGroupName,
        };

        /// <summary> Command to create a group for the Loop Condition menus.
        /// This is never invoked.
        /// </summary>
        public static readonly ICommandEx LoopConditionGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopConditionGroup",
            LabelTitle = LocalizedStrings.VIDiagramNodeCommands_LoopConditionGroupName,
            LargeImageSource = LoadVIResource("Designer/Resources/BlockDiagram/Continue_if_True_32x32.png"),
            SmallImageSource = LoadVIResource("Designer/Resources/BlockDiagram/Continue_if_True_16x16.png"),
        };

        /// <summary> Command to create a group for the Case Structure menus.
        /// This is never invoked.
        /// </summary>
        public static readonly ICommandEx CaseStructureGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.VIDiagramNodeCommands:CaseStructureGroup",
            LabelTitle = LocalizedStrings.VIDiagramNodeCommands_CaseStructureGroupName,
        };

        /// <summary> Command to create a group for the Disable Structure menus.
        /// This is never invoked.
        /// </summary>
        public static readonly ICommandEx DisableStructureGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.VIDiagramNodeCommands:DisableStructureGroup",
            LabelTitle = LocalizedStrings.VIDiagramNodeCommands_DisableStructureGroupName,
        };

        /// <summary>
        /// The group command initializers above call this during static initialization of the
        /// class, so a path that fails to load surfaces as a type initializer failure.
        /// </summary>
        public static PlatformImage LoadVIResource(string path)
        {
            // The path is resolved against the resources of the assembly that contains
            // VIDiagramNodeCommands, so the images must ship in that assembly.
            return ResourceHelpers.LoadBitmapImage(typeof(VIDiagramNodeCommands), path);
        }
    }

    /// <summary>
    /// Sets up transparentBackground support for a TextBlock
    /// </summary>
    public static class BackgroundSetter
    {
        /// <summary>
        /// Gets the value of TransparentBackground
        /// </summary>
        public static bool GetTransparentBackground(DependencyObject depObj)
        {
            // The registered default is false, so the unboxing cast always succeeds, even on
            // objects where the property was never set.
            return (bool)depObj.GetValue(TransparentBackgroundProperty);
        }

        /// <summary>
        /// Sets or un-sets the value of TransparentBackground
        /// </summary>
        public static void SetTransparentBackground(UIElement element, Boolean value)
        {
            // The setter accepts only a UIElement, while the getter accepts any DependencyObject.
            element.SetValue(TransparentBackgroundProperty, value);
        }

        /// <summary>
        /// Register TransparentBackground as an attached property
        /// </summary>
        public static readonly DependencyProperty TransparentBackgroundProperty =
            DependencyProperty.RegisterAttached("TransparentBackground",
                                              typeof(bool),
                                              typeof(BackgroundSetter),
                                              new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, TransparentBackgroundPropertyChanged));

        /// <summary>
        /// Should change the background so that it isn't white
        /// </summary>
        private static void TransparentBackgroundPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a TextBlock is affected. On any other element the attached property is stored
            // but changes nothing visible.
            if (d is TextBlock textBlock)
            {
                // The background is set to Transparent on every change of the property, whatever
                // the new value is.
                textBlock.Background = Brushes.Transparent;
            }
        }
    }

    /// <summary>
    /// The design surface for diagrams in a VI
    /// </summary>
    public class DataflowDiagramCanvas : RootDiagramCanvas
    {
        /// <summary>
        /// Overriding this event handler inhibits the tab behavior.
        /// Instead, use the Document Command Hooks to switch GraphChildren
        /// </summary>
        /// <param name="e">The event args</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base handler runs first, so anything it does for the key still happens before
            // Tab is marked handled.
            base.OnKeyDown(e);

            // Tab
            if (e.Key == Key.Tab && (!KeyboardHelpers.AreAnyModifierKeysDown() || KeyboardHelpers.IsJustShiftKeyDown()))
            {
                // Only a bare Tab or Shift+Tab is marked handled, so the canvas's tab navigation
                // is suppressed for those keys. Tab with Ctrl, Alt or other modifiers stays
                // unhandled and can still reach other handlers.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Diagram Canvas Constructor
        /// </summary>
        public DataflowDiagramCanvas()
            : base()
        {
            DesignerSurfaceProperties.SetCanShowGridlines(this, true);
            DesignerSurfaceProperties.SetCanSnapToGrid(this, true);
            DesignerSurfaceProperties.SetCanSnapToObjects(this, false);

            // Snap and gridline settings are read from the preferences once, at construction. A
            // preference changed later through the static properties only affects canvases built
            // after that, except for gridlines, which the binding below keeps in step.
            DesignerSurfaceProperties.SetSnapToGrid(this, DiagramSnapToGrid);
            DesignerSurfaceProperties.SetShowGridlines(this, DiagramShowGridlines);

            // Snapping to objects is turned off here as well as being marked unavailable above, so
            // the two settings agree.
            DesignerSurfaceProperties.SetSnapToObjects(this, false);

            // A snap step of 5 and gridline spacing of 20 put every gridline on the snap grid,
            // four snap steps apart (20 / 5 = 4). If either value changes, keep the spacing a
            // whole multiple of the snap size so that snapped objects still line up with the
            // lines.
            DesignerSurfaceProperties.SetSnapToGridSize(this, new SMSize(5f, 5f));
            DesignerSurfaceProperties.SetGridlineSpacing(this, new SMSize(20f, 20f));
            DesignerSurfaceProperties.SetShowArrangementLines(this, false);

            // Bind the ShowGrid property with the User's preferences
            PreferencesHelper.BindToPreference<bool>(this, _showGridProperty, typeof(DataflowDiagramCanvas), "DiagramShowGridlines", false);
            // PlatformInit runs after the preference binding, so it sets the style key, drop
            // support and test fonts on a canvas whose grid properties are already set up.
            PlatformInit();
        }

        private void PlatformInit()
        {
            // This makes the default style and template be looked up by this class instead of by
            // RootDiagramCanvas.
            DefaultStyleKey = typeof(DataflowDiagramCanvas);
            AllowDrop = true;

            // Test runs fix the font so that text measurements do not vary by machine.
            if (GlobalTestingState.IsInTestCode)
            {
                // Set the font elements to a reliable default since their values vary by platform.
                // Using the control's default font, and the one used by the diagram strings.
                SetValue(TextElement.FontFamilyProperty, StockDiagramGeometries.Font.AsWpfFontFamily);
                SetValue(TextElement.FontSizeProperty, (double)StockDiagramGeometries.Font.Size);
            }
        }

        /// <summary>
        /// Gets or sets the value of Snap To Grid from the preference file
        /// </summary>
        public static bool DiagramSnapToGrid
        {
            get
            {
                // Snap to grid defaults to on when no preference has been stored. The preference
                // is read on every get, not cached.
                return PreferencesHelper.GetPreference<bool>(typeof(DataflowDiagramCanvas), "DiagramSnapToGrid", true);
            }
            set
            {
                // This writes straight to the preference store, so the value is shared by every
                // diagram canvas and not just this instance.
                PreferencesHelper.SetPreference(typeof(DataflowDiagramCanvas), "DiagramSnapToGrid", value);
            }
        }

        /// <summary>
        /// Gets or sets the value of Show Grid
        /// </summary>
        public static bool DiagramShowGridlines
        {
            get
            {
                // Gridlines default to off when no preference has been stored. This default must
                // match the one passed to BindToPreference in the constructor, or the property and
                // the binding disagree on first use.
                return PreferencesHelper.GetPreference<bool>(typeof(DataflowDiagramCanvas), "DiagramShowGridlines", false);
            }
            set
            {
                // This writes the same "DiagramShowGridlines" key the constructor binds to, so the
                // bound ShowGrid property on open canvases follows the change.
                PreferencesHelper.SetPreference(typeof(DataflowDiagramCanvas), "DiagramShowGridlines", value);
            }
        }

        private static void OnShowGridChanged(PlatformVisual source, DependencyPropertyChangedEventArgs args)
        {
            // If the new value is the same as the old value, we don't want to proceed.
            if (args.NewValue != args.OldValue)
            {
                // This pushes the preference-bound ShowGrid value onto the designer surface, so
                // toggling the preference shows or hides the gridlines on canvases that are
                // already open.
                DesignerSurfaceProperties.SetShowGridlines(source, (bool)args.NewValue);
            }
        }

        /// <summary>
        /// Show Grid's PlatformDependencyProperty
        /// </summary>
        private static readonly PlatformDependencyProperty _showGridProperty =
                                        PlatformDependencyProperty.Register<bool>(
                                           "ShowGrid",
                                           typeof(DataflowDiagramCanvas),
                                           false,
                                           new PlatformPropertyChangedCallback(OnShowGridChanged));
    }
}
