/*
 * Shows rule option properties in a grid bound to the view manager, and ties the add and delete
 * commands to a toolbar button and context menu item each.
 */
using BcfEditor.Core;
using BcfEditor.ViewModels;

namespace BcfEditor.Views
{
    public partial class RuleOptionsPropertyTableView : ViewBase
    {
        /// <summary>
        /// Only builds the controls; no commands are registered on this path.
        /// </summary>
        public RuleOptionsPropertyTableView() => InitializeComponent();

        public RuleOptionsPropertyTableView(ProjectViewManager viewManager) :
            base(viewManager)
        {
            // Has to run first, since the buttons and menu items registered below are created
            // here.
            InitializeComponent();

            var cmd = ViewManager.CommandManager;
            cmd.RegisterUiCommand(ProjectCommands.AddRuleOptionsProperty, tsbNewBehavior, ctxAdd);

            cmd.RegisterUiCommand(ProjectCommands.DeleteRuleOptionsProperty, tsbDeleteBehavior, ctxDelete);
        }

        protected override void Showing(Controls.AutoCompleteTextBoxEditingControl textbox,
            System.Windows.Forms.DataGridViewColumn owningColumn)
        {
            base.Showing(textbox, owningColumn);
        }
    }
}
