/*
 * Holds a sequence of undo states and their values as one list that a data contract serializer can
 * write and read under the "Project" namespace.
 */
using System;
using System.Collections.Generic;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.UndoSerialization;
using System.Runtime.Serialization;

namespace BcfEditor.Core.Models
{
	/// <summary>
	/// Because the list is typed as object, each runtime type stored in it must appear as a
	/// KnownType, or serializing or reading it fails.
	/// </summary>
	[CollectionDataContract(Namespace="Project")]
	[KnownType(typeof(BcfChildRowAddedState))]
	[KnownType(typeof(BcfChildRowRemovedState))]
	[KnownType(typeof(BcfChildRowsSortState))]
	[KnownType(typeof(BcfTableSortState))]
	[KnownType(typeof(BcfParentRowSetState))]
	[KnownType(typeof(BcfStateIdState))]
	[KnownType(typeof(BcfRowAddedState))]
	[KnownType(typeof(BcfRowDeletedState))]
	[KnownType(typeof(BcfValueChangedState))]
	[KnownType(typeof(BcfValueChangedState))]
	[KnownType(typeof(BcfAsyncOption))]
	[KnownType(typeof(BcfRelationRule))]
	[KnownType(typeof(bool))]
	[KnownType(typeof(Guid))]
	[KnownType(typeof(Guid?))]
	[KnownType(typeof(int))]
	[KnownType(typeof(int?))]
	[KnownType(typeof(Modifier))]
	[KnownType(typeof(string))]
	[KnownType(typeof(string[]))]
	public class ProjectUndoItems : List<object>
	{}
}
