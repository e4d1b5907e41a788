// Written new: declared nowhere in the tree; PathSelectorDragDropBehavior derives from it here, and the drop behaviors
// of 212, 341 and 381 derive from it and attach it with SetSupportFileExplorerBehavior.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using DataFormats = NationalInstruments.Core.DataFormats;
using DragDrop = NationalInstruments.Core.DragDrop;
using DragEventArgs = NationalInstruments.Core.DragEventArgs;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Lets files dragged from the file explorer be dropped on an element: attached to the element with
    /// <see cref="SetSupportFileExplorerBehavior"/>, it answers the element's drag events with <see cref="CanDrop"/>
    /// and its drop with <see cref="DoDropAsync"/>, which by default hands the dropped paths to
    /// <see cref="AddPathsToTargetAsync"/>.
    /// </summary>
    public abstract class DragDropFromFileExplorerBehavior
    {
        /// <summary>Identifies the SupportFileExplorerBehavior attached property.</summary>
        public static readonly DependencyProperty SupportFileExplorerBehaviorProperty = DependencyProperty.RegisterAttached(
            "SupportFileExplorerBehavior",
            typeof(DragDropFromFileExplorerBehavior),
            typeof(DragDropFromFileExplorerBehavior),
            new PropertyMetadata(null, SupportFileExplorerBehaviorChanged));

        /// <summary>Gets the element the behavior is attached to, while it lives.</summary>
        protected WeakReference<DependencyObject> Target { get; private set; } = new WeakReference<DependencyObject>(null);

        /// <summary>Gets the behavior attached to an element.</summary>
        public static DragDropFromFileExplorerBehavior GetSupportFileExplorerBehavior(DependencyObject element)
        {
            return (DragDropFromFileExplorerBehavior)element.GetValue(SupportFileExplorerBehaviorProperty);
        }

        /// <summary>Attaches a behavior to an element (null detaches the one attached).</summary>
        public static void SetSupportFileExplorerBehavior(DependencyObject element, DragDropFromFileExplorerBehavior behavior)
        {
            element.SetValue(SupportFileExplorerBehaviorProperty, behavior);
        }

        /// <summary>Gets the paths of the files a drag holds (none when it holds no files).</summary>
        protected static IList<string> GetFilePaths(IDataObject data)
        {
            return (data?.GetData(DataFormats.FileDrop) as IEnumerable<string>)?.ToList() ?? new List<string>();
        }

        /// <summary>Gets whether the drag can be dropped: by default, whether it holds files.</summary>
        protected virtual bool CanDrop(object sender, DragEventArgs args)
        {
            return GetFilePaths(args.Data).Count > 0;
        }

        /// <summary>
        /// Gets whether a drag that can't be dropped shows no effect (the default no-drop cursor); when false the
        /// effects that <see cref="CanDrop"/> set are shown.
        /// </summary>
        protected virtual bool ShouldApplyDefaultDragDropAdorner()
        {
            return true;
        }

        /// <summary>Drops the drag: by default hands its file paths to <see cref="AddPathsToTargetAsync"/>.</summary>
        /// <returns>Whether the drop succeeded.</returns>
        protected virtual Task<bool> DoDropAsync(object sender, DragEventArgs args)
        {
            IList<string> paths = GetFilePaths(args.Data);
            if (paths.Count == 0 || !Target.TryGetTarget(out DependencyObject target))
            {
                return Task.FromResult(false);
            }

            args.Handled = true;
            return AddPathsToTargetAsync(paths, target, args);
        }

        /// <summary>Adds dropped files to the element; nothing by default.</summary>
        /// <returns>Whether the files were added.</returns>
        protected virtual Task<bool> AddPathsToTargetAsync(IEnumerable<string> paths, DependencyObject target, DragEventArgs args)
        {
            return Task.FromResult(false);
        }

        private static void SupportFileExplorerBehaviorChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            var visual = (PlatformVisual)element;
            if (e.OldValue is DragDropFromFileExplorerBehavior oldBehavior)
            {
                DragDrop.RemoveDragEnterHandler(visual, oldBehavior.OnDragOver);
                DragDrop.RemoveDragOverHandler(visual, oldBehavior.OnDragOver);
                DragDrop.RemoveDropHandler(visual, oldBehavior.OnDrop);
                oldBehavior.Target = new WeakReference<DependencyObject>(null);
            }

            if (e.NewValue is DragDropFromFileExplorerBehavior newBehavior)
            {
                newBehavior.Target = new WeakReference<DependencyObject>(element);
                DragDrop.SetAllowDrop(visual, true);
                DragDrop.AddDragEnterHandler(visual, newBehavior.OnDragOver);
                DragDrop.AddDragOverHandler(visual, newBehavior.OnDragOver);
                DragDrop.AddDropHandler(visual, newBehavior.OnDrop);
            }
        }

        private void OnDragOver(object sender, DragEventArgs args)
        {
            if (!CanDrop(sender, args) && ShouldApplyDefaultDragDropAdorner())
            {
                args.Effects = DragDropEffects.None;
                args.Handled = true;
            }
        }

        private void OnDrop(object sender, DragEventArgs args)
        {
            if (CanDrop(sender, args))
            {
                AsyncHelpers.IgnoreAwait(DoDropAsync(sender, args));
            }
        }
    }
}
