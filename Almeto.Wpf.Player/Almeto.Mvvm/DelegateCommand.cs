using System;
using System.Windows.Input;

namespace Almeto.Mvvm
{
    /// <summary>
    /// A command that runs an action and can always execute.
    /// </summary>
    public class DelegateCommand
        : ICommand
    {
        #region Fields
        private readonly Action _execute;
        #endregion

        #region Constructors
        public DelegateCommand(Action execute)
        {
            _execute = execute;
        }
        #endregion

        #region ICommand
        /// <summary>
        /// Never raised: the command can always execute.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public Boolean CanExecute(Object parameter)
        {
            return true;
        }

        public void Execute(Object parameter)
        {
            _execute();
        }
        #endregion
    }
}
