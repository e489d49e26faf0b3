using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;

namespace Almeto.Mvvm
{
    /// <summary>
    /// A command whose CanExecute asks a function of its source, and whose CanExecuteChanged is
    /// raised whenever the source announces a change of one of the watched properties.
    /// </summary>
    public class PropertyWatcherCommand<TSource, TParameter>
        : ICommand
        where TSource : INotifyPropertyChanged
    {
        #region Fields
        private readonly Action<TParameter> _execute;
        private readonly TSource _source;
        private readonly Func<TSource, Boolean> _canExecute;
        private readonly String[] _watchedPropertyNames;
        #endregion

        #region Constructors
        public PropertyWatcherCommand(Action<TParameter> execute, TSource source, Func<TSource, Boolean> canExecute,
            params Expression<Func<TSource, Object>>[] watchedProperties)
        {
            _execute = execute;
            _source = source;
            _canExecute = canExecute;
            // Names are resolved once, here. A watched expression that is not a member access
            // throws at construction, not when the property changes.
            _watchedPropertyNames = watchedProperties.Select(GetPropertyName).ToArray();
            // This subscription is never removed, so the source keeps the command reachable for as
            // long as the source lives.
            _source.PropertyChanged += OnSourcePropertyChanged;
        }
        #endregion

        #region ICommand
        public event EventHandler CanExecuteChanged;

        public Boolean CanExecute(Object parameter)
        {
            return _canExecute(_source);
        }

        public void Execute(Object parameter)
        {
            // A parameter of another type throws here. So does null when TParameter is a
            // non-nullable value type.
            _execute((TParameter)parameter);
        }
        #endregion

        #region Methods
        private void OnSourcePropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            var handler = CanExecuteChanged;
            // Only the exact names listed count. A null or empty PropertyName matches none of
            // them, so it raises nothing.
            if (handler != null && _watchedPropertyNames.Contains(e.PropertyName))
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// A value type property comes wrapped in a Convert to Object.
        /// </summary>
        private static String GetPropertyName(Expression<Func<TSource, Object>> property)
        {
            var body = property.Body;
            var convert = body as UnaryExpression;
            if (convert != null)
                body = convert.Operand;
            // For a chain such as x => x.A.B only the last name, B, is kept. An expression like x
            // => x fails this cast.
            return ((MemberExpression)body).Member.Name;
        }
        #endregion
    }

    /// <summary>
    /// A PropertyWatcherCommand whose action takes no parameter.
    /// </summary>
    public class PropertyWatcherCommand<TSource>
        : PropertyWatcherCommand<TSource, Object>
        where TSource : INotifyPropertyChanged
    {
        #region Constructors
        /// <summary>
        /// The base action drops its parameter, so Execute accepts any argument, null included.
        /// </summary>
        public PropertyWatcherCommand(Action execute, TSource source, Func<TSource, Boolean> canExecute,
            params Expression<Func<TSource, Object>>[] watchedProperties)
            : base((parameter) => execute(), source, canExecute, watchedProperties)
        { }
        #endregion
    }
}
