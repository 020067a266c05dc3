/*
 * Shows relation option properties in a grid bound to the view manager, and ties the add and
 * delete commands to a toolbar button and context menu item each.
 */
using BcfEditor.Core;
using BcfEditor.ViewModels;

namespace BcfEditor.Views
{
    public partial class RelationOptionsPropertyTableView : ViewBase
    {
        /// <summary>
        /// Only builds the controls; no commands are registered on this path.
        /// </summary>
        public RelationOptionsPropertyTableView() => InitializeComponent();

        public RelationOptionsPropertyTableView(ProjectViewManager viewManager) :
            base(viewManager)
        {
            // Has to run before registration, because it creates the buttons and menu items passed
            // below.
            InitializeComponent();

            var cmd = ViewManager.CommandManager;
            cmd.RegisterUiCommand(ProjectCommands.AddRelationOptionsProperty, tsbNewBehavior, ctxAdd);

            cmd.RegisterUiCommand(ProjectCommands.DeleteRelationOptionsProperty, tsbDeleteBehavior, ctxDelete);
        }

        protected override void Showing(Controls.AutoCompleteTextBoxEditingControl textbox,
            System.Windows.Forms.DataGridViewColumn owningColumn)
        {
            base.Showing(textbox, owningColumn);
        }
    }
}
