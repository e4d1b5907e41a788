using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.SourceModel.Resources;

// Written new: the messages of the model (declared in no part). An element reports them
// (Element.ReportMessage), its Messages collection holds them, and its message scope gathers the
// collections of all its elements (RootScope.AllMessages, the shell's message list). The text of a
// message is looked up in MessageResources as Message_{Category}_{Code}, the names that table holds.
namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>An error, warning or note reported on an element.</summary>
	public class Message
	{
		/// <summary>Initializes a new instance.</summary>
		/// <param name="reportingElement">The element that reports it.</param>
		/// <param name="severity">How severe it is.</param>
		/// <param name="category">Its category (the first part of its resource name).</param>
		/// <param name="code">Its code within the category.</param>
		/// <param name="arguments">The values put into its text.</param>
		public Message(Element reportingElement, MessageSeverity severity, string category, int code, params string[] arguments)
		{
			ReportingElement = reportingElement;
			Severity = severity;
			Category = category;
			Code = code;
			Arguments = arguments ?? new string[0];
		}

		/// <summary>Gets the element that reported the message.</summary>
		public Element ReportingElement { get; private set; }

		/// <summary>Gets or sets the element to show for the message (the reporting element unless set).</summary>
		public virtual Element HintElement
		{
			get { return _hintElement ?? ReportingElement; }
			set { _hintElement = value; }
		}

		private Element _hintElement;

		/// <summary>Gets how severe the message is.</summary>
		public MessageSeverity Severity { get; private set; }

		/// <summary>Gets the category.</summary>
		public string Category { get; private set; }

		/// <summary>Gets the code within the category.</summary>
		public int Code { get; private set; }

		/// <summary>Gets the values put into the text.</summary>
		public string[] Arguments { get; private set; }

		/// <summary>Gets the text of the message: its resource text with the arguments put in, or the arguments themselves when it has none.</summary>
		public string Text
		{
			get
			{
				string format = null;
				try
				{
					format = MessageResources.ResourceManager.GetString(
						string.Format(CultureInfo.InvariantCulture, "Message_{0}_{1}", Category, Code), CultureInfo.CurrentUICulture);
				}
				catch (System.Resources.MissingManifestResourceException)
				{
				}
				if (format == null)
				{
					return string.Join(" ", Arguments);
				}
				try
				{
					return string.Format(CultureInfo.CurrentCulture, format, Arguments.Cast<object>().ToArray());
				}
				catch (FormatException)
				{
					return format;
				}
			}
		}

		/// <inheritdoc/>
		public override string ToString()
		{
			return Text;
		}
	}

	/// <summary>A message that the type wired to a terminal conflicts with the terminal's type (the DFIR builder's type propagation, 178).</summary>
	public class TypeMismatchMessage : Message
	{
		/// <summary>Initializes a new instance (see <see cref="Message"/>).</summary>
		public TypeMismatchMessage(Element reportingElement, MessageSeverity severity, string category, int code, params string[] arguments)
			: base(reportingElement, severity, category, code, arguments)
		{
		}
	}

	/// <summary>The messages of one element.</summary>
	public class MessageCollection : ObservableCollection<Message>
	{
	}

	/// <summary>
	/// The messages of every element of a message scope: the element collections added to it, seen as
	/// one collection that tells its changes.
	/// </summary>
	public class MessageGroup : IEnumerable<Message>, INotifyCollectionChanged, INotifyPropertyChanged
	{
		private readonly List<MessageCollection> _collections = new List<MessageCollection>();

		/// <summary>Gets the number of messages.</summary>
		public int Count
		{
			get { return _collections.Sum(c => c.Count); }
		}

		/// <summary>Adds the messages of an element.</summary>
		public void AddCollection(MessageCollection collection)
		{
			if (collection == null || _collections.Contains(collection))
			{
				return;
			}
			_collections.Add(collection);
			collection.CollectionChanged += HandleCollectionChanged;
			if (collection.Count > 0)
			{
				OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, collection.ToList()));
			}
		}

		/// <summary>Removes the messages of an element.</summary>
		public void RemoveCollection(MessageCollection collection)
		{
			if (collection == null || !_collections.Remove(collection))
			{
				return;
			}
			collection.CollectionChanged -= HandleCollectionChanged;
			if (collection.Count > 0)
			{
				OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, collection.ToList()));
			}
		}

		/// <summary>Removes the messages of the given category from the messages of every element.</summary>
		public void ClearByCategory(string category)
		{
			foreach (MessageCollection collection in _collections.ToList())
			{
				foreach (Message message in collection.Where(m => m.Category == category).ToList())
				{
					collection.Remove(message);
				}
			}
		}

		/// <inheritdoc/>
		public IEnumerator<Message> GetEnumerator()
		{
			return _collections.SelectMany(c => c).ToList().GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <inheritdoc/>
		public event NotifyCollectionChangedEventHandler CollectionChanged;

		/// <inheritdoc/>
		public event PropertyChangedEventHandler PropertyChanged;

		private void HandleCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Indices of an element's collection mean nothing in the group, so the group tells the messages added and
			// removed without them (the shell's sorted message list inserts each by severity); a cleared collection is
			// told as a reset.
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, e.NewItems));
					break;
				case NotifyCollectionChangedAction.Remove:
					OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, e.OldItems));
					break;
				case NotifyCollectionChangedAction.Replace:
					OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, e.NewItems, e.OldItems));
					break;
				case NotifyCollectionChangedAction.Move:
					break;
				default:
					OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
					break;
			}
		}

		private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			var handler = CollectionChanged;
			if (handler != null)
			{
				handler(this, e);
			}
			var propertyHandler = PropertyChanged;
			if (propertyHandler != null)
			{
				propertyHandler(this, new PropertyChangedEventArgs("Count"));
			}
		}
	}
}
