using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Globalization;

namespace NationalInstruments.Core.TestUtilities
{
    /// <summary>
    /// Attribute used by the automated tests to denote which performance tests should
    /// be displayed in the exported performance data.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class AutomatedGridTestAttribute : Attribute
    {
        /// <summary>
        /// Gets the Operation used on this test.
        /// </summary>
        public Operation Operation { get; private set; }
        /// <summary>
        /// Gets the Complexity for this Operation.
        /// </summary>
        public Complexity Complexity { get; private set; }
        /// <summary>
        /// Gets the Platforms this test ran on - can be OR'd vals.
        /// </summary>
        public Platform Platform { get; private set; }
        /// <summary>
        /// Gets the Targets this test ran on - can be OR'd vals.
        /// </summary>
        public Target Target { get; private set; }
        /// <summary>
        /// Gets the Version for this attribute set, this is deprecated by Baseliner.
        /// </summary>
        public int Version { get; private set; }

        /// <summary>
        /// Construct an attribute for a test that measures an Operation.
        /// </summary>
        /// <param name="operation">The Operation this test measures</param>
        /// <param name="platform">Platforms - can be OR'd values</param>
        /// <param name="target">Target - can be OR'd values</param>
        /// <param name="version">The attribute version</param>
        public AutomatedGridTestAttribute(Operation operation, Platform platform, Target target, int version)
            : this(operation, Complexity.None, platform, target, version)
        {
        }

        /// <summary>
        /// Construct an attribute for a test that measures an Operation.
        /// </summary>
        /// <param name="operation">The Operation this test measures</param>
        /// <param name="complexity">The Complexity of this Operation</param>
        /// <param name="platform">The Platform - can be OR'd values</param>
        /// <param name="target">The Target - can be OR'd values</param>
        /// <param name="version">The attribute version</param>
        public AutomatedGridTestAttribute(Operation operation, Complexity complexity, Platform platform, Target target, int version)
        {
            // Enum.IsDefined rejects undefined values, so a cast integer that matches no member
            // fails at construction.
            if (!Enum.IsDefined(typeof(Operation), operation))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Operation {0} not defined", operation));
            }

            if (!Enum.IsDefined(typeof(Complexity), complexity))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Complexity {0} not defined", complexity));
            }

            // For a given operation, you should be able to specify multiple platforms that they
            // do or don't run on (i.e. we don't currently run a desktop and tablet App at the same time)
            if (platform == Platform.None)
            {
                throw new ArgumentException("Platform cannot be non-Platform values.");
            }

            if (target == Target.None)
            {
                throw new ArgumentException("Target cannot be non-Target values.");
            }

            // Version must be at least 1.
            if (version < 1)
            {
                throw new ArgumentOutOfRangeException("version");
            }

            // Check all the OR'd values for validity
            for (int i = 0; i < 32; i++)
            {
                var iVal = (int)platform & (1 << i);
                if (iVal != 0 && !Enum.IsDefined(typeof(Platform), iVal))
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Platform is not defined for value \"{0}\"", iVal));
                }
            }

            // Check all the OR'd values for validity
            for (int i = 0; i < 32; i++)
            {
                var iVal = (int)target & (1 << i);
                if (iVal != 0 && !Enum.IsDefined(typeof(Target), iVal))
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Target is not defined for value \"{0}\"", iVal));
                }
            }

            Operation = operation;
            Complexity = complexity;
            Platform = platform;
            Target = target;
            Version = version;
        }

        /// <summary>
        /// Returns a List of the string tags that should be associated with this AutomatedGridTest. These
        /// strings match up against the items on the grid (it's on /share)
        /// </summary>
        public List<string> GetPerformanceTags()
        {
            var ret = new List<string>();            

            ret.Add(OperationToGridTagString());
            // The complexity tag is left out when it is None, so a test without complexity gets
            // only operation, platform and target tags.
            if (Complexity != Complexity.None)
            {
                ret.Add(ComplexityToGridTagString());
            }
            // Platform tags come before target tags; order follows the flag checks below.
            ret.AddRange(PlatformToGridTagStrings());
            ret.AddRange(TargetToGridTagStrings());

            return ret;
        }

        #region Converters

        /// <summary>
        /// Converts this attribute instance into a string that corresponds to a point on the Grid.
        /// </summary>
        private string OperationToGridTagString()
        {
            switch (Operation)
            {
                case Operation.LoadVI:
                    return "op.load_vi";
                case Operation.FrontPanelBlockDiagramSwitch:
                    return "op.switch_fpbd";
                case Operation.DropNodeKeepPace:
                    return "op.drop_node_keep_pace";
                case Operation.ClickClickPlaceNodeKeepPace:
                    return "op.click_click_place_node_keep_pace";
                case Operation.WireNode:
                    return "op.wire_node";
                case Operation.WireNodeFPS:
                    return "op.wire_node_fps";
                case Operation.DragMoveElements:
                // Two operations share one tag, so their results report to the same grid point.
                case Operation.MakeSpace:
                    return "op.drag_move_elements";
                case Operation.SwitchRibbonTab:
                    return "op.switch_ribbon_tab";
                case Operation.ChangeNodeValue:
                    return "op.change_node_value";
                case Operation.RunToExecute:
                    return "op.run_to_execute";
                case Operation.OpenPropertiesPane:
                    return "op.open_prop_pane";
                case Operation.CreateNewVi:
                    return "op.create_new_vi";
                case Operation.SelectDeselectAll:
                    return "op.select_deselect_all";
                case Operation.BaseFileIOBenchmark:
                    return "op.base_fileio_benchmark";
                case Operation.SaveVI:
                    return "op.save_vi";
                case Operation.MoveWiredNodes:
                    return "op.move_wired_nodes";
                case Operation.DragMoveElementsKeyboard:
                    return "op.drag_move_elements_keyboard";
                case Operation.NoOutput:
                    return "op.no_output";
                case Operation.LoadProject:
                    return "op.load_project";
                case Operation.DialogLoad:
                    return "op.dialog_load";
                case Operation.SwitchToIconEditor:
                    return "op.switch_to_icon_editor";
                case Operation.AddFilesToProject:
                    return "op.add_files_to_project";
                case Operation.CopyPaste:
                    return "op.copy_paste";
                case Operation.ShowAdornment:
                    return "op.show_adornment";
                case Operation.ProjectExplorerItemDragAndDrop:
                    return "op.project_explorer_item_drag_and_drop";
                // A new Operation member needs a case here, or building tags throws at report time
                // even though the constructor accepted it.
                default:
                    throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture, "Operation {0} doesn't have a string defined.", Operation));
            }
        }

        /// <summary>
        /// Converts this attribute instance into a string that corresponds to a point on the Grid.
        /// </summary>
        private string ComplexityToGridTagString()
        {
            switch (Complexity)
            {
                case Complexity.Simple:
                    return "complexity.simple";
                case Complexity.Typical:
                    return "complexity.typical";
                case Complexity.LargeProject:
                    return "complexity.large_project";
                case Complexity.Deep:
                    return "complexity.deep";
                case Complexity.Flat:
                    return "complexity.flat";
                case Complexity.Arrayed:
                    return "complexity.arrayed";
                default:
                    throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture, "Complexity {0} doesn't have a string defined.", Complexity));
            }
        }

        /// <summary>
        /// Converts this attribute instance into a string that corresponds to a point on the Grid.
        /// </summary>
        private List<string> TargetToGridTagStrings()
        {
            var target = Target;
            var ret = new List<string>();

            if ((target & Target.Desktop) == Target.Desktop)
            {
                ret.Add("target.desktop");
                // Each handled flag is cleared so any bit left afterwards is one this method
                // cannot map and causes the throw below.
                target &= ~Target.Desktop;
            }

            if ((target & Target.Tablet) == Target.Tablet)
            {
                ret.Add("target.tablet");
                target &= ~Target.Tablet;
            }

            if (target != Target.None)
            {
                throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture, "Unhandled target {0} doesn't have a string defined.", target));
            }

            return ret;
        }

        /// <summary>
        /// Converts this attribute instance into a string that corresponds to a point on the Grid.
        /// </summary>
        private List<string> PlatformToGridTagStrings()
        {
            var platform = Platform;
            var ret = new List<string>();

            // Each recognised flag adds one tag; for example WPF with Silverlight gives
            // platform.wpf then platform.silverlight.
            if ((platform & Platform.WPF) == Platform.WPF)
            {
                ret.Add("platform.wpf");
                platform &= ~Platform.WPF;
            }

            if ((platform & Platform.Silverlight) == Platform.Silverlight)
            {
                ret.Add("platform.silverlight");
                platform &= ~Platform.Silverlight;
            }

            if ((platform & Platform.SilverlightOutOfBrowser) == Platform.SilverlightOutOfBrowser)
            {
                ret.Add("platform.silverlight_oob");
                platform &= ~Platform.SilverlightOutOfBrowser;
            }

            if (platform != Platform.None)
            {
                throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture, "Unhandled platform {0} doesn't have a string defined.", platform));
            }

            return ret;
        } 
        #endregion
    }
}
