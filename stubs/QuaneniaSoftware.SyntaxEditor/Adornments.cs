// Stand-in for the syntax editor's adornment layers (a third party's library that no registry serves), compiled into the
// editor assembly with the tree's part 348: layers keep the adornments (the tree's Adornment class) that managers add,
// find and remove; a layer is a plain canvas and the view draws nothing itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments {

	/// <summary>An element shown in an adornment layer.</summary>
	public interface IAdornment {
		Point Location { get; set; }
		Action<IAdornment> RemovedCallback { get; }
		TextSnapshotRange? SnapshotRange { get; }
		object Tag { get; }
		TextRangeTrackingModes? TrackingModes { get; }
		UIElement VisualElement { get; }
		void Translate(double deltaX, double deltaY);
	}

	/// <summary>A layer of adornments over a view's text area.</summary>
	public interface IAdornmentLayer {
		AdornmentLayerDefinition Definition { get; }
		ITextView View { get; }
		/// <summary>The adornments the layer holds.</summary>
		IList<IAdornment> Adornments { get; }
		IAdornment AddAdornment(UIElement element, Point location, object tag);
		IAdornment AddAdornment(UIElement element, Point location, object tag, Action<IAdornment> removedCallback);
		IAdornment AddAdornment(UIElement element, Point location, object tag, TextSnapshotRange snapshotRange, TextRangeTrackingModes trackingModes);
		IAdornment AddAdornment(UIElement element, Point location, object tag, TextSnapshotRange snapshotRange, TextRangeTrackingModes trackingModes, Action<IAdornment> removedCallback);
		IEnumerable<IAdornment> FindAdornments(object tag);
		IEnumerable<IAdornment> FindAdornments(Predicate<IAdornment> match);
		void RemoveAdornment(IAdornment adornment);
		void RemoveAdornments(IEnumerable<IAdornment> adornments);
		void RemoveAllAdornments();
	}

	/// <summary>Names an adornment layer and orders it among the others.</summary>
	public class AdornmentLayerDefinition : IOrderable {
		public AdornmentLayerDefinition(string key) : this(key, null) { }
		public AdornmentLayerDefinition(string key, params Ordering[] orderings) {
			if (string.IsNullOrEmpty(key))
				throw new ArgumentNullException("key");
			this.Key = key;
			this.Orderings = orderings;
		}
		public string Key { get; }
		public IEnumerable<Ordering> Orderings { get; }
	}

	/// <summary>The editor's own adornment layers.</summary>
	public static class AdornmentLayerDefinitions {
		public static readonly AdornmentLayerDefinition TextBackground = new AdornmentLayerDefinition("TextBackground");
		public static readonly AdornmentLayerDefinition Selection = new AdornmentLayerDefinition("Selection", new Ordering("TextBackground", OrderPlacement.After));
		public static readonly AdornmentLayerDefinition Guides = new AdornmentLayerDefinition("Guides", new Ordering("TextBackground", OrderPlacement.After));
		public static readonly AdornmentLayerDefinition Highlight = new AdornmentLayerDefinition("Highlight", new Ordering("Guides", OrderPlacement.After));
		public static readonly AdornmentLayerDefinition TextForeground = new AdornmentLayerDefinition("TextForeground", new Ordering("Highlight", OrderPlacement.After));
		public static readonly AdornmentLayerDefinition Squiggle = new AdornmentLayerDefinition("Squiggle", new Ordering("TextForeground", OrderPlacement.After));
		public static readonly AdornmentLayerDefinition CollapsedRegion = new AdornmentLayerDefinition("CollapsedRegion", new Ordering("Squiggle", OrderPlacement.After));
		public static readonly AdornmentLayerDefinition Caret = new AdornmentLayerDefinition("Caret", new Ordering("CollapsedRegion", OrderPlacement.After));
	}

	/// <summary>Manages the adornments of one view.</summary>
	public interface IAdornmentManager {
		void Close();
	}

	/// <summary>Gives a view its adornment manager; registered as a language or editor service.</summary>
	public interface IAdornmentManagerProvider {
		IAdornmentManager GetAdornmentManager(ITextView view);
	}

	internal sealed class AdornmentLayer : Canvas, IAdornmentLayer {
		private readonly List<Adornment> adornments = new List<Adornment>();

		public IList<IAdornment> Adornments { get { return this.adornments.Cast<IAdornment>().ToList().AsReadOnly(); } }

		public AdornmentLayer(ITextView view, AdornmentLayerDefinition definition) {
			this.View = view;
			this.Definition = definition;
		}

		public AdornmentLayerDefinition Definition { get; }
		public ITextView View { get; }

		public IAdornment AddAdornment(UIElement element, Point location, object tag) { return this.AddAdornment(element, location, tag, null); }

		public IAdornment AddAdornment(UIElement element, Point location, object tag, Action<IAdornment> removedCallback) {
			return this.Add(new Adornment(element, tag, null, null, removedCallback), location);
		}

		public IAdornment AddAdornment(UIElement element, Point location, object tag, TextSnapshotRange snapshotRange, TextRangeTrackingModes trackingModes) {
			return this.AddAdornment(element, location, tag, snapshotRange, trackingModes, null);
		}

		public IAdornment AddAdornment(UIElement element, Point location, object tag, TextSnapshotRange snapshotRange, TextRangeTrackingModes trackingModes, Action<IAdornment> removedCallback) {
			return this.Add(new Adornment(element, tag, snapshotRange, trackingModes, removedCallback), location);
		}

		private IAdornment Add(Adornment adornment, Point location) {
			adornment.Location = location;
			this.adornments.Add(adornment);
			this.Children.Add(adornment.VisualElement);
			return adornment;
		}

		public IEnumerable<IAdornment> FindAdornments(object tag) { return this.adornments.Where(a => Equals(a.Tag, tag)).ToList(); }
		public IEnumerable<IAdornment> FindAdornments(Predicate<IAdornment> match) { return this.adornments.Where(a => match(a)).ToList(); }

		public void RemoveAdornment(IAdornment adornment) {
			var item = adornment as Adornment;
			if ((item != null) && this.adornments.Remove(item)) {
				this.Children.Remove(item.VisualElement);
				item.RemovedCallback?.Invoke(item);
			}
		}

		public void RemoveAdornments(IEnumerable<IAdornment> adornments) {
			foreach (var adornment in adornments.ToList())
				this.RemoveAdornment(adornment);
		}

		public void RemoveAllAdornments() { this.RemoveAdornments(this.adornments.ToList()); }

		/// <summary>Moves the adornments that follow text to a new snapshot.</summary>
		internal void UpdateLayout(ITextSnapshot snapshot) {
			foreach (var adornment in this.adornments)
				adornment.SetCurrentSnapshot(snapshot);
		}
	}
}

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation {

	/// <summary>
	/// The base of adornment managers: a view and the adornment layer they draw in.
	/// </summary>
	public abstract class AdornmentManagerBase<TView> : IAdornmentManager where TView : ITextView {

		protected AdornmentManagerBase(TView view, AdornmentLayerDefinition layerDefinition) : this(view, layerDefinition, true) { }

		protected AdornmentManagerBase(TView view, AdornmentLayerDefinition layerDefinition, bool isForLanguage) {
			if (view == null)
				throw new ArgumentNullException("view");
			this.View = view;
			this.IsForLanguage = isForLanguage;
			this.AdornmentLayer = view.GetAdornmentLayer(layerDefinition);
		}

		private bool isActive = true;

		public IAdornmentLayer AdornmentLayer { get; }
		public bool IsClosed { get; private set; }

		/// <summary>Whether the manager's view is the active one.</summary>
		public bool IsActive {
			get { return this.isActive; }
			internal set {
				if (this.isActive != value) {
					this.isActive = value;
					this.OnIsActiveChanged();
				}
			}
		}
		public bool IsForLanguage { get; }
		public TView View { get; }

		public void Close() {
			if (!this.IsClosed) {
				this.IsClosed = true;
				this.OnClosed();
			}
		}

		protected virtual void OnClosed() { }

		protected virtual void OnIsActiveChanged() { }
	}
}
