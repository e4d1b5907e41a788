/*
 * A non-shared model element, exported through MEF, that holds one undoable flag, RecycleWindow,
 * which defaults to true. Each change to the flag is enlisted with the transaction recruiter
 * together with its old value. A visitor that is an ExecutionInstanceVIGenerator is sent to that
 * generator's own method; every other visitor goes to the base Definition handling.
 * CreateGenerator builds its generator through the imported Host, so composition must fill Host
 * before that call.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(ExecutionInstanceVI))]
    public class ExecutionInstanceVI
	: Definition, IModel
	{
		#region Constructor

		public ExecutionInstanceVI()
			: base()
		{
			// This sets the field directly rather than through the property, so construction
			// enlists no transaction item.
			_recycleWindow = true;
		}

		#endregion Constructor

		#region Fields

		private bool _recycleWindow;

		#endregion Fields

		#region Properties
		[Import]
        public ICompositionHost Host { get; set; }

        [SuppressMessage("Microsoft.Performance","CA1822:MarkMembersAsStatic", Justification="TODO")]
    	[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sourceVI", Justification = "TODO")]
		public void Initialize(QualifiedName sourceVI)
		{
		}

		public bool RecycleWindow
		{
			get
			{
				return _recycleWindow;
			}
			set
			{
				// The old value is captured before the assignment so the transaction item carries
				// both values.
				bool oldValue = _recycleWindow;
				_recycleWindow = value;
				this.TransactionRecruiter.EnlistPropertyItem(this,
"RecycleWindow",
oldValue, _recycleWindow,
delegate(bool t, TransactionItemCallbackReason _)
				                               {
				                                   	// The callback writes the field, not the property,
				                                   	// so restoring a value does not enlist a further
				                                   	// item.
				                                   	_recycleWindow = t;
				                               });
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Accepts the visitor.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Only the XML generator takes the type-specific path; other visitors treat this as a
			// plain Definition.
			var g = visitor as ExecutionInstanceVIGenerator;
			if (g != null)
			{
				g.GenerateExecutionInstanceVI(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

        public string ModelName
        {
            get {
                return "ExecutionInstanceVI";
            }
        }

		/// <summary>
		/// Creates the generator.
		/// </summary>
		/// <returns></returns>
        public IModelGenerator CreateGenerator() {
        
            // Creating the generator through the host lets composition fill the generator's own
            // Host import.
            return Host.CreateInstance<ExecutionInstanceVIGenerator>();
        }

		[SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations",
		Justification = "Not done yet")]
		public IWiringBehavior DefaultWiringBehavior
		{
			get { throw new System.NotImplementedException(); }
		}


		public IList<ModelBatchRule> ModelBatchRules
		{
			get { return new List<ModelBatchRule>(); }
		}

		#endregion Methods
	}
}
