using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Controls;

namespace NationalInstruments.Core
{
    //**********************************************************************************************

    /// <summary>
    /// A menu management model.
    /// </summary>
    /// <remarks>
    /// Supports use of visual factories to assign menu hierarchies to menu commands.
    /// </remarks>
    public abstract class MenuManager : HierarchicalCommandManager
    {
        //******************************************************************************************

        private int m_inUpdate;

        private readonly Dictionary<ICommandEx, ICommandVisualFactory> m_visualFactoriesForCommand;

        protected Dictionary<ICommandEx, ICommandVisualFactory> VisualFactoriesForCommand
        {
            get { return m_visualFactoriesForCommand; }
        }

        // Main constructor.

        protected MenuManager(ICommandSourceParent item)
            : base(item)
        {
            m_visualFactoriesForCommand = new Dictionary<ICommandEx, ICommandVisualFactory>();
        }

        public void AddMenuCommands(PlatformVisual visual)
        {
        }

        /// <summary>
        /// Calls nest, and only disposing the outermost token runs FinishUpdate. For example, two
        /// BeginUpdate calls raise the count to 2, and only the second dispose brings it to 0.
        /// </summary>
        public virtual IDisposable BeginUpdate()
        {
            m_inUpdate++;
            return new DisposeAction(() =>
            {
                // Decrements before comparing, so disposing the same token twice drops the count
                // again and can make it negative.
                if (--m_inUpdate == 0)
                {
                    FinishUpdate();
                }
            });
        }

        protected virtual void FinishUpdate()
        {
        }

        /// <summary>
        /// True while any BeginUpdate token is undisposed or while separator tidying is running.
        /// </summary>
        protected bool InUpdate
        {
            get { return m_inUpdate != 0; }
        }

        /// <summary>
        /// Adds a collection of menu commands to the hierarchy.
        /// </summary>
        /// <remarks>
        /// This will be called indirectly when a hierarchical menu command type is added to the ICommandComponent.
        /// </remarks>
        /// <param name="commands"></param>
        public void AddMenuCommands(IEnumerable<ICommandEx> commands)
        {
            foreach (var command in commands)
            {
                AddToHierarchy(command);
            }
        }

        /// <summary>
        /// Removes the menu commands of a specified visual from the manager and removes it from 
        /// the associated dynamic menu commands list.
        /// </summary>
        /// <param name="item">The Platform visual from which to extract commands.</param>
        public void RemoveMenuCommands(PlatformVisual item)
        {
            var menuItem = item.AsPlatformSpecificView as ICommandSourceEx;
            if (menuItem != null && menuItem.Command is ICommandEx)
            {
                var dynamicCommand = (ICommandEx)menuItem.Command;
                RemoveFromHierarchy(dynamicCommand);
            }
        }

        /// <summary>
        /// Removes a collection of menu commands from the hierarchy.
        /// </summary>
        /// <remarks>
        /// This will be called indirectly when a hierarchical menu command type is removed from the ICommandComponent.
        /// </remarks>
        /// <param name="commands"></param>
        public void RemoveMenuCommands(IEnumerable<ICommandEx> commands)
        {
            foreach (var command in commands)
            {
                RemoveFromHierarchy(command);
            }
        }

        /// <summary>
        /// The hierarchy path of a command is its MenuParent.
        /// </summary>
        protected override ICommandEx GetPath(ICommandEx command)
        {
            return command.MenuParent;
        }

        /// <summary>
        /// Hides leading and repeated separators, hides submenus with no visible entries, and then
        /// hides trailing separators. Does nothing during a batched update. A null parent processes
        /// every submenu; otherwise only submenus whose Label equals the parent's Label are
        /// processed.
        /// </summary>
        public void RemoveConsecutiveSeparators(ApplicationMenuItem parent = null)
        {
            if (InUpdate)
            {
                return;
            }
            try
            {
                // Raises the update count so calls made while tidying return at once instead of
                // re-entering. The finally block lowers it again.
                this.m_inUpdate++;
                // Iterate over each group and remove any consecutive separators. Repeat until no removals occured.
                bool removedSeparators;
                // Hiding an empty submenu can leave its own parent menu with no visible entries,
                // so the pass repeats until a pass hides no submenu.
                do
                {
                    removedSeparators = false;
                    // Iterate over each submenu.
                    foreach (var submenu in AddedCommands.GroupBy(x => x.Value.Parent))
                    {
                        var submenuItem = submenu.Key;
                        // Despite its name, this flag is true only when the last item seen was a
                        // visible menu item. A separator stays visible only right after such an
                        // item, which hides a separator that comes first or follows another
                        // separator.
                        bool previousWasSeparator = false;
                        bool foundVisibleItem = false;
                        //If this submenu is accessible
                        if (parent == null || submenuItem.Label.Equals(parent.Label))
                        {
                            //Hide any consecutive separators, and any separators that are first.
                            foreach (var item in submenuItem.Items)
                            {
                                var menuItem = item as MenuItem;
                                if (IsSeparator(item))
                                {
                                    if (!previousWasSeparator)
                                    {
                                        ((System.Windows.FrameworkElement)item).Visibility = System.Windows.Visibility.Collapsed;
                                    }
                                    else
                                    {
                                        ((System.Windows.FrameworkElement)item).Visibility = System.Windows.Visibility.Visible;
                                    }
                                    // Resetting after each separator means that of two adjacent
                                    // separators, only the first can stay visible.
                                    previousWasSeparator = false;
                                }
                                else if (menuItem != null && menuItem.Visibility == System.Windows.Visibility.Visible)
                                {
                                    previousWasSeparator = true;
                                    foundVisibleItem = true;
                                }
                            }
                            //If no accessible items are found for this submenu.
                            if (!foundVisibleItem)
                            {
                                // Only a submenu whose parameter is currently Visible is hidden
                                // and counted as a change. This keeps the outer loop from
                                // repeating forever.
                                var commandParameter = submenuItem.CommandParameter as ICommandParameter;
                                //Hide the submenu parent
                                if (commandParameter != null && commandParameter.Visible)
                                {
                                    removedSeparators = true;
                                    ManagedCommandSource mcs;
                                    if (AddedCommands.TryGetValue(submenuItem.Command as ICommandEx, out mcs))
                                    {
                                        // Marks the entry as hidden by this pass rather than by
                                        // its owner. AddRef uses the mark to show it again.
                                        mcs.AutoHidden = commandParameter.Visible;
                                    }
                                    commandParameter.Visible = false;
                                }
                            }
                            //Hide any separators that are last
                            foreach (var item in submenuItem.Items.Reverse())
                            {
                                if (IsSeparator(item))
                                {
                                    (item as System.Windows.FrameworkElement).Visibility = System.Windows.Visibility.Collapsed;
                                }
                                else if ((item as System.Windows.FrameworkElement).Visibility == System.Windows.Visibility.Visible)
                                {
                                    break;
                                }
                            }
                        }
                    }
                } while (removedSeparators);
            }
            finally
            {
                this.m_inUpdate--;
            }
        }

        /// <summary>
        /// Returns true when every added command's visual is a separator. It also returns true when
        /// no commands are added.
        /// </summary>
        protected bool CheckIfAllSeparators()
        {
            bool removedSeparators = true;
            // Go through to make sure that there is at least one menu item besides the separators in the group
            foreach (ManagedCommandSource managedCommandSource in AddedCommands.Values)
            {
                if (!IsSeparator(managedCommandSource.Visual))
                {
                    removedSeparators = false;
                    break;
                }
            }
            return removedSeparators;
        }
    }
}
