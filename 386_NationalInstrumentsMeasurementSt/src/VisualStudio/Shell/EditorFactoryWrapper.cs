/*
 * Concrete editor factory with a fixed name whose editor control is built once in the constructor,
 * so every CreateEditorInstance call marshals that same control as both view and data.
 */
using System;

namespace NationalInstruments.MeasurementStudio.VisualStudio.Shell
{
    internal class EditorFactoryWrapper :EditorFactory
    {
        private EditorControl _editorControl;
        private string _name = "_name";

        public EditorFactoryWrapper(IServiceProvider serviceProvider) : base(serviceProvider)
        {
            _editorControl = new EditorControlWrapper(serviceProvider, ".xml");
        }

        protected override string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// Returns the shared instance instead of building a new one.
        /// </summary>
        protected override EditorControl CreateEditorControl()
        {
            return _editorControl;
        }
    }
}
