using System.Collections.Generic;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Tests
{
    // Test elements, written as the model's own elements are: a transacted property enlisted through
    // the element's recruiter, and a qualified object named through EmbeddedQualifiedObject.
    public class TestElement : Content, IQualifiedObject
    {
        private readonly EmbeddedQualifiedObject _name;
        private string _value = string.Empty;

        public TestElement()
        {
            _name = new EmbeddedQualifiedObject(this);
        }

        public List<string> ChangedProperties { get; } = new List<string>();

        public List<string> Notifications { get; } = new List<string>();

        public string Value
        {
            get { return _value; }
            set
            {
                if (_value != value)
                {
                    string old = _value;
                    _value = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "Value", old, value, (v, _) => _value = v, TransactionHints.Semantic);
                }
            }
        }

        public QualifiedName Name
        {
            get { return _name.Name; }
            set { _name.Name = value; }
        }

        public IQualifiedScope ParentScope
        {
            get { return this.GetParentScope(); }
        }

        public override void OnPropertyChanged(string propertyName)
        {
            ChangedProperties.Add(propertyName);
            base.OnPropertyChanged(propertyName);
        }

        protected override void OnChildInserted(Element child)
        {
            Notifications.Add("inserted " + ((TestElement)child).Value);
        }

        protected override void OnChildRemoved(Element child, int index)
        {
            Notifications.Add("removed " + ((TestElement)child).Value + " at " + index);
        }
    }

    // A definition of a test model whose rules are the ones a test hands it.
    public class TestDefinition : Definition, IModel
    {
        public List<ModelBatchRule> Rules { get; } = new List<ModelBatchRule>();

        public string ModelName
        {
            get { return "TestModel"; }
        }

        public IModelGenerator CreateGenerator()
        {
            return null;
        }

        public IWiringBehavior DefaultWiringBehavior
        {
            get { return null; }
        }

        public IList<ModelBatchRule> ModelBatchRules
        {
            get { return Rules; }
        }
    }

    // A diagram, a structure with one nested diagram and a node, as a model's own are made.
    public class TestDiagram : RootDiagram
    {
    }

    public class TestStructure : SimpleStructure
    {
    }

    public class TestNode : Node
    {
    }

    // A rule that refuses any transaction setting Value to "forbidden", and counts its runs.
    public class ForbiddenValueRule : ModelBatchRule
    {
        public int Runs { get; private set; }

        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            Runs++;
            foreach (var item in transactions)
            {
                var property = item as PropertyTransactionItem;
                if (property != null && property.PropertyName == "Value" && (string)property.NewValue == "forbidden")
                {
                    return TransactionResultStatus.FatalError;
                }
            }
            return TransactionResultStatus.Success;
        }
    }
}
