namespace NationalInstruments.GuidedHelpFramework.Model
{
    using NationalInstruments.GuidedHelpFramework.Interfaces;
    using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
    using System.Collections.ObjectModel;

    // This is the class that holds the template's data. It holds the topic unique identifier. The types of simple data defined in this class compose a topic.
    public abstract class TemplateData
    {
        public abstract void InitializeParts();

        public string UniqueID { get; set; }
        // It is a collection of SimpleData that make up the different pieces of content in a topic.
        // This collection's count defines the number of boxes in a topic.
        public ObservableCollection<AbstractSimpleData> TemplateParts { get; private set; }

        protected TemplateData()
        {
            TemplateParts = new ObservableCollection<AbstractSimpleData>();
        }

        /// <summary>
        /// Adds the title part plus numberOfParts empty boxes. For example, 2 gives 3 parts: the
        /// title at index 0 and boxes at 1 and 2. The title must stay first.
        /// </summary>
        protected void InitializeParts(int numberOfParts)
        {
            // the rich text title simple data always has to be the first data
            TemplateParts.Add(new RichTextTitleSimpleData());

            // Add data to define the different parts of the template.
            for (int i = 0; i < numberOfParts; ++i)
            {
                TemplateParts.Add(new EmptySimpleData());
            }
        }
    }
}
