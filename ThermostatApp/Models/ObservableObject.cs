/*
 * Raises PropertyChanged with a member name read from a lambda rather than typed as a string. The
 * two instance overloads and the extension method each pass their lambda to MemberName and hand
 * the result to OnPropertyChanged, which fires the event only when a handler is attached.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace ThermostatApp.Models
{
    /// <summary>
    /// Base of the bindable models and view models: raises PropertyChanged with the name of the member
    /// that the given lambda reads, e.g. RaisePropertyChanged(v => IsBusy).
    /// </summary>
    public class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(Expression<Func<object, object>> property)
        {
            OnPropertyChanged(ObservableObjectExtensions.MemberName(property));
        }

        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            OnPropertyChanged(ObservableObjectExtensions.MemberName(property));
        }

        internal void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public static class ObservableObjectExtensions
    {
        public static void RaisePropertyChanged<T, TProp>(this T obj, Expression<Func<T, TProp>> property) where T : ObservableObject
        {
            obj.OnPropertyChanged(MemberName(property));
        }

        /// <summary>
        /// For v =&gt; IsBusy as a Func&lt;object, object&gt; the bool is boxed, so the body is a
        /// Convert node whose Operand is the member access; unwrapping it gives "IsBusy". A body
        /// that is not a member access, such as a method call, yields null as the name.
        /// </summary>
        internal static string MemberName(LambdaExpression property)
        {
            var body = property.Body;
            if (body is UnaryExpression unary)
            {
                body = unary.Operand;
            }
            return (body as MemberExpression)?.Member.Name;
        }
    }
}
