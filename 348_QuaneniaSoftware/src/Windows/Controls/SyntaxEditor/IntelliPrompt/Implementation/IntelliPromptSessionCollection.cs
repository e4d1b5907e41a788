namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
	using System;
	using System.Collections.Generic;
	using QuaneniaSoftware.Text.Utility;

	/// <summary>
	/// Represents a collection of <see cref="IIntelliPromptSession"/> objects.
	/// </summary>
	internal class IntelliPromptSessionCollection : SimpleObservableCollection<IIntelliPromptSession>, IIntelliPromptSessionCollection
	{

		/// <summary>
		/// Closes all the sessions.
		/// </summary>
		internal void CloseAllSessions()
		{
			// Closing a session may change this collection, so the loop runs over a copy taken
			// first.
			IIntelliPromptSession[] sessions = new IIntelliPromptSession[this.Count];
			this.CopyTo(sessions, 0);
			// The most recently added sessions are closed first.
			Array.Reverse(sessions);
			foreach (IIntelliPromptSession item in sessions)
				item.Close(true);
		}

		/// <summary>
		/// Closes all sessions of the specified session type except the session to keep.
		/// </summary>
		/// <param name="sessionType">The type of session to close.</param>
		/// <param name="sessionToKeep">The session to keep.</param>
		internal void CloseSessionsExcept(IIntelliPromptSessionType sessionType, IIntelliPromptSession sessionToKeep)
		{
			IIntelliPromptSession[] sessions = new IIntelliPromptSession[this.Count];
			this.CopyTo(sessions, 0);
			Array.Reverse(sessions);
			foreach (IIntelliPromptSession item in sessions)
				if (item != sessionToKeep)
				{
					// Only sessions of the given type are closed. The kept session is matched by
					// reference, so all its other instances of that type still close.
					if (item.SessionType == sessionType)
						item.Close(true);
				}
		}

		/// <summary>
		/// Repositions all sessions.
		/// </summary>
		internal void RepositionAll()
		{
			// This loop also runs over a copy, but in insertion order rather than reversed.
			IIntelliPromptSession[] sessions = new IIntelliPromptSession[this.Count];
			this.CopyTo(sessions, 0);
			foreach (IIntelliPromptSession item in sessions)
				item.Reposition();
		}

		#region IIntelliPromptSessionCollection Interface Implementation

		/// <summary>
		/// Determines whether a session type exists within the collection.
		/// </summary>
		/// <param name="sessionType">An <see cref="IIntelliPromptSessionType"/> instance.</param>
		/// <returns>
		/// <c>true</c> if an item of the specified session type exists within the collection; otherwise, <c>false</c>.
		/// </returns>
		public bool Contains(IIntelliPromptSessionType sessionType)
		{
			return this.IndexOf(sessionType) != -1;
		}

		/// <summary>
		/// Gets the index of the item that matches the specified session type.
		/// </summary>
		/// <param name="sessionType">An <see cref="IIntelliPromptSessionType"/> instance.</param>
		/// <returns>
		/// The index of the item that has a matching key; otherwise, -1 if not found.
		/// </returns>
		public int IndexOf(IIntelliPromptSessionType sessionType)
		{
			// Only the first session whose type matches by reference is found. A null type matches
			// sessions that have no type.
			for (int index = 0; index < this.Count; index++)
				if (this[index].SessionType == sessionType)
					return index;

			return -1;
		}

		/// <summary>
		/// Called when an item is added at the specified index.
		/// </summary>
		/// <param name="index">The index at which the item was inserted.</param>
		/// <param name="value">The inserted value.</param>
		protected override void OnItemAdded(int index, IIntelliPromptSession value)
		{
			if (value != null)
			{
				// Sessions with no type never close others. When a type allows only one session,
				// the others of that type close before observers are told about the new one.
				if ((value.SessionType != null) && (!value.SessionType.AreMultipleSessionsAllowed))
					this.CloseSessionsExcept(value.SessionType, value);
			}

			base.OnItemAdded(index, value);
		}

		/// <summary>
		/// Gets the session that matches the specified session type.
		/// </summary>
		/// <value>An <see cref="IIntelliPromptSessionType"/> instance.</value>		
		public IIntelliPromptSession this[IIntelliPromptSessionType sessionType]
		{
			get
			{
				// When several sessions share the type, this is the first of them; null when there
				// is none.
				int index = this.IndexOf(sessionType);
				if (index != -1)
					return this[index];
				else
					return null;
			}
		}

		#endregion

		/// <summary>
		/// Gets a value indicating whether the collection is read-only.
		/// </summary>
		/// <value>
		/// <c>true</c> if the collection is read-only; otherwise, <c>false</c>.
		/// </value>
		bool ICollection<IIntelliPromptSession>.IsReadOnly
		{
			get
			{
				return this.IsReadOnly;
			}
		}
	}
}
