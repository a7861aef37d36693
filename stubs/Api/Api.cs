/*
 * Replacement for the editor's Api module, which is not part of this repository: the base of the
 * browser's observable classes, the command type of its view model, and the document that the
 * host hands in. Only the members that the browser library calls are here.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace Api
{
    /// <summary>
    /// Base of the classes that the views bind to; raises PropertyChanged through Notify.
    /// </summary>
    public class ObservableObject : INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Tells the bindings that a property changed.
        /// </summary>
        /// <param name="propertyName">Name of the changed property</param>
        protected void Notify(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A command that runs a delegate when its predicate allows it.
    /// </summary>
    public class ModelCommand : ICommand
    {
        /// <summary>
        /// What the command runs.
        /// </summary>
        private readonly Action<object> _execute;

        /// <summary>
        /// Whether the command may run for a parameter.
        /// </summary>
        private readonly Func<object, bool> _canExecute;

        /// <summary>
        /// Initializes a new instance of the ModelCommand class.
        /// </summary>
        /// <param name="execute">What the command runs</param>
        /// <param name="canExecute">Whether the command may run for a parameter</param>
        public ModelCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// Never raised: the answer of CanExecute depends on its parameter alone.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        /// <summary>
        /// Asks the predicate whether the command may run.
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <returns>The predicate's answer</returns>
        public bool CanExecute(object parameter)
        {
            return _canExecute(parameter);
        }

        /// <summary>
        /// Runs the command.
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }

    /// <summary>
    /// The host's title document.
    /// </summary>
    public interface IDocument
    {
        /// <summary>
        /// Gets the workspace that holds the title's objects.
        /// </summary>
        IWorkSpace WorkSpace { get; }

        /// <summary>
        /// Gets a value indicating whether 3D graphics objects can be added.
        /// </summary>
        bool Is3DObjectEnable { get; }

        /// <summary>
        /// Starts recording a document action; called before every change the browser asks for.
        /// </summary>
        void PrepareDoAction();
    }

    /// <summary>
    /// The objects of the document's title.
    /// </summary>
    public interface IWorkSpace
    {
        /// <summary>
        /// Gets the number of objects in the workspace.
        /// </summary>
        /// <returns>The object count</returns>
        int GetObjectCount();

        /// <summary>
        /// Gets the index of the selected title.
        /// </summary>
        /// <returns>The selected index</returns>
        int GetSelectIndex();
    }
}
