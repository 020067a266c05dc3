using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Base of the editor's row view models; derived classes hide ViewManager and Table with typed
    /// ones.
    /// </summary>
    public abstract class EditorRowViewBase : BcfCommonRowView
    {
        private static readonly Microsoft.CSharp.CSharpCodeProvider CsProvider = new Microsoft.CSharp.CSharpCodeProvider();

        protected EditorRowViewBase(BcfRowViewBuilder builder) : base(builder) { }

        [Browsable(false)]
        public ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        [Browsable(false)]
        public BcfTable Table => Repository.Table;

        /// <summary>
        /// Names the compiled function code uses without a parameter of that name: those the
        /// compiler quotes in its errors (e.g. 'price' in "The name 'price' does not exist in the
        /// current context") that also stand in the code as an identifier. Empty when the code was
        /// not compiled.
        /// </summary>
        protected static string[] GetUndeclaredNames(BcfExpression compiledFunction)
        {
            if (compiledFunction?.Code == null)
                return BcfArrayHelper.Empty<string>();
            return compiledFunction.Diagnostics
                .SelectMany(d => Regex.Matches(d, @"'([\p{L}_][\p{L}\p{Nd}_]*)'").Cast<Match>().Select(m => m.Groups[1].Value))
                .Where(n => CsProvider.IsValidIdentifier(n) && Regex.IsMatch(compiledFunction.Code, @"(?<![\w.@])" + n + @"\b"))
                .Distinct()
                .ToArray();
        }
    }
}
