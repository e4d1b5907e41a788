namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
  using QuaneniaSoftware.Text;
  using QuaneniaSoftware.Text.Tagging;
  using QuaneniaSoftware.Text.Utility;
  using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
  using System;
  using System.Collections.Generic;
  using System.Windows;
  using System.Windows.Input;

  /// <summary>Encapsulates a mechanism for providing quick info to a <see cref="IEditorView"/>.</summary>
  public abstract class QuickInfoProviderBase : IEditorViewMouseInputEventSink, IQuickInfoProvider {

    /// <summary>
    /// Set to false while a session opened with canTrackMouse false is showing. The mouse handlers
    /// then leave that session alone until it is gone, and at that point they reset this to true.
    /// </summary>
    private bool canTrackMouseInput = true;
    private IIntelliPromptSessionType sessionType = IntelliPromptSessionTypes.QuickInfo;

    /// <summary>Gets an <see cref="IEnumerable{T}"/> containing the types of contexts this provider is capable of processing.</summary>
    /// <value>An <see cref="IEnumerable{T}"/> containing the types of contexts this provider is capable of processing.</value>
    protected abstract IEnumerable<Type> ContextTypes { get; }

    /// <summary>Returns the context for the specified cursor offset.</summary>
    /// <param name="view">The <see cref="IEditorView"/> to check in.</param>
    /// <param name="offset">The cursor offset to retrieve the context for.</param>
    /// <returns>The context for the specified cursor offset or <c>null</c> if there is no context.</returns>
    public abstract object GetContext(IEditorView view, int offset);

    /// <summary>Requests opening the provider-specific <see cref="IIntelliPromptSession"/> at the specified location.</summary>
    /// <param name="view">The <see cref="IEditorView"/> to open in.</param>
    /// <param name="context">The context that indicates where the session is being requested.</param>
    /// <returns><c>true</c> if a <see cref="IIntelliPromptSession"/> was opened; otherwise, <c>false</c>.</returns>
    protected abstract bool RequestSession(IEditorView view, object context);

    /// <summary>Initializes a new instance of the <see cref="QuickInfoProviderBase"/> class.</summary>
    protected QuickInfoProviderBase() : this(Guid.NewGuid().ToString(), null) {
    }

    /// <summary>Initializes a new instance of the <see cref="QuickInfoProviderBase"/> class.</summary>
    /// <param name="key">The unique key for this instance.</param>
    protected QuickInfoProviderBase(string key) : this(key, null) {
    }

    /// <summary>Initializes a new instance of the <see cref="QuickInfoProviderBase"/> class.</summary>
    /// <param name="key">The unique key for this instance.</param>
    /// <param name="orderings">A series of <see cref="Ordering"/> instances that define the desired ordering of the instance.</param>
    protected QuickInfoProviderBase(string key, params Ordering[] orderings) {
      if (string.IsNullOrEmpty(key)) throw new ArgumentNullException("key");

      this.Key = key;
      this.Orderings = orderings;
    }

    void IEditorViewMouseInputEventSink.NotifyMouseDown(IEditorView view, MouseButtonEventArgs e) {
    }

    void IEditorViewMouseInputEventSink.NotifyMouseEnter(IEditorView view, MouseEventArgs e) {
    }

    /// <summary>
    /// The hover is skipped if another sink has already handled the event.
    /// </summary>
    void IEditorViewMouseInputEventSink.NotifyMouseHover(IEditorView view, MouseEventArgs e) {
      if (e == null) throw new ArgumentNullException("e");

      if (e.Handled == false) {
        this.ProcessOnMouseHover(view, e);
      }
    }

    /// <summary>
    /// Leaving the view is handled like a move, so an open tip is checked again and closed when the
    /// pointer is no longer over its context.
    /// </summary>
    void IEditorViewMouseInputEventSink.NotifyMouseLeave(IEditorView view, MouseEventArgs e) {
      this.ProcessOnMouseMove(view, e);
    }

    void IEditorViewMouseInputEventSink.NotifyMouseMove(IEditorView view, MouseEventArgs e) {
      if (view == null) throw new ArgumentNullException("view");
      if (e == null) throw new ArgumentNullException("e");

      this.ProcessOnMouseMove(view, e);
    }

    void IEditorViewMouseInputEventSink.NotifyMouseUp(IEditorView view, MouseButtonEventArgs e) {
    }

    void IEditorViewMouseInputEventSink.NotifyMouseWheel(IEditorView view, MouseWheelEventArgs e) {
    }

    private void CloseSession(IEditorView view, object existingContext) {
      if ((view.SyntaxEditor == null) || (view.SyntaxEditor.IntelliPrompt == null)) {
        return;
      }

      // Closes only when the open session's context is one of this provider's context types, so a
      // tip from another provider stays open.
      if (this.ContextTypes != null && existingContext != null) {
        foreach (Type type in this.ContextTypes) {
          if (type.IsInstanceOfType(existingContext)) {
            this.canTrackMouseInput = true;
            view.SyntaxEditor.IntelliPrompt.CloseSessions(this.sessionType);
            return;
          }
        }
      }
    }

    private IQuickInfoSession GetExistingSession(IEditorView view) {
      if ((view.SyntaxEditor != null) && (view.SyntaxEditor.IntelliPrompt != null)) {
        return view.SyntaxEditor.IntelliPrompt.Sessions[this.sessionType] as IQuickInfoSession;
      }
      return null;
    }

    /// <summary>
    /// Relies on the context's Equals. A context type that does not override it compares by
    /// reference, so each new hover looks like a new context.
    /// </summary>
    private bool IsAlreadyOpen(IEditorView view, object context) {
      IQuickInfoSession existingSession = this.GetExistingSession(view);
      return ((existingSession != null) && (existingSession.Context != null) && existingSession.Context.Equals(context));
    }

    private void ProcessOnMouseHover(IEditorView view, MouseEventArgs e) {
      var session = this.GetExistingSession(view);
      // With no open session there is no tip to protect, so tracking is turned back on.
      if (session == null) {
        this.canTrackMouseInput = true;
      }
      if (this.canTrackMouseInput == false) {
        return;
      }

      // Tips open only while no mouse button is held, so drags and selections do not pop up tips.
      if ((view.SyntaxEditor != null) && (e.LeftButton == MouseButtonState.Released) && (e.RightButton == MouseButtonState.Released) && (e.MiddleButton == MouseButtonState.Released) && (e.XButton1 == MouseButtonState.Released) && (e.XButton2 == MouseButtonState.Released)) {
        Point position = e.GetPosition(view.SyntaxEditor);
        IHitTestResult hitTestResult = view.SyntaxEditor.HitTest(position);
        if (hitTestResult != null) {
          object context = this.GetContext(hitTestResult);
          if (context != null) {
            if (!this.IsAlreadyOpen(view, context)) {
              e.Handled = this.RequestSession(view, context, true);
            }
            else {
              // The same context is already showing, so the event is marked handled and no other
              // sink opens its own tip.
              e.Handled = true;
            }
            return;
          }
        }

        // Hovering anywhere without a context closes this provider's open tip.
        if (session != null) {
          this.CloseSession(view, session.Context);
        }
      }
    }

    private void ProcessOnMouseMove(IEditorView view, MouseEventArgs e) {
      var session = this.GetExistingSession(view);
      if (session == null) {
        this.canTrackMouseInput = true;
      }
      if (this.canTrackMouseInput == false) {
        return;
      }

      // A move only ever closes a tip; opening one happens on hover.
      if ((session != null) && (view.SyntaxEditor != null)) {
        var hitTestResult = view.SyntaxEditor.HitTest(e.GetPosition(view.SyntaxEditor));
        if (hitTestResult != null) {
          object context = this.GetContext(hitTestResult);
          // While the pointer stays over the same context, the tip stays open.
          if ((context != null) && (this.IsAlreadyOpen(view, context))) {
            return;
          }
        }

        this.CloseSession(view, session.Context);
      }
    }

    /// <summary>Returns the context for the specified hit test result.</summary>
    /// <param name="hitTestResult">A <see cref="IHitTestResult"/> instance.</param>
    /// <returns>The context for the specified hit test result or <c>null</c> if there is no context.</returns>
    public virtual object GetContext(IHitTestResult hitTestResult) {
      if (hitTestResult == null) throw new ArgumentNullException("hitTestResult");

      // By default, a hit over a character is mapped to the offset overload. Other hit types give
      // no context unless a subclass overrides this, as the collapsed-region provider does.
      if (hitTestResult.Type == HitTestResultType.ViewTextAreaOverCharacter && hitTestResult.View != null) {
        return this.GetContext(hitTestResult.View, hitTestResult.Offset);
      }
      return null;
    }

    /// <summary>Gets the unique key for the provider.</summary>
    /// <value>The unique key for the provider.</value>
    public string Key { get; private set; }

    /// <summary>Gets the ordering placement for the provider.</summary>
    /// <value>The ordering placement for the provider.</value>
    public IEnumerable<Ordering> Orderings { get; private set; }

    /// <summary>Attempts to open a provider-specific <see cref="IIntelliPromptSession"/> at the <see cref="IEditorView"/>'s caret offset according to the specified context.</summary>
    /// <param name="view">The <see cref="IEditorView"/> requesting the session.</param>
    /// <param name="context">The context that indicates where the session is being requested.</param>
    /// <param name="canTrackMouse">Whether the provider tracks mouse input.</param>
    /// <returns><c>true</c> if the session was opened; otherwise, <c>false</c>.</returns>
    public bool RequestSession(IEditorView view, object context, bool canTrackMouse) {
      // Stored before opening, so the mouse handlers see the mode of the session now being opened.
      // A session that is not mouse-tracked first closes any parameter-info sessions.
      this.canTrackMouseInput = canTrackMouse;
      if (!canTrackMouse && view != null) {
        view.SyntaxEditor.IntelliPrompt.CloseSessions(IntelliPromptSessionTypes.ParameterInfo);
      }
      return this.RequestSession(view, context);
    }
  }
}
