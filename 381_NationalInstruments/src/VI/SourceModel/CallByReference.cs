using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CommonModel;
using NationalInstruments.Linking;
using NationalInstruments.VI.FrontPanel.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Represents a node corresponding to a method call.
	/// </summary>
	public sealed class CallByReference : MethodCall
	{
		private const string ElementName = "CallByReference";

		private const string ErrorInTerminalIdentifier = "#ei";
		private const string ErrorOutTerminalIdentifier = "#eo";
		private const string ReferenceInTerminalIdentifier = "#ri";
		private const string ReferenceOutTerminalIdentifier = "#ro";

		private const int NumberOfFixedTerminals = 4;
		private const int NumberOfFixedInputTerminals = 2;
		private const int NumberOfFixedOutputTerminals = 2;
		private readonly OwnerComponentCollection _terminals;

		internal const int HarnessTopThickness = 25;
		internal const int HarnessSideThickness = 5;
		internal const int HarnessBottomThickness = 5;
		internal const int PaddingFactor = 3;

		private List<string> _userVisibleTerminalNamesCache = new List<string>();

		/// <summary>
		/// Gets or sets the amount of padding after the top terminals on the downward-facing side of the CallByReferenceNode(dynamic by reference node).
		/// </summary>
		/// <value>The padding to layout the top terminals on the downward-facing side of the CallByReferenceNode.</value>
		internal int PaddingToLayoutTopTerminals { get; private set; }

		/// <inheritdoc />
		public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");

		/// <summary>
		/// The dynamic property for <see cref="CallByReferenceLoadType"/>
		/// </summary>
		public static readonly PropertySymbol CallByReferenceLoadTypeProperty = Element.ExposeStaticProperty<CallByReference>(
			"CallByReferenceLoadType",
			(CallByReference owner) => owner.CallByReferenceLoadType,
			(CallByReference owner, object value) => owner.CallByReferenceLoadType = (CallByReferenceLoadTypes)value,
			PropertySerializers.IntegerSerializer,
			0);

		/// <summary>
		/// The dynamic property for <see cref="CallByReferenceStyle"/>
		/// </summary>
		public static readonly PropertySymbol CallByReferenceStyleProperty = Element.ExposeStaticProperty<CallByReference>(
			"CallByReferenceStyle",
			(CallByReference owner) => owner.CallByReferenceStyle,
			(CallByReference owner, object value) => owner.CallByReferenceStyle = (CallByReferenceStyles)value,
			PropertySerializers.IntegerSerializer,
			(int)CallByReferenceStyles.CallWait);

		/// <summary>
		/// The dynamic property for <see cref="WaitOnAsynchronousTimeoutInMilliseconds"/>
		/// </summary>
		public static readonly PropertySymbol WaitOnAsynchronousTimeoutInMillisecondsProperty = Element.ExposeStaticProperty<CallByReference>(
			"WaitOnAsynchronousTimeoutInMilliseconds",
			(CallByReference owner) => owner.WaitOnAsynchronousTimeoutInMilliseconds,
			(CallByReference owner, object value) => owner.WaitOnAsynchronousTimeoutInMilliseconds = (int)value,
			PropertySerializers.IntegerSerializer,
			-1);

		private int _waitOnAsynchronousTimeoutInMilliseconds = -1;

		private CallByReference()
		{
			Width = 50;
			Height = 70;

			_terminals = new OwnerComponentCollection(this);

			// Order matters: the refnum pair and then the error pair take indices 0 to 3, which
			// NumberOfFixedTerminals and the index-based checks assume.
			AddComponent(new NodeTerminal(Direction.Input, DfirTypes.VIRefnum, ReferenceInTerminalIdentifier, new SMPoint(0, 5)));
			AddComponent(new NodeTerminal(Direction.Output, DfirTypes.VIRefnum, ReferenceOutTerminalIdentifier, new SMPoint(Width, 5)));
			AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, ErrorInTerminalIdentifier, new SMPoint(0, 15)));
			AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, ErrorOutTerminalIdentifier, new SMPoint(Width, 15)));
		}

		/// <summary>
		/// Gets the components for generate.
		/// </summary>
		/// <param name="options">Generation options</param>
		/// <returns>Collection of generatable elements.</returns>
		public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
		{
			// Only parameter terminals are generated. The four fixed terminals always occupy
			// indices 0 to 3, which the Index checks below rely on.
			return Terminals.Skip(FixedTerminalCount);
		}

		/// <summary>
		/// Creates the default Documentation for this node.
		/// </summary>
		/// <returns>The default documentation for this node.</returns>
		protected override IDocumentation CreateDocumentation()
		{
			return new CallByReferenceDocumentation(this);
		}

		/// <inheritdoc/>
		public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
		{
			// Fixed terminals use static documentation. Parameter terminals are documented by
			// their cached user-visible name.
			if (terminal.Index < FixedTerminalCount)
			{
				return StaticDocumentation.RetrieveForTerminal(this,
					terminal);
			}
			else
			{
				string userVisibleTerminalName = GetUserVisibleTerminalName(terminal);
				return new Documentation
				{
					Name = userVisibleTerminalName,
					InstanceName = userVisibleTerminalName,
					Description = userVisibleTerminalName,
				};
			}
		}

		/// <summary>
		/// Gets the components.
		/// </summary>
		public override IEnumerable<Element> Components => _terminals;

		#region Public members        

		/// <summary>
		/// Gets the reference input terminal.
		/// </summary>
		public NodeTerminal RefnumInTerminal => (NodeTerminal)InputTerminals.First(t => t.TerminalIdentifier == ReferenceInTerminalIdentifier);

		/// <summary>
		/// Gets the error input terminal.
		/// </summary>
		public NodeTerminal ErrorInTerminal => (NodeTerminal)InputTerminals.First(t => t.TerminalIdentifier == ErrorInTerminalIdentifier);

		/// <summary>
		/// Gets the reference output terminal.
		/// </summary>
		public NodeTerminal RefnumOutTerminal => (NodeTerminal)OutputTerminals.First(t => t.TerminalIdentifier == ReferenceOutTerminalIdentifier);

		/// <summary>
		/// Gets the error output terminal.
		/// </summary>
		public NodeTerminal ErrorOutTerminal => (NodeTerminal)OutputTerminals.First(t => t.TerminalIdentifier == ErrorOutTerminalIdentifier);

		/// <inheritdoc />
		public override string SpecificKind
		{
			get
			{
				// The kind string depends on the call style. An unlisted style falls back to the
				// base kind.
				switch (CallByReferenceStyle)
				{
					case CallByReferenceStyles.CallWait:
						return DomainName + ":CallByReference";
					case CallByReferenceStyles.StartAsynchronous:
						return DomainName + ":StartAsynchronousCall";
					case CallByReferenceStyles.WaitOnAsynchronous:
						return DomainName + ":WaitOnAsynchronousCall";
					default:
						return base.SpecificKind;
				}
			}
		}

		/// <summary>
		/// Factory method for deserialization. 
		/// </summary>
		/// <param name="elementCreateInfo">Create information.</param>
		/// <returns>A call by reference based on the information provided.</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
		public static CallByReference Create(IElementCreateInfo elementCreateInfo)
		{
			CallByReference callByReference = new CallByReference();
			callByReference.Init(elementCreateInfo);
			return callByReference;
		}

		/// <summary>
		/// Gets or sets the call by reference load type.
		/// </summary>
		public CallByReferenceLoadTypes CallByReferenceLoadType { get; set; }

		/// <summary>
		/// Gets or sets the call by reference style.
		/// </summary>
		public CallByReferenceStyles CallByReferenceStyle { get; set; }


		/// <summary>
		/// Gets or sets the wait on asynchronous timeout.
		/// Values of -1 and below are stored as -1.
		/// </summary>
		public int WaitOnAsynchronousTimeoutInMilliseconds
		{
			get { return _waitOnAsynchronousTimeoutInMilliseconds; }
			set
			{
				// Every negative value collapses to -1, so -5 and -1 are stored identically. A set
				// that does not change the stored value records no transaction.
				int clampedNewValue = value <= -1 ? -1 : value;
				if (_waitOnAsynchronousTimeoutInMilliseconds == clampedNewValue)
				{
					return;
				}

				int oldValue = _waitOnAsynchronousTimeoutInMilliseconds;
				_waitOnAsynchronousTimeoutInMilliseconds = clampedNewValue;
				// The change is enlisted so that undo and redo restore the value through the
				// field. That path bypasses the setter and does not enlist again.
				TransactionRecruiter.EnlistPropertyItem(this, "Set wait on async timeout", oldValue, clampedNewValue,
					(c, _) => _waitOnAsynchronousTimeoutInMilliseconds = c, TransactionHints.Semantic);
			}
		}

		/// <summary>
		/// Gets the number of fixed in terminals on the CallByReference node.
		/// </summary>
		public int FixedTerminalCount => NumberOfFixedTerminals;

		/// <summary>
		/// Gets the number of fixed input terminals on the CallByReference node.
		/// </summary>
		public int FixedInputTerminalCount => NumberOfFixedInputTerminals;

		/// <summary>
		/// Gets the number of fixed output terminals on the CallByReference node.
		/// </summary>
		public int FixedOutputTerminalCount => NumberOfFixedOutputTerminals;

		/// <inheritdoc />
		public override string TerminalSpecificKind(Terminal terminal)
		{
			if (terminal.Index < FixedTerminalCount)
			{
				string fixedTerminalName = StaticDocumentation.RetrieveForTerminal(this, terminal).Name;
				return SpecificKind + "." + fixedTerminalName;
			}
			else
			{
				string userVisibleTerminalName = GetUserVisibleTerminalName(terminal);
				return SpecificKind + "." + userVisibleTerminalName;
			}
		}

		/// <summary>
		/// Accept call on the passed in visitor.
		/// </summary>
		/// <param name="visitor">Visitor to accept.</param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			IVirtualInstrumentVisitor linkVisitor = visitor as IVirtualInstrumentVisitor;
			if (linkVisitor != null)
			{
				// Depending on the visitor's setting, the base traversal runs before or after
				// VisitCallByReference. Any other visitor gets only the base traversal.
				if (linkVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisitProcessing)
				{
					base.AcceptVisitor(visitor);
				}

				linkVisitor.VisitCallByReference(this);

				if (linkVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisitProcessing)
				{
					base.AcceptVisitor(visitor);
				}
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <summary>
		/// We do not need a dependency on the vi itself in this node, so we create the empty dependency collection instead.
		/// </summary>
		/// <returns>Empty dependency collection</returns>
		protected override DependencyCollection CreateDependencyCollection()
		{
			return DependencyCollection.Empty;
		}

		/// <inheritdoc />
		protected override MethodCallTerminalLayout CreateTerminalLayout()
		{
			// Top terminals start 20 units down, plus extra space for the larger of the top input
			// and output counts.
			int topTerminalsYOffset = 20 + PaddingToLayoutTopTerminals;

			return new MethodCallTerminalLayout(
				this,
				SelectedMethodCallTarget,
				includeFixedTerminals: true,
				numberOfFixedTerminals: NumberOfFixedTerminals,
				topTerminalsYOffset: topTerminalsYOffset);
		}

		/// <inheritdoc />
		public override void LayoutMethodCall(MethodCallSignatureChangeReason reason, bool force)
		{
			// Parameter terminals and sizing need the target signature, which is the first generic
			// parameter of a strict VI refnum type. With an unset or non-strict refnum, only the
			// base layout runs.
			if (!RefnumInTerminal.DataType.IsUnset() && PFTypes.IsStrictVIRefnum(RefnumInTerminal.DataType))
			{
				ValriTor overloadType = RefnumInTerminal.DataType.GetGenericParameters().First();

				// Parameter terminals are created or reconciled only on the initial bind. For
				// other reasons the existing terminals are kept and only resized and renamed.
				if (reason == MethodCallSignatureChangeReason.InitialBind)
				{
					CreateOrUpdateParameterTerminals(overloadType);
				}

				// Bounds must be updated before base.LayoutMethodCall, because the base layout
				// reads PaddingToLayoutTopTerminals through CreateTerminalLayout.
				UpdateNodeBoundsAndTerminals(overloadType);
			}

			base.LayoutMethodCall(reason, force);
		}

		internal void UpdateModel(ValriTor overloadType)
		{
			UpdateNodeBoundsAndTerminals(overloadType);
			base.LayoutMethodCall(MethodCallSignatureChangeReason.UserInitiatedChange, force: true);
		}

		private void UpdateNodeBoundsAndTerminals(ValriTor targetMethodType)
		{
			UpdateHeightAndWidth(targetMethodType);
			UpdateFixedTerminalsHotspots();
			UpdateTerminalNames(targetMethodType);
		}

		private void UpdateHeightAndWidth(ValriTor targetMethodType)
		{
			// The padding is computed first because Height adds it. For example, a pane height of
			// 40 with padding 20 gives 40 + 25 + 5 + 20 = 90.
			PaddingToLayoutTopTerminals = CalculatePaddingToLayoutTopTerminalsOnDynamicCall(targetMethodType);

			Height = targetMethodType.GetConnectorPaneHeight() + HarnessTopThickness
				+ HarnessBottomThickness
				+ PaddingToLayoutTopTerminals;

			// For example, a pane width of 60 gives a node width of 70, five on each side.
			Width = targetMethodType.GetConnectorPaneWidth() + HarnessSideThickness * 2;
		}

		private void UpdateFixedTerminalsHotspots()
		{
			// The output hotspots sit at x = Width, so they must be reset after the width changes
			// or they stay on the old right edge. These positions match the ones set in the
			// constructor.
			RefnumInTerminal.Hotspot = new SMPoint(0, 5);
			RefnumOutTerminal.Hotspot = new SMPoint(Width, 5);
			ErrorInTerminal.Hotspot = new SMPoint(0, 15);
			ErrorOutTerminal.Hotspot = new SMPoint(Width, 15);
		}

		private void UpdateTerminalNames(ValriTor targetMethodType)
		{
			// The cache is rebuilt from scratch so that it stays the same length as the non-fixed
			// terminal list.
			_userVisibleTerminalNamesCache.Clear();
			foreach (Terminal terminal in Terminals.Skip(FixedTerminalCount))
			{
				// Terminals are matched to parameters by the parameter name, not by position.
				// The cache is filled in terminal order, so entry i belongs to terminal
				// FixedTerminalCount + i.
				ValriTor parameter = targetMethodType.GetParameters().FirstOrDefault(t => t.GetName().Equals(terminal.TerminalIdentifier));
				_userVisibleTerminalNamesCache.Add(parameter.GetUserVisibleParameterName());
			}
		}

		/// <summary>
		/// Gets the name of the user visible terminal from the given terminal.
		/// </summary>
		/// <param name="terminal">The terminal from which the name is required</param>
		/// <returns>Name of the user visible terminal.</returns>
		public string GetUserVisibleTerminalName(Terminal terminal)
		{
			Verifier.Verify(terminal, terminal.Owner == this, ExceptionGenerator.InvalidOperation, "terminal");

			if (terminal.Index >= FixedTerminalCount)
			{
				// This relies on UpdateTerminalNames having run since the last terminal change. If
				// it has not, the cache index can be out of range or return another terminal's
				// name.
				return _userVisibleTerminalNamesCache[terminal.Index - FixedTerminalCount];
			}
			else
			{
				// Fixed terminals have user visible identifier as terminal identifier.
				return terminal.TerminalIdentifier;
			}
		}

		#endregion

		#region Private methods
		/// <summary>
		/// Compares the <paramref name="targetMethodType"/> parameters with the Node's existing parameters,
		/// and creates the additional terminals that were missing.
		/// </summary>
		private void CreateOrUpdateParameterTerminals(ValriTor targetMethodType)
		{
			// Parameters are walked in signature order from the first slot after the four fixed
			// terminals. A terminal already at that slot with the same identifier is kept, which
			// preserves its wires, and only its data type is refreshed; any other terminal at that
			// slot is replaced.
			int terminalIndex = FixedTerminalCount;

			foreach (ValriTor parameter in targetMethodType.GetParameters())
			{
				if (TerminalWithSameIdentiferExistsAtIndex(parameter.GetName(), terminalIndex))
				{
					this.Terminals.ElementAt(terminalIndex).DataType = parameter.GetDataType();
					terminalIndex++;
					continue;
				}

				RemoveTerminalIfExists(terminalIndex);
				// CreateNewTerminal may add nothing: an output is skipped for StartAsynchronous
				// and an input for WaitOnAsynchronous. In that case the returned index is
				// unchanged, so the next parameter is compared against the same slot.
				terminalIndex = CreateNewTerminal(parameter, terminalIndex);
			}

			// Whatever is left at or after the final index belongs to parameters the target no
			// longer has. Optional-input terminals are never removed here, because RemoveTerminal
			// skips them.
			RemoveRemainingTerminals(terminalIndex);
		}

		/// <summary>
		/// Removes terminal if exists at provided index.
		/// </summary>
		/// <param name="terminalIndex">The terminal index.</param>
		private void RemoveTerminalIfExists(int terminalIndex)
		{
			if (this.Terminals.ElementAtOrDefault(terminalIndex) is WireableTerminal terminal)
			{
				RemoveTerminal(terminal);
			}
		}

		/// <summary>
		/// Removes the remaining terminals.
		/// </summary>
		/// <param name="terminalIndex">The terminal index.</param>
		private void RemoveRemainingTerminals(int terminalIndex)
		{
			foreach (var terminal in this.Terminals.Where(t => t.Index >= terminalIndex).ToList())
			{
				RemoveTerminal(terminal as WireableTerminal);
			}
		}

		/// <summary>
		/// Removes the terminal.
		/// </summary>
		/// <param name="terminal">The terminal index.</param>
		private void RemoveTerminal(WireableTerminal terminal)
		{
			if(terminal.Usage != TerminalUsage.OptionalInput)
			{
				RemoveWireableTerminal(terminal);
			}
		}

		/// <summary>
		/// Creates the new terminal.
		/// </summary>
		/// <param name="parameter">The parameter type.</param>
		/// <param name="terminalIndex">Index of the terminal.</param>
		private int CreateNewTerminal(ValriTor parameter, int terminalIndex)
		{
			Direction direction = parameter.GetInputParameterPassingRule() == NIParameterPassingRule.NotAllowed ?
				Direction.Output :
				Direction.Input;

			if (direction == Direction.Output && CallByReferenceStyle != CallByReferenceStyles.StartAsynchronous)
			{
				// The new terminal is inserted at the given index. The last argument is the
				// current input or output count minus one.
				AddTerminal(terminalIndex++, parameter.GetDataType(), parameter, direction, OutputTerminals.Count() - 1);
			}
			else if (direction == Direction.Input && CallByReferenceStyle != CallByReferenceStyles.WaitOnAsynchronous)
			{
				AddTerminal(terminalIndex++, parameter.GetDataType(), parameter, direction, InputTerminals.Count() - 1);
			}

			return terminalIndex;
		}

		private bool TerminalWithSameIdentiferExistsAtIndex(string newTerminalIdentifier, int terminalIndex)
		{
			return terminalIndex < this.Terminals.Count() &&
				   this.Terminals.ElementAt(terminalIndex).TerminalIdentifier == newTerminalIdentifier;
		}

		/// <summary>
		/// Calculates amount of padding after the top terminals.
		/// </summary>
		/// <returns>The amount of padding after the top terminals.</returns>
		private int CalculatePaddingToLayoutTopTerminalsOnDynamicCall(ValriTor targetMethodType)
		{
			var targetMethodParameters = targetMethodType.GetParameters().Where(IsTopTerminal);

			// Pure inputs and pure outputs among top-side parameters are counted separately, and
			// the larger count sets the padding. For example, 3 top inputs and 1 top output give 3
			// * 10 = 30.
			int inputPaddingParameterCount = targetMethodParameters.Count(parameter => parameter.GetOutputParameterPassingRule() == NIParameterPassingRule.NotAllowed);
			int outputPaddingParameterCount = targetMethodParameters.Count(parameter => parameter.GetInputParameterPassingRule() == NIParameterPassingRule.NotAllowed);
			return Math.Max(inputPaddingParameterCount, outputPaddingParameterCount) * 10;
		}

		/// <summary>
		/// Determines whether the specified parameterDescriptor is a top terminal or not.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		/// <returns>True if the specified parameterDescriptor is a top terminal, False otherwise.</returns>
		private bool IsTopTerminal(ValriTor parameter)
		{
			// Only parameters whose name parses to a valid side index on the top side count. Any
			// other name is treated as not top.
			return SideIndex.TryParseSideIndex(parameter.GetName(), out SideIndex terminalSideIndex) && terminalSideIndex.IsValid() &&
				terminalSideIndex.Side == TerminalSide.Top;
		}
		#endregion
	}
}
