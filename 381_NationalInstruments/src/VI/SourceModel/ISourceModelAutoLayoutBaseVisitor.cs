/*
 * Exposes the auto-layout context a visitor works in, plus BaseVisit overloads for Node and
 * BorderNode. The compiler picks the overload from the argument's static type.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    public interface ISourceModelAutoLayoutBaseVisitor
    {
        SourceModelDiagramAutoLayoutContext AutoLayoutContext
        {
            get;
        }

        void BaseVisit(Node node);
        void BaseVisit(BorderNode borderNode);
    }
}
