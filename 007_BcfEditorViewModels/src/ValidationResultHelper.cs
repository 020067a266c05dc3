/*
 * Shows validation results through a BindingSource that wraps a BcfValidatorResultTableView built
 * with this class's Filter method. Four Show flags pick which message categories pass, and each
 * setter reapplies the filter at once. ShowEditorStatistic switches statistics on the shared
 * project data set, and Discard releases the binding source and view.
 */
using BcfEditor.Core.Validators;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels {
  public sealed class ValidationResultHelper {

    private ProjectViewManager viewManagerField;

    public ValidationResultHelper(ProjectViewManager viewManager) {
      viewManagerField = viewManager;
      validatorResultDataTableViewField = new BcfValidatorResultTableView(viewManager, Filter);
      bindingSourceField = new System.Windows.Forms.BindingSource(validatorResultDataTableViewField, null);
    }

    /// <summary>
    /// A result passes when any enabled flag matches a category on its message; e.g. a message
    /// marked only Performance hides when ShowPerformanceIssues is false, but one marked Fatal and
    /// Performance still shows through ShowFatalIssues.
    /// </summary>
    private bool Filter(BcfValidatorResult result) {
      var message = result.CellContent.Message as ProjectValidatorMessage;
      // Results without a ProjectValidatorMessage carry no category, so they always show.
      if (message == null)
        return true;

      if (ShowFatalIssues && message.Fatal)
        return true;
      if (ShowCodeGenerationIssues && message.CodeGeneration)
        return true;
      if (ShowReliabilityIssues && message.Reliability)
        return true;
      if (ShowPerformanceIssues && message.Performance)
        return true;

      return false;
    }

    private bool showCodeGenerationIssuesField = true;
    public bool ShowFatalIssues {
      get { return showFatalIssuesField; }
      set {
        showFatalIssuesField = value;
        validatorResultDataTableViewField.ApplyFilter();
      }
    }

    public bool ShowCodeGenerationIssues {
      get { return showCodeGenerationIssuesField; }
      set {
        showCodeGenerationIssuesField = value;
        validatorResultDataTableViewField.ApplyFilter();
      }
    }

    private bool showReliabilityIssuesField = true;
    public bool ShowReliabilityIssues {
      get { return showReliabilityIssuesField; }
      set {
        showReliabilityIssuesField = value;
        validatorResultDataTableViewField.ApplyFilter();
      }
    }

    private bool showPerformanceIssuesField = true;
    public bool ShowPerformanceIssues {
      get { return showPerformanceIssuesField; }
      set {
        showPerformanceIssuesField = value;
        validatorResultDataTableViewField.ApplyFilter();
      }
    }

    private bool showFatalIssuesField = true;

    public bool ShowEditorStatistic {
      get { return viewManagerField.ProjectDataSet.EditorStatisticAttached; }
      set {
        // Detaching first means setting true while attached detaches and reattaches, and setting
        // false only detaches.
        if (viewManagerField.ProjectDataSet.EditorStatisticAttached) {
          viewManagerField.ProjectDataSet.DetachStatistic();
        }
        if (value) {
          viewManagerField.ProjectDataSet.AttachStatistic();
        }
      }
    }

    private System.Windows.Forms.BindingSource bindingSourceField;
    public System.Windows.Forms.BindingSource BindingSource {
      get { return bindingSourceField; }
    }

    private BcfValidatorResultTableView validatorResultDataTableViewField;

    /// <summary>
    /// The null check makes a second call do nothing; the Show setters must not run afterwards,
    /// since they use the view field.
    /// </summary>
    public void Discard() {
      if (validatorResultDataTableViewField != null) {
        BindingSource.Dispose();
        bindingSourceField = null;
        validatorResultDataTableViewField.Dispose();
        validatorResultDataTableViewField = null;
        viewManagerField = null;
      }
    }

  }

}
