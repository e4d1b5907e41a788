/*
 * A base for view models that raise PropertyChanged from a lambda such as () => Title instead of a
 * string literal, so the name follows renames.
 */
namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    using NationalInstruments.Core;
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;

    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(GetPropertyName(propertyExpression)));
            }
        }

        /// <summary>
        /// Reads the member name from the lambda body. () =&gt; Title yields "Title", and () =&gt;
        /// Title.Length yields "Length", the outermost member. A body such as () =&gt; 5 is not a
        /// member access and fails the check below.
        /// </summary>
        protected internal string GetPropertyName<T>(Expression<Func<T>> expression)
        {
            Verifier.VerifyArgumentIsNotNull(expression, "expression");
            var memberExpression = expression.Body as MemberExpression;
            Verifier.VerifyValueIsNotNull(memberExpression, "memberExpression");
            return memberExpression.Member.Name;
        }
    }
}
