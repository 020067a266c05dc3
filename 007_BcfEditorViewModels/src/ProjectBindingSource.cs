/*
 * Generic binding source that gives the base class's table view, row view, row and view manager
 * their concrete types, and runs the type browser for behavior and type-name cells. Both
 * BrowseBehavior overloads build TypeBrowserEventArgs, raise them through
 * ViewManager.OnBrowseType, and on a usable result pass a type name to the caller's setter. On
 * cancel, on no result, or when the result's namespace is unknown, nothing is set.
 */
using BcfEditor.Core;
using BcfEditor.Core.CodeGenerators;
using BcfEditor.Core.Models;
using BcfEditor.Core.Reflector;
using BcfEditor.Core.Types;
using BcfEditor.Util;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;
using MelbeBex.ViewModel.Forms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BcfEditor.ViewModels
{
  public class ProjectBindingSource<TTableView, TRowView, TRow> : ProjectBindingSourceBase
    where TTableView : BcfTableViewBase<TRowView>
    where TRowView : BcfRowView
    where TRow : BcfRow
  {
    public ProjectBindingSource(BcfBindingSourceBuilder builder) : base(builder) { }

    public new TTableView CurrentTableView
    {
      get { return (TTableView)base.CurrentTableView; }
    }

    public new TTableView List
    {
      get { return (TTableView)base.List; }
    }

    public new TRowView CurrentRowView
    {
      get { return (TRowView)base.CurrentRowView; }
      set { base.CurrentRowView = value; }
    }

    public new TRow CurrentRow
    {
      get { return (TRow)base.CurrentRow; }
    }

    new public ProjectViewManager ViewManager
    {
      get { return (ProjectViewManager)base.ViewManager; }
    }

    public void BrowseBehavior<TBehaviorItem>(string input, Action<string> typeNameSetter, bool requireDefaultConstructor, string namePrefix)
    {
      // The type system comes from the first data set row; Enumerable.First throws
      // InvalidOperationException when the data set table is empty.
      TypeSystem typeSystem = ViewManager.ProjectDataSet.DataSetTable.First().TypeSystem;
      List<string> constraintErrorList;

      // One flag drives both DefaultConstructor and NonAbstract, and the only constraint is the
      // compiled TBehaviorItem type.
      TypeBrowserEventArgs eventArgs = new TypeBrowserEventArgs
      {
        DefaultConstructor = requireDefaultConstructor,
        NonAbstract = requireDefaultConstructor,
        TypeConstraints = new[] { typeSystem.Compile(
          typeof(TBehaviorItem).FullName,
          out constraintErrorList) },
        Input = input,
        NamePrefix = namePrefix
      };

      // If compiling the constraint type reports errors, the browser is never shown.
      if (constraintErrorList.Count > 0)
        return;

      ViewManager.OnBrowseType(eventArgs);

      if (eventArgs.Cancel)
        return;

      if (eventArgs.Result == null)
        return;

      if (!typeSystem.Namespaces.ContainsKey(eventArgs.Result.Namespace))
        return;

      // Only namespaces whose flag in ViewManager.TypeSystem.Namespaces is true are passed to the
      // result's ToString.
      string[] activeNamespaces = (
        from kvp in ViewManager.TypeSystem.Namespaces
        where kvp.Value
        select kvp.Key).ToArray();
      typeNameSetter(eventArgs.Result.ToString(activeNamespaces));
    }

    public void BrowseBehavior(string input, Action<string> typeNameSetter, string typeName, bool defaultConstructor, bool nonAbstract, string namePrefix)
    {
      TypeSystem typeSystem = ViewManager.ProjectDataSet.DataSetTable.First().TypeSystem;
      TypeBrowserEventArgs eventArgs = new TypeBrowserEventArgs
      {
        DefaultConstructor = defaultConstructor,
        Input = input,
        NonAbstract = nonAbstract,
        NamePrefix = namePrefix
      };

      // With a null typeName the browser gets no constraint; a name that is not registered returns
      // before the browser opens.
      if (typeName != null)
      {
        if (!typeSystem.FullNameRegister.ContainsKey(typeName))
          return;
        eventArgs.TypeConstraints = new[] { typeSystem.FullNameRegister[typeName] };
      }

      ViewManager.OnBrowseType(eventArgs);

      if (eventArgs.Cancel)
        return;

      // When no type is picked, non-empty free text from StringResult is handed to the setter
      // unchanged; empty text sets nothing.
      if (eventArgs.Result == null)
      {
        if (!string.IsNullOrEmpty(eventArgs.StringResult))
          typeNameSetter(eventArgs.StringResult);
      }
      else
      {
        if (typeSystem.Namespaces.ContainsKey(eventArgs.Result.Namespace))
        {
          string[] namespaces = (from kvp in ViewManager.TypeSystem.Namespaces where kvp.Value select kvp.Key).ToArray();
          typeNameSetter(eventArgs.Result.ToString(namespaces));
        }
      }
    }
  }
}
