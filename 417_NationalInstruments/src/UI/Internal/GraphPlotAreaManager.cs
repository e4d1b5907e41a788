/*
 * Builds a graph's plot area as one element with three children: a plot container, a cursor
 * container tied to the plots, and an annotation container. It subscribes to the mouse handler
 * service, drops each mouse event whose point does not intersect this element, and re-raises the
 * rest through keyed events stored in Events, tracking enter and leave itself. Cursors and
 * annotations added to or removed from their collections are registered with or removed from a
 * matching InteractionProvider. Layout gives every child the full client rectangle, and
 * GraphSelectorContext answers selector queries from a GraphManager.
 */
namespace NationalInstruments.UI.Internal
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;
	using NationalInstruments.Restricted;
	/// <summary>
	/// Summary description for GraphPlotAreaManager.
	/// </summary>
	internal class GraphPlotAreaManager : ControlElement
	{
		const bool DefaultSynchrState=false;
		/// <summary>
		/// Shared empty parent used by the parameterless and single-argument constructors when no
		/// real parent is given.
		/// </summary>
		private static readonly ControlElement emptyControlElement = ControlElement.Empty;
  
		PlotContainerElement plotContainer;
		/// <summary>
		/// There are two separate providers, so cursor and annotation interaction are registered
		/// independently. Each is wired to its collection's CollectionChanged, both in the
		/// constructor and again in CopyTo.
		/// </summary>
		InteractionProvider cursorInteractionProvider,annotationInteractionProvider;
		CursorContainerElement cursors;
		AnnotationContainerElement annotations;
		/// <summary>
		/// True while the last seen mouse move was inside this element. OnMouseMove uses it to
		/// raise MouseEnter and MouseLeave once per crossing rather than on every move.
		/// </summary>
		bool mouseHover;
		
		protected PlotContainerElement PlotContainer
		{
			get{return plotContainer;}
		}
		#region Constructor
		public GraphPlotAreaManager()
			:this(emptyControlElement,DefaultObject)
		{
		}
		

		public GraphPlotAreaManager(object obj)
			:this(emptyControlElement,obj)
		{
		}

		
		public GraphPlotAreaManager(ControlElement parent,object obj)
			:base(parent,obj)
		{
			
			using(GenericScope.CreateEventLockScope(Events))
			{
				
				// When the service is absent, no mouse handlers are attached, and this element
				// never raises its Mouse* events.
				IMouseHandlerService mouseHandlerService=GetService(typeof(IMouseHandlerService)) as IMouseHandlerService;
				if(mouseHandlerService!=null)
				{
					mouseHandlerService.MouseHover+=new EventHandler(OnMouseHover);
					mouseHandlerService.MouseDown+=new MouseEventHandler(OnMouseDown);
					mouseHandlerService.MouseMove+=new MouseEventHandler(OnMouseMove);
					mouseHandlerService.MouseUp+=new MouseEventHandler(OnMouseUp);
					mouseHandlerService.MouseWheel+=new MouseEventHandler(OnMouseWheel);
				}

				this.mouseHover=false;
				// The plot container is created before the cursor container because
				// CursorContainerElement receives Plots, which reads plotContainer.Children.
				// CreatePlotContainer is virtual and runs here, before any derived constructor
				// body.
				plotContainer=CreatePlotContainer();
				this.Children.Add(plotContainer);
			


				// Both providers exist before the CollectionChanged handlers are attached, since
				// those handlers register items into them.
				cursorInteractionProvider = new InteractionProvider(this);
				annotationInteractionProvider = new InteractionProvider(this);

				cursors = new CursorContainerElement(Plots);
				Children.Add(cursors);

				annotations = new AnnotationContainerElement();
				Children.Add(annotations);

				this.Cursors.CollectionChanged += new CollectionChangeEventHandler(OnTrackingCursorsChanged);
				this.Annotations.CollectionChanged += new CollectionChangeEventHandler(OnAnnotationsChanged);

				this.PreDrawEventPhase = DrawEventPhase.BackgroundImage;
			}
		}
		#endregion

		#region implement IDisposable
		
		// This member overrides ControlElement.Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
				lock(this)
				{
					// Removing with a newly built delegate works because delegate equality
					// compares target and method, so these match the handlers added in the
					// constructor or in CopyTo.
					this.Cursors.CollectionChanged -= new CollectionChangeEventHandler(OnTrackingCursorsChanged);
					this.Annotations.CollectionChanged -= new CollectionChangeEventHandler(OnAnnotationsChanged);
				


					IMouseHandlerService mouseHandlerService=GetService(typeof(IMouseHandlerService)) as IMouseHandlerService;
				
					if(mouseHandlerService!=null)
					{
						mouseHandlerService.MouseWheel-=new MouseEventHandler(OnMouseWheel);
						mouseHandlerService.MouseUp-=new MouseEventHandler(OnMouseUp);
						mouseHandlerService.MouseHover-=new EventHandler(OnMouseHover);
						mouseHandlerService.MouseMove-=new MouseEventHandler(OnMouseMove);
						mouseHandlerService.MouseDown-=new MouseEventHandler(OnMouseDown);
					}
					

					plotContainer.Dispose();
					cursors.Dispose();
					annotations.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		#endregion
		public ControlElementCollection Plots
		{
			get{return plotContainer.Children;}
		}
		
		public ControlElementCollection Cursors
		{
			get{return cursors.Children;}
		}
		
		public ControlElementCollection Annotations
		{
			get{return annotations.Children;}
		}
		
		public InteractionProvider CursorInteractionProvider
		{
			get{return cursorInteractionProvider;}
		}

		public InteractionProvider AnnotationInteractionProvider
		{
			get{return annotationInteractionProvider;}
		}

		#region Layout
		internal override Size CalculatePreferredSize(LayoutArgs layoutArgs)
		{
			return layoutArgs.ClientRectangle.Size;
		}
		
		internal override void Layout(LayoutArgs layoutArgs)
		{
			base.Layout (layoutArgs);
			// Every child receives the same full client rectangle, so plots, cursors and
			// annotations overlap exactly and share one coordinate space.
			foreach(ControlElement element in Children)
			{
				element.Bounds = layoutArgs.ClientRectangle;
				element.Layout(layoutArgs);
			}
		}

		#endregion
		/// <summary>
		/// Override to supply a different plot container. It is called from the constructor, so an
		/// override cannot rely on fields set by a derived constructor.
		/// </summary>
		protected virtual PlotContainerElement CreatePlotContainer()
		{
			return new PlotContainerElement(null);
		}

		protected override ControlElement  CreateClone()
		{
			return new GraphPlotAreaManager();
		}
		

		#region ICloneable Members
		protected override void CopyTo(ControlElement clone)
		{
			
			base.CopyTo(clone);
			// The clone comes from CreateClone, so the containers and providers built by its own
			// constructor are replaced here with clones of this instance's.
			GraphPlotAreaManager manager = clone as GraphPlotAreaManager;
			manager.plotContainer = plotContainer.Clone() as PlotContainerElement;
			manager.cursorInteractionProvider = cursorInteractionProvider.Clone() as InteractionProvider;
			// The cloned provider's ServiceProvider is set to the clone.
			manager.cursorInteractionProvider.ServiceProvider = manager;

			manager.cursors = cursors.Clone() as CursorContainerElement;
			// The cloned cursor container is pointed at the clone's plot collection rather than
			// this instance's, so cursors in the clone follow the cloned plots.
			manager.cursors.Plots = manager.Plots;
			// The cloned collections are new objects, so the clone's handlers are attached to them
			// here. Without this, cursors or annotations added to the clone would not reach its
			// providers.
			manager.Cursors.CollectionChanged += new CollectionChangeEventHandler(manager.OnTrackingCursorsChanged);

			manager.annotations = annotations.Clone() as AnnotationContainerElement;

			
			manager.annotationInteractionProvider = annotationInteractionProvider.Clone() as InteractionProvider;
			manager.annotationInteractionProvider.ServiceProvider = manager;
			manager.Annotations.CollectionChanged += new CollectionChangeEventHandler(manager.OnAnnotationsChanged);
		}

		#endregion

		#region Draw

		public void DrawBackgroundImageExternal(ComponentDrawArgsInternal args)
		{
			DrawBackgroundImage(args);
		}
		public virtual void DrawGridLines(ComponentDrawArgsInternal args, bool layout)
		{
		}
		
		public virtual void DrawComponents(ComponentDrawArgsInternal args)
		{
			// Lays out the children against the given bounds before drawing them, so this works
			// without a prior layout pass. Afterwards it reports the layout change with
			// OnLayoutChanged(false).
			this.Layout(new LayoutArgs(args.Graphics, args.Bounds));
			this.DrawChildren(args, Rectangle.Empty);
			this.OnLayoutChanged(false);    
		}
		protected override bool  PreDraw(ComponentDrawArgsInternal args)
		{
			return InternalPreDraw(args);
		}
		protected override void	PostDraw(ComponentDrawArgsInternal args)
		{
			InternalPostDraw(args);
		}

		protected override void	DrawForeground(ComponentDrawArgsInternal args)
		{
			
			
			GraphicsScope scope = null;
			try
			{
				// A clip is pushed only when the annotation container's bounds differ from this
				// element's own bounds.
				if(annotations.Bounds!=this.Bounds)
				{
					scope = GraphicsScope.CreateClipScope(args.Graphics, annotations.Bounds);
				}
				
				annotations.DrawBeforePlot(new ComponentDrawArgsInternal(args.Graphics, annotations.Bounds));
			}
			finally
			{
				// Disposing the scope in finally restores the previous clip even if DrawBeforePlot
				// throws.
				if(scope!=null)
				{
					scope.Dispose();
					scope = null;
				}
			}
		}

		#endregion

		#region Event Handler

		void OnTrackingCursorsChanged(object sender, CollectionChangeEventArgs e)
		{
			IInteractionItem obj = e.Element as IInteractionItem;
			// Only Add and Remove are acted on; a Refresh action leaves the provider registrations
			// unchanged.
			switch (e.Action)
			{
				case CollectionChangeAction.Add:
					this.CursorInteractionProvider.Register(obj);
					break;
				case CollectionChangeAction.Remove:
					this.CursorInteractionProvider.UnRegister(obj);
					break;
			}
		}

		void OnAnnotationsChanged(object sender, CollectionChangeEventArgs e)
		{
			IInteractionItem obj = e.Element as IInteractionItem;
			switch (e.Action)
			{
				case CollectionChangeAction.Add:
					this.AnnotationInteractionProvider.Register(obj);
					break;
				case CollectionChangeAction.Remove:
					this.AnnotationInteractionProvider.UnRegister(obj);
					break;
			}
		}

		#endregion

		#region Mouse events
		protected virtual void OnMouseHover(object sender, EventArgs e)
		{
			IMouseHandlerService mouseHandlerService=GetService(typeof(IMouseHandlerService)) as IMouseHandlerService;
			// Hover arguments carry no coordinates, so the current position is read from the
			// service and tested against this element.
			if (mouseHandlerService != null && this.Intersects(mouseHandlerService.MousePosition))
			{
				RaiseEventHandler(e, EventMouseHover);
			}
		}

		protected virtual void OnMouseDown(object sender, MouseEventArgs e)
		{
			// Events outside this element are dropped; inside ones are re-raised with this element
			// as the sender.
			if(this.Intersects((new Point(e.X, e.Y))))
			{
				RaiseMouseEvent(CreateMouseEventArgs(e), EventMouseDown);
			}
		}

		protected virtual void OnMouseMove(object sender, MouseEventArgs e)
		{
			if(this.Intersects((new Point(e.X, e.Y))))
			{
				// Example: the first move inside raises MouseEnter and then MouseMove, and later
				// moves inside raise only MouseMove. The first move outside raises MouseLeave
				// once, and further outside moves raise nothing.
				if(!mouseHover)
				{
					RaiseEventHandler(EventArgs.Empty, EventMouseEnter);
					mouseHover=true;
				}
				RaiseMouseEvent(CreateMouseEventArgs(e), EventMouseMove);
			}
			else if(mouseHover)
			{
				RaiseEventHandler(EventArgs.Empty, EventMouseLeave);
				mouseHover=false;
			}

		}
		protected virtual void OnMouseUp(object sender, MouseEventArgs e)
		{
			if(this.Intersects((new Point(e.X, e.Y))))
			{
				RaiseMouseEvent(CreateMouseEventArgs(e), EventMouseUp);
			}

		}

		protected virtual void OnMouseWheel(object sender, MouseEventArgs  e)
		{
			if(this.Intersects((new Point(e.X, e.Y))))
			{
				RaiseMouseEvent(CreateMouseEventArgs(e), EventMouseWheel);
			}
		}

		/// <summary>
		/// Returns the same instance, so handlers receive the service's arguments and coordinates
		/// unchanged.
		/// </summary>
		protected static MouseEventArgs CreateMouseEventArgs(MouseEventArgs e)
		{
			return e;
		}

		protected void RaiseMouseEvent(MouseEventArgs e, object eventKey)
		{
			// Handlers are stored in Events under the key objects declared below. With no
			// subscriber the lookup yields null and nothing is raised.
			MouseEventHandler eh = Events[eventKey] as MouseEventHandler;
			if (eh != null)
				eh(this, e);
		}

		protected void RaiseEventHandler(EventArgs e, object eventKey)
		{
			EventHandler eh = Events[eventKey] as EventHandler;
			if (eh != null)
				eh(this, e);
		}

		#region MouseEntrer Event
		/// <summary>
		/// Each static key is a distinct object used only for its identity as a lookup key in
		/// Events.
		/// </summary>
		public static readonly object EventMouseEnter = new object();
		public event EventHandler MouseEnter
		{
			add {AddEventHandler(EventMouseEnter, value);}
			remove{RemoveEventHandler(EventMouseEnter, value);}
		}

		#endregion
	
		#region MouseHover Event
		public static readonly object EventMouseHover = new object();
		public event EventHandler MouseHover
		{
			add {AddEventHandler(EventMouseHover, value);}
			remove{RemoveEventHandler(EventMouseHover, value);}
		}
		#endregion		

		#region MouseDown Event
		public static readonly object EventMouseDown = new object();
		public event MouseEventHandler MouseDown
		{
			add {AddEventHandler(EventMouseDown, value);}
			remove{RemoveEventHandler(EventMouseDown, value);}
		}
		#endregion

		#region MouseMove Event
		public static readonly object EventMouseMove = new object();
		public event MouseEventHandler MouseMove
		{
			add {AddEventHandler(EventMouseMove, value);}
			remove{RemoveEventHandler(EventMouseMove, value);}
		}
		#endregion	

		#region MouseUp Event
		public static readonly object EventMouseUp = new object();
		public event MouseEventHandler MouseUp
		{
			add {AddEventHandler(EventMouseUp, value);}
			remove{RemoveEventHandler(EventMouseUp, value);}
		}
		#endregion

		#region MouseWheel Event
		public static readonly object EventMouseWheel = new object();
		public event MouseEventHandler MouseWheel
		{
			add {AddEventHandler(EventMouseWheel, value);}
			remove{RemoveEventHandler(EventMouseWheel, value);}
		}
		#endregion

		#region MouseLeave event
		public static readonly object EventMouseLeave = new object();
		public event EventHandler MouseLeave
		{
			add {AddEventHandler(EventMouseLeave, value);}
			remove{RemoveEventHandler(EventMouseLeave, value);}
		}

		#endregion
		#endregion	
	}//Class Contents

	/// <summary>
	/// Adapter that answers selector queries with the GraphManager's plot area bounds, plot area
	/// color and services, read from the manager on each call.
	/// </summary>
	internal class GraphSelectorContext : ISelectorContext
	{
		GraphManager provider;
	
		public GraphSelectorContext(GraphManager provider)
		{
			this.provider = provider;
		}
		public Rectangle Bounds
		{
			get{return provider.PlotAreaBounds;}
		}

		public Color BackColor
		{
			get{return provider.PlotAreaColor;}
		}

		public object GetService(Type serviceType)
		{
			return provider.GetService(serviceType);
		}
	}
}
