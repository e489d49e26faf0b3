// Stand-in for Prism 4's NotificationObject (Microsoft.Practices.Prism.ViewModel), which NuGet
// does not serve here. It holds only the members that the domain model calls.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Microsoft.Practices.Prism.ViewModel
{
    /// <summary>
    /// Base class for objects that announce changes to their properties.
    /// </summary>
    public abstract class NotificationObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the name of the property that the lambda reads, as in
        /// () => Nome or () => this.Valor.
        /// </summary>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            var name = ((MemberExpression)propertyExpression.Body).Member.Name;
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }
    }
}
