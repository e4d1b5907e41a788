/*
 * Registers a debugging tool window with the shell through MEF export metadata and builds its
 * content. The exported window type creates a view model for an edit site, and the control
 * receives it through Initialize. When the control's template is applied, it looks up named
 * template parts and binds each one: probes and breakpoints, call stack context, watch expressions
 * and a toolbar. The toolbar builder and content classes carry the window id, so a command lookup
 * can open the window and hand off to the control's view model. Initialize must run before the
 * template is applied, because OnApplyTemplate reads ViewModel without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PlatformFramework;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
   /// <summary>
   /// MOC specific Debugging window content control.
   /// </summary>
   [Export(typeof(IToolWindowType))]
   [ExportMetadata("UniqueID", "{EF8E9C49-58C8-42F3-B808-8B7AE53B5293}")]
   [ExportMetadata("SmallImagePath", @"Resources/DebuggingWindow.xml")]
   [ExportMetadata("Weight", 0.45)]
   [ExportMetadata("ForceOpenPinned", false)]
   [ExportMetadata("DefaultLocation", ToolWindowLocation.Left)]
   [ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.Manual)]
   [ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.WhenPropertiesChanged)]
   [PartMetadata("ExportIdentifier", DebuggingWindowControlType.ExportIdentifierKey)]
   public class DebuggingWindowControlType : ToolWindowType
   {
      /// <summary>
      /// Supplied as the ExportIdentifier part metadata on this exported type.
      /// </summary>
      public const string ExportIdentifierKey = "{B08E7B75-D13F-44A7-A0A8-D8CE03744440}";
      
      public override IToolWindowViewModel CreateToolWindow(ToolWindowEditSite editSite)
      {
         // Each call builds a fresh view model from the composition Host and the given edit site,
         // with no caching between windows.
         return new DebuggingWindowViewModel(Host, editSite);
      }
   }  
   
   /// <summary>
   /// Represents a control that offers common debugging functionalities.
   /// </summary>
   public class DebuggingWindowControl : Control, IUseComposition
   {
      #region Private Properties

      internal ProbesAndBreakpointsControl ProbesAndBreakpointsControl { get; private set; }
      internal WatchExpressionsControl WatchExpressionsControl { get; private set; }
      internal ShellToolBar ToolBar { get; private set; }
      internal StackPanel Panel { get; private set; }
      public DebuggingWindowViewModel ViewModel { get; private set; }
    
      #endregion

      #region Constructors
   
      /// <summary>
      /// Initializes a new instance of DebuggingWindow.
      /// </summary>
      public DebuggingWindowControl()
      {
         // Makes WPF look up the style keyed by this type; that style's template must contain the
         // PART_ elements that OnApplyTemplate searches for.
         DefaultStyleKey = typeof(DebuggingWindowControl);
      }
   
      #endregion
   
      #region Methods

      /// <summary>
      /// The null-conditional calls make this a no-op when the probes part was never found or no
      /// view model was bound to it.
      /// </summary>
      public void Cleanup()
      {
         ProbesAndBreakpointsControl?.Cleanup();
         ProbesAndBreakpointsControl?.ViewModel?.Cleanup();
      }
      
      /// <summary>
      /// Setting DataContext makes the view model the binding source for the template, and
      /// ViewModel is required by OnApplyTemplate afterwards.
      /// </summary>
      public void Initialize(DebuggingWindowViewModel viewModel)
      {  
         Verifier.VerifyArgumentIsNotNull(viewModel, nameof(viewModel));
         ViewModel = viewModel;
         DataContext = ViewModel;
      }
      
      public override void OnApplyTemplate()
      {   
         base.OnApplyTemplate();
   
         // A part missing from the template yields null through the as cast, and each section
         // below is skipped in that case.
         ToolBar = GetTemplateChild("PART_ToolBar") as ShellToolBar;
         Panel = GetTemplateChild("PART_Panel") as StackPanel;
         if (Panel != null)
         {
            // Command content is filled only when the panel part exists to show it.
            ViewModel.PopulateCommandContent();
         }
   
         ProbesAndBreakpointsControl = GetTemplateChild("PART_ProbesAndBreakpoints") as ProbesAndBreakpointsControl;
         if (ProbesAndBreakpointsControl != null)
         {
            // Forcing the child's template first makes its own parts exist before the view model
            // binds to it.
            ProbesAndBreakpointsControl.ApplyTemplate();
            // A new probes view model is created each time the template is applied; Cleanup
            // releases the one currently bound.
            new ProbesAndBreakpointsViewModel(ViewModel.Host).BindToView(ProbesAndBreakpointsControl);
            ProbesAndBreakpointsControl.Initialize(ViewModel.EditSite.RootEditSite);
         }

         var debuggingContextControl = GetTemplateChild("PART_DebuggingContext") as DebuggingContextControl;
         if( debuggingContextControl != null )
         {
            debuggingContextControl.ApplyTemplate();
            ViewModel.CallStackViewModel = new DebuggingContextViewModel(ViewModel.EditSite.RootEditSite);
            ViewModel.CallStackViewModel.BindToView(debuggingContextControl);
         }

         WatchExpressionsControl = GetTemplateChild("PART_WatchExpressions") as WatchExpressionsControl;
         if (WatchExpressionsControl != null)
         {
            WatchExpressionsControl.ApplyTemplate();
            // The watch expressions view model is a shared export from the composition host, so
            // several windows can get the same instance; the Initialized check stops it from being
            // initialized a second time.
            ViewModel.WatchExpressionsViewModel = ViewModel.Host.GetSharedExportedValueOrDefault<IWatchExpressionsViewModel>();
            if (ViewModel.WatchExpressionsViewModel != null)
            {
               if (!ViewModel.WatchExpressionsViewModel.Initialized)
               {
                  ViewModel.WatchExpressionsViewModel.Initialize(ViewModel.Host, ViewModel.EditSite.RootEditSite);
               }
               ViewModel.WatchExpressionsViewModel.BindToView(WatchExpressionsControl);
            }
            else
            {
               // Hidden rather than Collapsed, so the part keeps its layout space when no watch
               // expressions export is available.
               WatchExpressionsControl.Visibility = Visibility.Hidden;
            }
         }

         ScrollViewer scrollViewer = GetTemplateChild("PART_ScrollViewer") as ScrollViewer;
         if (scrollViewer != null)
         {
            scrollViewer.ScrollChanged += OnScrollChanged;
         }

         if (ToolBar != null)
         {
            // The toolbar view model must be attached before PopulateToolBar, because that method
            // casts ToolBar.ViewModel to this exact generic type.
            new ShellToolBarViewModel<DebuggingWindowToolBarContent>().Initialize(null, ToolBar);
            PopulateToolBar();
         }
         OverlayHelp.SetProviderVisualId(this, OverlayHelpProviderVisualId.NavigationPane);
         // Currently there is no description for the debugging window.
         OverlayHelp.SetTitle(this, LocalizedStrings.OverlayHelp_DefaultNavigationPaneTitle);
         OverlayHelp.SetId(this, "NI.OverlayHelp:NavigationPane");

         //showing the debugging tool bar only when features toggle is on
         if (!NationalInstruments.Restricted.FeatureToggles.MocCommonFeatureToggles.IsAdvancedDebuggingFeaturesForVireoEnabled)
         {
            // With the toggle off, ToolBar and the debugging context part are used without null
            // checks, so the template must supply both in that case.
            ToolBar.Visibility = Visibility.Collapsed;
            debuggingContextControl.Visibility = Visibility.Collapsed;
         }
      }      
    
      /// <summary>
      /// On scrolling in the TreeView the flyout is opened again, which overlays the TreeView.
      /// So we close that flyout on scrolling.
      /// </summary>
      private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
      {
         // ScrollChanged also fires for extent or viewport changes with zero offset change; only
         // real horizontal or vertical movement closes the flyout.
         if (e.HorizontalChange != 0 || e.VerticalChange != 0)
         {
            ProbeValueColumnControl.CloseDebuggingFlyout();
         }
      }

      internal void PopulateToolBar()
      {
         // Pushes the commands from the view model's ToolBarContext into the toolbar view model
         // set up in OnApplyTemplate; it does nothing before a toolbar part is found.
         if (ToolBar != null)
         {
            ((ShellToolBarViewModel<DebuggingWindowToolBarContent>)ToolBar.ViewModel).UpdateCommands(ViewModel.ToolBarContext);
         }
      }

      #endregion

      #region IUseComposition Members

      /// <summary>
      /// Composition host set through IUseComposition.
      /// </summary>
      public ICompositionHost Host { get; set; }

      #endregion
   }

   public class DebuggingWindowToolBarContentBuilder : ShellToolBarContentBuilder
   {
      /// <summary>
      /// Id of the tool window that the built content belongs to.
      /// </summary>
      private Guid WindowId { get; set; }
      protected override ShellToolBarContent CreateShellToolBarContent(IEnumerable<VisualLayoutCommandContent> leftAndRightGroups)
      {
         // Every content object built here gets the same window id, so its command lookups target
         // that window.
         return new DebuggingWindowToolBarContent(leftAndRightGroups, WindowId);
      }

      /// <summary>
      /// Creates the DebuggingWindowToolBarContentBuilder.
      /// </summary>
      public DebuggingWindowToolBarContentBuilder(Guid toolWindowId)
      {
         WindowId = toolWindowId;
      }
   }

   /// <summary>
   /// Toolbar content that resolves commands through the debugging window instead of through its
   /// own groups.
   /// </summary>
   public class DebuggingWindowToolBarContent : ShellToolBarContent
   {
      private Guid WindowId { get; set; }
      public DebuggingWindowToolBarContent(IEnumerable<VisualLayoutCommandContent> groups,Guid toolWindowId)
         : base(groups)
      {
         WindowId = toolWindowId;
      }

      /// <summary>
      /// This method overrides base FindCommandSource, which is needed to show the ToolBar command in the Commands
      /// in place of the default DebuggingWindows command for getting the SimulationDebugToolBar in the Tools menu.
      /// </summary>
      public override ICommandSourceEx FindCommandSource(ICommandEx command, DocumentEditSite editSite, bool show)
      {
         // Shows the window, or only locates it, depending on show; the result is cast to the
         // control and the lookup goes to its view model. This needs the window to exist and to be
         // bound already.
         var window = editSite.ShowToolWindow(WindowId, show);
         var ctrl = window.AsType<DebuggingWindowControl>();
         return ctrl.ViewModel.FindCommandSource(command, editSite, show);
      }
   }
  

   /// <summary>
   /// Helpers to add ToolBar Content for Debugging Window
   /// </summary>
   public static class DebuggingWindowToolBarContentBuilderHelpers
   {
      /// <summary>
      /// Causes the debugging window toolbar content to be added to the ToolBar.
      /// </summary>
      public static IDisposable AddDebuggingWindowToolBarContent(this ICommandPresentationContext context)
      {
         // Only a CommandContentBuilder context can take the root builder; any other context gets
         // null, and callers disposing the result must allow for that.
         var builder = context as CommandContentBuilder;
         if (builder != null)
         {
            // The returned IDisposable comes from AddRootContentBuilder for a builder keyed to the
            // debugging window id.
            return builder.AddRootContentBuilder(new DebuggingWindowToolBarContentBuilder(DebuggingCommands.DebuggingWindowId));
         }
         return null;
      }
   }
}
