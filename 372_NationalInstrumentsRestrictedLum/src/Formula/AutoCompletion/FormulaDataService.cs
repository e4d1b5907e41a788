/*
 * Adapts a formula model for an editor by exposing completion items, diagnostics and alias lists,
 * and by relaying error changes as property notifications. The constructor builds the alias
 * service first because the completion service is built from the ValidAliases sequence, which
 * reads that service. Both services are also handed out through QueryService.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using NationalInstruments.ConfigurationUI.Controls;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula.AutoCompletion
{
    internal sealed class FormulaDataService : IFormulaDataService, INotifyPropertyChanged, IQueryService
    {
        private readonly IFormulaModel _model;
        private readonly FormulaCompletionItemService _completionService;
        private readonly ValidAliasService _validAliasService;

        #region IFormulaDataService Implementation

        public IEnumerable<CompletionItem> DynamicItems => _completionService.DynamicItems;

        public IEnumerable<CompletionItem> StaticItems => _completionService.StaticItems;

        public IEnumerable<ISyntaxDiagnosticMessage> Errors => _model.Errors;

        public IEnumerable<string> UsedAliases => _model.UsedPublicNames;

        public IEnumerable<string> ValidAliases => _validAliasService.ValidPublicNames;

        public FormulaDataService(IFormulaModel model, Func<IFormulaModel, ProducerChannelController, bool> isValidAsFormulaConsumer, GetDataTypeForAlias getDataTypeForAlias)
        {
            _model = model;
            // A weak subscription on the model's error manager, so that the manager holding this
            // handler does not keep this service alive.
            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(_model.ErrorManager, nameof(INotifyPropertyChanged.PropertyChanged), OnPropertyChanged);

            // The lambda captures _model, so each producer is checked against this formula's
            // model.
            _validAliasService = new ValidAliasService(model.Host, producer => isValidAsFormulaConsumer(_model, producer));
            // ValidAliases reads _validAliasService when it is evaluated, so that field must be
            // assigned above; otherwise the getter would throw a null reference exception.
            _completionService = new FormulaCompletionItemService(ValidAliases, getDataTypeForAlias);
        }

        #endregion

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only an Errors change is forwarded, and it is re-raised with this object as sender;
            // changes to other properties are dropped.
            if (e.PropertyName == nameof(Errors))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Errors)));
            }
        }

        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region IQueryService Implementation

        /// <summary>
        /// Matches T by exact type, so asking for a base type or an interface returns an empty
        /// result rather than either service.
        /// </summary>
        public QueryResult<T> QueryService<T>() where T : class
        {
            if (typeof(T) == typeof(ValidAliasService))
            {
                return new QueryResult<T>(_validAliasService as T);
            }

            if (typeof(T) == typeof(FormulaCompletionItemService))
            {
                return new QueryResult<T>(_completionService as T);
            }

            return new QueryResult<T>();
        }

        #endregion
    }
}
