/*
 * Wraps an action with optional enabled and checked predicates. Update turns the predicates into
 * the Enabled and Checked properties, while Execute evaluates CanExecuteFunc again itself and lets
 * Executing handlers cancel before the action runs. Dispose drops the event handlers and all
 * delegates, after which Execute does nothing and Update reports disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

namespace BcfEditor.Util
{
    public class Command : IDisposable
    {
        public Command(Action executeAction = null, Func<bool> canExecuteFunc = null, Func<bool> isCheckedFunc = null)
        {
            ExecuteAction = executeAction;
            CanExecuteFunc = canExecuteFunc;
            IsCheckedFunc = isCheckedFunc;
        }

        public bool Enabled { get; set; }
        public bool Checked { get; set; }
        
        public Action ExecuteAction { get; set; }

        public Func<bool> CanExecuteFunc { get; set; }

        public Func<bool> IsCheckedFunc { get; set; }

        public void Update(bool forceDisabled)
        {
            // Enabled needs no forced disable, an action, and a passing predicate; a missing
            // predicate counts as true.
            Enabled = !forceDisabled && ExecuteAction != null && (CanExecuteFunc == null || CanExecuteFunc());

            // When forced off, Checked keeps its previous value, so a checked toggle stays checked
            // while disabled.
            if (!forceDisabled)
            {
                Checked = IsCheckedFunc != null && IsCheckedFunc();
            }
        }

        public void Execute()
        {
            if (ExecuteAction == null)
                return;

            // The predicate is evaluated here rather than read from Enabled, so the result does
            // not depend on when Update last ran.
            if (!CanExecute())
                return;

            CancelEventArgs e = new CancelEventArgs();
            OnExecuting(e);
            if (e.Cancel)
                return;

            ExecuteAction();
        }

        private void CommandTaskCompleted(Task commandTask)
        {
            throw commandTask.Exception;
        }

        protected bool CanExecute()
        {
            return CanExecuteFunc == null || CanExecuteFunc();
        }
        
        public event CancelEventHandler Executing;

        protected virtual void OnExecuting(CancelEventArgs e)
        {
            Executing?.Invoke(this, e);
        }

        #region Subitems

        public virtual IEnumerable<object> GetSubItems()
        {
            return new object[0];
        }

        #endregion

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Executing = null;
                
                ExecuteAction = null;
                CanExecuteFunc = null;
                IsCheckedFunc = null;
            }
        }

        #endregion
    }
}
