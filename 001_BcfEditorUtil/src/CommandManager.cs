/*
 * Links each enum key to a Command and to the WinForms controls that trigger it, and keeps those
 * controls' state in step with the command. Each control gets an adapter, chosen by the control's
 * exact runtime type from a table filled in the constructor, and the adapter's handler is attached
 * on registration. After WireUp, every Application.Idle pass reads each command's Enabled and
 * Checked values and pushes them to its adapters. A command must be added before controls are
 * registered for it. Dispose detaches the idle handler and the adapters, then disposes the
 * commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace BcfEditor.Util
{
    public class CommandManager<TCommandEnum> : IDisposable
    {
        private readonly Dictionary<TCommandEnum, Command> _commands = new Dictionary<TCommandEnum, Command>();
        private readonly Dictionary<TCommandEnum, List<IUiCommandAdapter>> _commandUi = new Dictionary<TCommandEnum, List<IUiCommandAdapter>>();
        /// <summary>
        /// Keys are exact control types, so a control whose type derives from a registered type is
        /// not matched unless it is registered itself.
        /// </summary>
        private readonly Dictionary<Type, Type> _uiAdapter = new Dictionary<Type, Type>();

        public CommandManager()
        {
            RegisterUiAdapter<ToolStripMenuItem, ToolStripMenuItemCommandAdapter>();
            RegisterUiAdapter<ToolStripButton, ToolStripButtonCommandAdapter>();
            RegisterUiAdapter<ToolStripSplitButton, ToolStripSplitButtonCommandAdapter>();
            RegisterUiAdapter<ToolStripDropDownButton, ToolStripDropDownCommandListCommandAdapter>();
            RegisterUiAdapter<TextBox, TextBoxCommandAdapter>();
            RegisterUiAdapter<Button, ButtonCommandAdapter>();
        }

        public Dictionary<TCommandEnum, Command> Commands
        {
            get { return _commands; }
        }

        public void WireUp()
        {
            Application.Idle += ApplicationIdle;
        }

        private void UnWire()
        {
            Application.Idle -= ApplicationIdle;
        }

        public void AddCommand(TCommandEnum key, Command command)
        {
            // Forwarding every command's Executing through the manager's own event lets one
            // subscriber cancel any command.
            command.Executing += command_Executing;
            
            // Dictionary.Add throws on a duplicate key.
            Commands.Add(key, command);
            _commandUi.Add(key, new List<IUiCommandAdapter>());
        }

        private void command_Executing(object sender, CancelEventArgs e)
        {
            OnExecuting(e);
        }

        public event CancelEventHandler Executing;

        protected virtual void OnExecuting(CancelEventArgs e)
        {
            Executing?.Invoke(this, e);
        }

        public void RegisterUiAdapter<TUiElement, TUiAdapter>() where TUiAdapter : IUiCommandAdapter
        {
            _uiAdapter.Add(typeof(TUiElement), typeof(TUiAdapter));
        }

        public void RegisterUiCommand(TCommandEnum key, object uiElement, IUiCommandAdapter adapter = null)
        {
            // This lookup runs even when an adapter is passed in, so the element's type must still
            // be registered.
            var adapterType = _uiAdapter[uiElement.GetType()];

            if (adapter == null)
            {
                // The adapter type needs a constructor taking the element and then the Command.
                adapter = (IUiCommandAdapter)Activator.CreateInstance(adapterType, uiElement, Commands[key]);
            }
            
            adapter.AddHandler();

            _commandUi[key].Add(adapter);
        }

        public void RegisterUiCommand(TCommandEnum key, params object[] uiElement)
        {
            foreach (var uiElem in uiElement)
            {
                RegisterUiCommand(key, uiElem);
            }
        }

        public void UnRegisterUiCommand(TCommandEnum key, object uiElement)
        {
            // Matching is by reference, and First throws InvalidOperationException if the element
            // was never registered under this key.
            var adapter = _commandUi[key].First(a => a.UiElement == uiElement);
            adapter.RemoveHandler();
            _commandUi[key].Remove(adapter);
        }

        public void UpdateVisualState()
        {
            // Every enum value must already have a command, otherwise Commands[key] throws
            // KeyNotFoundException.
            foreach (TCommandEnum key in Enum.GetValues(typeof(TCommandEnum)))
            {
                var command = Commands[key];
                
                command.Update(false);

                bool commandEnabled = command.Enabled;
                bool commandChecked = command.Checked;

                foreach (IUiCommandAdapter uiCommand in _commandUi[key])
                {
                    uiCommand.UpdateState(commandEnabled, commandChecked);
                }
            }
        }

        private void ApplicationIdle(object sender, EventArgs e)
        {
            UpdateVisualState();
        }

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
                UnWire();
                foreach (var ui in _commandUi.Where(e => e.Value.Count != 0))
                {
                    // The list is copied because UnRegisterUiCommand removes entries from it
                    // during the loop.
                    foreach (var commandAdapter in ui.Value.ToArray())
                    {
                        UnRegisterUiCommand(ui.Key, commandAdapter.UiElement);
                    }
                }
                _commandUi.Clear();

                foreach (var command in Commands)
                {
                    command.Value.Dispose();
                }
                
                Commands.Clear();

                _uiAdapter.Clear();
            }
        }

        #endregion
    }
}
