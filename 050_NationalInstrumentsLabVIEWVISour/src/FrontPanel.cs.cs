/*
 * Models a front panel as a proxied XAML canvas element that also serves as a naming scope, a
 * merge target, a canvas child positioner and a designer parent. Its content can be held as raw
 * XAML text: setting OriginalXaml marks it unloaded, and the next GenerateXaml parses that text
 * into this proxy through LoadFromXaml before writing XAML back out. The qualified-scope and
 * dependency members forward to an EmbeddedNestedQualifiedScope, and child positioning forwards to
 * the canvas helpers. XAML names are kept in a list, and each change to that list is enlisted in a
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	[NationalInstruments.SourceModel.Modeling.Proxy.ExportXamlElementAttribute("NationalInstruments.LabVIEW.FrontPanelRuntime.FrontPanelCanvas")]
	public class FrontPanel : NationalInstruments.SourceModel.Modeling.Proxy.FrameworkElementModel, IElementQualifiedScope, IQualifiedScope, IQualifiedObject, IMergeTarget, IChildPositioner, IDesignerParent, IXamlScope
	{
		/// <summary>
		/// _xaml holds the XAML text, and _loaded stays false while that text has not yet been
		/// parsed into this model.
		/// </summary>
		private string _xaml;
		private bool _loaded;
		private List<XamlElement> _scopedElements = new List<XamlElement>();

		public FrontPanel()
		{
			_xaml = string.Empty;
			// A new panel starts as loaded, so GenerateXaml does not try to parse the empty text.
			_loaded = true;
			// Every qualified-scope member below delegates to this helper, so it must be set
			// before any of them is used.
			ScopeHelper = new EmbeddedNestedQualifiedScope(this);
			Name = new QualifiedName("FrontPanel");
		}

		protected EmbeddedNestedQualifiedScope ScopeHelper { get; set; }

		protected override Type CompileTimeType
		{
			get { return ReflectedType; }
		}

		internal ModelParserOptions Options { get; set; }

		public double ActualHeight { get; set; }

		public double ActualWidth { get; set; }

		public override bool FavorChildSelection
		{
			get { return true; }
		}

		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Can only adopt FrontPanelCanvas")]
		public void AdoptFrontPanelCanvas(FrontPanelCanvas canvas)
		{
			// The canvas is registered as a proxied object and its DataContext points at this
			// model, so bindings on the canvas resolve against the front panel.
			AddProxiedObject(canvas);
			canvas.DataContext = this;
		}

		public VirtualInstrument VirtualInstrument
		{
			// This is a cast, not as: a Parent that is not a VirtualInstrument throws
			// InvalidCastException, while a null Parent yields null.
			get { return (VirtualInstrument)Parent; }
		}

		public string GetXaml(XamlGeneratorOption options, XamlPlatformOption platform)
		{
			var builder = new StringBuilder();
			// Fragment conformance with no XML declaration lets the output be embedded in other
			// XML; elements are indented by four spaces.
			var settings = new XmlWriterSettings
			{
				Indent = true,
				IndentChars = "    ",
				OmitXmlDeclaration = true,
				ConformanceLevel = ConformanceLevel.Fragment
			};
			using (XmlWriter writer = XmlWriter.Create(builder, settings))
			{
				GenerateXaml(writer, options, platform);
				// The writer is flushed inside the using block so all output is in the builder
				// before ToString reads it.
				writer.Flush();
			}
			return builder.ToString();
		}

		internal string OriginalXaml
		{
			get { return _xaml; }
			set
			{
				_xaml = value;
				// Assigning new text marks the model stale, so the next GenerateXaml parses it
				// again.
				_loaded = false;
			}
		}

		[SuppressMessage("NationalInstruments", "NI004:DoNotInstantiateMefExportedTypes", MessageId = "NationalInstruments.SourceModel.Modeling.Proxy.XamlModelGenerator.#ctor", Justification = "TODO")]
		public virtual void GenerateXaml(XmlWriter writer, XamlGeneratorOption options, XamlPlatformOption platform)
		{
			// OriginalXaml is parsed lazily; after that _loaded is true, so later calls generate
			// without parsing again.
			if (!_loaded)
			{
				LoadFromXaml();
			}
			var generator = Host.GetExportedValue<XamlModelGenerator>();
			generator.Initialize(writer, options, PropertyContext.EmptyContext);
			// Platform is set on the XamlModelGenerator type rather than on this instance, so it
			// stays set after this call.
			XamlModelGenerator.Platform = platform;
			// The Runtime option maps to runtime hints and every other option to editor hints, and
			// this element is always marked as the root.
			XamlGeneratingHints hints = options == XamlGeneratorOption.Runtime ? XamlGeneratingHints.Runtime : XamlGeneratingHints.Editor;
			generator.GenerateXamlElement(this, XamlGeneratingHints.RootElement | hints);
		}

		internal ModelParserResult LoadFromXaml()
		{
			var parser = Host.CreateInstance<XamlModelParser>();
			// The text is encoded as UTF-8 bytes for the stream-based parser, and the parser
			// writes into this instance as its top-level proxy.
			using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(OriginalXaml)))
			{
				parser.Initialize(stream, Options);
				parser.TopLevelProxy = this;
				ModelParserResult result = parser.Parse();
				// _loaded is set only after Parse returns; if Parse throws, the panel stays
				// unloaded and a later GenerateXaml tries again.
				_loaded = true;
				return result;
			}
		}

		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// VI visitors get VisitFrontPanel, with the base visit before or after it as
			// BaseCalling says; when BaseCalling is neither value, only VisitFrontPanel runs.
			var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
			if (virtualInstrumentVisitor != null)
			{
				if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisit)
				{
					base.AcceptVisitor(visitor);
				}
				virtualInstrumentVisitor.VisitFrontPanel(this);
				if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisit)
				{
					base.AcceptVisitor(visitor);
				}
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		public bool Partial
		{
			get { return ScopeHelper.Partial; }
			set { ScopeHelper.Partial = value; }
		}

		public IQualifiedScope ParentScope
		{
			get { return ScopeHelper.ParentScope; }
		}

		public IEnumerable<IQualifiedScope> ChildScopes
		{
			get { return ScopeHelper.ChildScopes; }
		}

		public IEnumerable<IQualifiedObject> QualifiedObjects
		{
			get { return ScopeHelper.QualifiedObjects; }
		}

		public IEnumerable<IQualifiedDependency> QualifiedDependencies
		{
			get { return ScopeHelper.QualifiedDependencies; }
		}

		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
		public IEnumerable<IQualifiedObject> Resolve(QualifiedName sourceScope, QualifiedName targetName)
		{
			return ScopeHelper.Resolve(sourceScope, targetName);
		}

		public IEnumerable<IQualifiedDependency> GetDependencySources(IQualifiedObject target)
		{
			return ScopeHelper.GetDependencySources(target);
		}

		public IEnumerable<IQualifiedObject> GetDependencyTargets(IQualifiedDependency source)
		{
			return ScopeHelper.GetDependencyTargets(source);
		}

		public string GetUniqueName(string baseName, Func<string, string> transform, StringComparison comparison)
		{
			return ScopeHelper.GetUniqueName(baseName, transform, comparison);
		}

		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
		public event EventHandler<DependencyChangedEventArgs> DependencyChanged
		{
			add { ScopeHelper.DependencyChanged += value; }
			remove { ScopeHelper.DependencyChanged -= value; }
		}

		public void AddQualifiedDependent(IQualifiedDependent source)
		{
			ScopeHelper.AddQualifiedDependent(source);
		}

		public void AddQualifiedObject(IQualifiedObject target)
		{
			ScopeHelper.AddQualifiedObject(target);
		}

		public void AttachParentScope(IElementQualifiedScope parentScope)
		{
			ScopeHelper.AttachParentScope(parentScope);
		}

		public void DetachParentScope()
		{
			ScopeHelper.DetachParentScope();
		}

		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
		public void ExtractChildScope(IElementQualifiedScope scope)
		{
			ScopeHelper.ExtractChildScope(scope);
		}

		public IEnumerable<IQualifiedDependency> AllQualifiedDependencies
		{
			get { return ScopeHelper.AllQualifiedDependencies; }
		}

		public IEnumerable<IQualifiedObject> AllQualifiedObjects
		{
			get { return ScopeHelper.AllQualifiedObjects; }
		}

		public IEnumerable<QualifiedRelationship> AllRelationships
		{
			get { return ScopeHelper.AllRelationships; }
		}

		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
		public void MergeChildScope(IElementQualifiedScope scope)
		{
			ScopeHelper.MergeChildScope(scope);
		}

		public void NotifyDependencyChanged(DependencyChangedEventArgs e)
		{
			ScopeHelper.NotifyDependencyChanged(e);
		}

		public void RemoveQualifiedDependent(IQualifiedDependent source)
		{
			ScopeHelper.RemoveQualifiedDependent(source);
		}

		public void RemoveQualifiedObject(IQualifiedObject target)
		{
			ScopeHelper.RemoveQualifiedObject(target);
		}

		public void UpdateQualifiedObjectName(IQualifiedObject target, QualifiedName oldName)
		{
			ScopeHelper.UpdateQualifiedObjectName(target, oldName);
		}

		public void UpdateQualifiedDependencyTargetName(IQualifiedDependency dependency, QualifiedName oldTargetName, bool resolveShouldManagePostTransactionDelegate)
		{
			ScopeHelper.UpdateQualifiedDependencyTargetName(dependency, oldTargetName, resolveShouldManagePostTransactionDelegate);
		}

		public MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
		{
			// Every element of toMerge is appended to Children, and the same elements are reported
			// in order as ElementsAdded.
			EnumerableHelper.AddRange(Children, toMerge);
			var result = new MergeResult
			{
				ElementsAdded = toMerge.ToList()
			};
			return result;
		}

		public void SetChildTopPosition(Element child, double topPosition)
		{
			// Child positioning and sizing are delegated to the canvas helper, which matches the
			// Canvas reparenting style below.
			CanvasChildPositionImplementation.SetChildTopPosition(child, topPosition);
		}

		public void SetChildLeftPosition(Element child, double leftPosition)
		{
			CanvasChildPositionImplementation.SetChildLeftPosition(child, leftPosition);
		}

		public Point GetChildPosition(Element child)
		{
			return CanvasChildPositionImplementation.GetChildPosition(child);
		}

		public void SetChildHeight(Element child, double height)
		{
			CanvasChildPositionImplementation.SetChildHeight(child, height);
		}

		public void SetChildWidth(Element child, double width)
		{
			CanvasChildPositionImplementation.SetChildWidth(child, width);
		}

		public void AddChildren(IEnumerable<ReparentingInformation> infos)
		{
			// Each described element is placed onto this panel through the designer surface
			// helper.
			DesignerSurfaceProperties.ParentInfosToElement(infos, this);
		}

		/// <summary>
		/// Adding and removing children are always allowed on this panel.
		/// </summary>
		public bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
		{
			return true;
		}

		public bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
		{
			return true;
		}

		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
		public void FinishPlacement(IEnumerable<ReparentingInformation> info)
		{
		}

		public void RemoveChildren(IEnumerable<ReparentingInformation> infos)
		{
		}

		public ReparentingStyle ReparentingStyle
		{
			get { return ReparentingStyle.Canvas; }
		}

		public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
		{
			DesignerSurfaceProperties.MoveElementsOnPanel(infos);
		}

		public XamlElement FindName(string name)
		{
			// Names are compared with ordinal string equality; the first match wins, and a missing
			// name yields null.
			return _scopedElements.FirstOrDefault(xamlElement => xamlElement.XamlName == name);
		}

		public void RegisterName(XamlElement element, string name)
		{
			// A duplicate name is rejected with ArgumentException; otherwise the add is enlisted
			// with the new item's index, Count - 1, so the transaction records its position.
			if (FindName(name) == null)
			{
				_scopedElements.Add(element);
				TransactionRecruiter.EnlistListItem<XamlElement>(this, _scopedElements, ListChangeTypes.Add, null, element, _scopedElements.Count - 1, TransactionHints.None);
				return;
			}
			throw new ArgumentException("An element with the specified name already exists.");
		}

		public IEnumerable<XamlElement> ScopedElements
		{
			get { return _scopedElements; }
		}

		public void UnregisterName(string name)
		{
			XamlElement element = FindName(name);
			if (element != null)
			{
				// The index is read before removal so that the enlisted change records where the
				// element was; an unknown name does nothing.
				int index = _scopedElements.IndexOf(element);
				_scopedElements.Remove(element);
				TransactionRecruiter.EnlistListItem<XamlElement>(this, _scopedElements, ListChangeTypes.Remove, element, null, index, TransactionHints.None);
			}
		}

		public void UpdateName(string oldName, string newName)
		{
		}

		public override bool Selectable
		{
			// The panel itself cannot be selected, and FavorChildSelection above also gives
			// preference to its children.
			get { return false; }
		}
	}
}
