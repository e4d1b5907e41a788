using System;
using System.Linq.Expressions;
using System.ComponentModel;
namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// ViewModelBase. General use for your view model. You can do normal data binding to a viewmodel.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Convenience method to allow for firing <c>INotifyPropertyChanged.PropertyChanged</c> using a linq expression. 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyExpression"></param>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            // PropertyChanged is null while nothing is subscribed, so raising it unchecked would
            // throw.
            if (null != PropertyChanged)
                PropertyChanged(this, new PropertyChangedEventArgs(GetPropertyName(propertyExpression)));
        }

        internal protected string GetPropertyName<T>(Expression<Func<T>> expression)
        {
            Verifier.VerifyArgumentIsNotNull(expression, "expression");
            // Only a plain member access such as () => Title has a MemberExpression body; any
            // other lambda leaves body null here.
            var body = expression.Body as MemberExpression;
            Verifier.VerifyValueIsNotNull(body, "memberExpression");
            // For () => Title this returns "Title".
            return body.Member.Name;
        }
    }
}
