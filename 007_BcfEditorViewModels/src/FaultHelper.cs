/*
 * Filters a view manager's faults by category and exposes them through a WinForms BindingSource.
 * Four flags, all true at first, choose which categories pass. Setting any flag reapplies the
 * filter on the fault view collection. Discard disposes the binding source and the collection,
 * then drops its references.
 */
using System;
using BcfEditor.Core;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;
using System.Windows.Forms;

namespace BcfEditor.ViewModels
{
    public sealed class FaultHelper
    {
        private ProjectViewManager _viewManager;
        private BindingSource _bindingSource;

        private Boolean _showCodeGenerationIssues = true;
        private Boolean _showReliabilityIssues = true;
        private Boolean _showPerformanceIssues = true;
        private Boolean _showFatalIssues = true;

        public FaultHelper(ProjectViewManager viewManager)
        {
            _viewManager = viewManager;

            // Filter is handed to the collection as the predicate that decides which faults are
            // shown.
            FaultViewCollection = new BcfFaultViewCollection(viewManager, Filter, null);
            _bindingSource = new BindingSource(FaultViewCollection, null);
        }

        private bool Filter(BcfFault fault)
        {
            // Faults whose message is not a ProjectFaultMessage always pass, whatever the flags.
            if (!(fault.Message is ProjectFaultMessage faultMessage))
            {
                return true;
            }

            // A fault passes if any of its categories is enabled. For example, a fault marked both
            // Reliability and Performance stays visible while either flag is on.
            if (ShowFatalIssues && faultMessage.Fatal)
            {
                return true;
            }

            if (ShowCodeGenerationIssues && faultMessage.CodeGeneration)
            {
                return true;
            }

            if (ShowReliabilityIssues && faultMessage.Reliability)
            {
                return true;
            }

            if (ShowPerformanceIssues && faultMessage.Performance)
            {
                return true;
            }

            // Also reached by a project message with no category set.
            return false;
        }

        public bool ShowFatalIssues
        {
            get { return _showFatalIssues; }
            set
            {
                _showFatalIssues = value;
                // Each setter reapplies the filter at once, so changing several flags filters once
                // per change.
                FaultViewCollection.ApplyFilter();
            }
        }

        public bool ShowCodeGenerationIssues
        {
            get { return _showCodeGenerationIssues; }
            set
            {
                _showCodeGenerationIssues = value;
                FaultViewCollection.ApplyFilter();
            }
        }

        public bool ShowReliabilityIssues
        {
            get { return _showReliabilityIssues; }
            set
            {
                _showReliabilityIssues = value;
                FaultViewCollection.ApplyFilter();
            }
        }

        public bool ShowPerformanceIssues
        {
            get { return _showPerformanceIssues; }
            set
            {
                _showPerformanceIssues = value;
                FaultViewCollection.ApplyFilter();
            }
        }

        public BindingSource BindingSource => _bindingSource;

        public BcfFaultViewCollection FaultViewCollection { get; set; }

        public void Discard()
        {
            // The null check makes a second Discard call do nothing.
            if (FaultViewCollection != null)
            {
                // The binding source is disposed before the collection it wraps.
                BindingSource.Dispose();
                _bindingSource = null;
                FaultViewCollection.Dispose();
                FaultViewCollection = null;

                _viewManager = null;
            }
        }
    }
}
