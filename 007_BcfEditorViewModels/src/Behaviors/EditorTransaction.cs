/*
 * Runs an editor change as a BcfTransaction that records the view manager's navigation state
 * before and after the change. For a top-level transaction, the wait cursor shows from
 * construction until the commit or rollback completes. Sub-transactions leave both the cursor and
 * the state records alone. Commit can take an action that runs just before the after-state
 * snapshot is taken.
 */
using System;
using System.Windows.Forms;
using BcfEditor.Core.Behaviors;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;

namespace BcfEditor.ViewModels.Behaviors
{
    public class EditorTransaction : BcfTransaction
    {
        private Action _beforeNavigationSnapShotAction;

        public EditorTransaction(ProjectDataSet dataSet, EditorTransactionBuilder builder) : base(dataSet, builder)
        {
            var vm = dataSet.ViewManager as ProjectViewManager;

            // Without a live ProjectViewManager, ViewManager stays null and no navigation state is
            // recorded. The cursor is also left unchanged.
            if (vm == null || vm.IsDisposed)
            {
                return;
            }

            ViewManager = vm;

            if (!IsSubTransaction && ViewManager != null)
            {
                Cursor.Current = Cursors.WaitCursor;

                Info.StateBeforeTransaction = ViewManager.CreateNavigationStateRecord();
            }
        }

        public ProjectViewManager ViewManager { get; set; }

        protected override void OnCommit()
        {
            // Compute(true) runs first so that ItemCount reflects the changes. A transaction that
            // changed nothing is then rolled back.
            Compute(true);

            if (ItemCount == 0)
            {
                Rollback();
            }
        }

        public void Commit(Action beforeNavigationSnapShotAction)
        {
            // Stored before Commit so that OnBeforeCommitComplete can invoke it ahead of the
            // snapshot.
            _beforeNavigationSnapShotAction = beforeNavigationSnapShotAction;
            Commit();
        }

        /// <summary>
        /// Assumes the base Info is an EditorTransactionInfo; the cast throws otherwise.
        /// </summary>
        public new EditorTransactionInfo Info => (EditorTransactionInfo)base.Info;

        protected override void OnBeforeCommitComplete()
        {
            base.OnBeforeCommitComplete();

            if (!IsSubTransaction && ViewManager != null)
            {
                // Runs before the snapshot, so any navigation the action performs ends up in
                // StateAfterTransaction.
                _beforeNavigationSnapShotAction?.Invoke();

                Info.StateAfterTransaction = ViewManager.CreateNavigationStateRecord();
            }
        }

        protected override void OnRollbackComplete()
        {
            base.OnRollbackComplete();

            if (!IsSubTransaction)
            {
                Cursor.Current = Cursors.Default;
            }
        }

        protected override void OnCommitComplete()
        {
            base.OnCommitComplete();

            if (!IsSubTransaction)
            {
                Cursor.Current = Cursors.Default;
            }
        }

        protected override void OnDiscard()
        {
            base.OnDiscard();

            // Drops the references to the caller's action and to the view manager.
            _beforeNavigationSnapShotAction = null;
            ViewManager = null;
        }
    }
}
