/*
 * Strongly typed row and table wrappers for the project's assembly and namespace lists, each row
 * linked to a parent DataSetRow through a named relation. Each table caches its BcfColumn objects
 * in InitializeSchemaProperties. Every row property reads or writes its cell through those cached
 * columns, so that method must run before any row property is used. Rows are built through each
 * table's CreateRow override, and GetRowsSorted orders them by Position.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BcfEditor.Core.Models
{
	/// <summary>
	/// A row of the assembly list. AssemblyId and FullName have getters only, so they are read-only
	/// through this class.
	/// </summary>
	public class AssemblyRow : EditorRowBase
	{
		protected internal AssemblyRow(BcfRowBuilder builder) : base(builder) { }

		public new AssemblyTable GetTable()
		{
			return (AssemblyTable)base.GetTable();
		}



		public Guid AssemblyId
		{
			get
			{
				// The unboxing cast throws if the cell holds null, so the id column needs a value
				// before it is read.
				return ((Guid)(this[GetTable().ColumnAssemblyId].Value));
			}
		}

		public Guid DataSetId
		{
			get
			{
				return ((Guid)(this[GetTable().ColumnDataSetId].Value));
			}
			set
			{
				this[GetTable().ColumnDataSetId].Value = value;
			}
		}

		public string Name
		{
			get
			{
				// A null cell comes back as a null string, because a reference cast does not throw
				// on null.
				return ((string)(this[GetTable().ColumnName].Value));
			}
			set
			{
				this[GetTable().ColumnName].Value = value;
			}
		}

		public int IntSequence
		{
			get
			{
				// Like the Guid properties, this unboxing cast needs a non-null cell value.
				return ((int)(this[GetTable().ColumnIntSequence].Value));
			}
			set
			{
				this[GetTable().ColumnIntSequence].Value = value;
			}
		}

		public int Position
		{
			get
			{
				// Position is the key AssemblyTable.GetRowsSorted orders by.
				return ((int)(this[GetTable().ColumnPosition].Value));
			}
			set
			{
				this[GetTable().ColumnPosition].Value = value;
			}
		}

		public string Summary
		{
			get
			{
				return ((string)(this[GetTable().ColumnSummary].Value));
			}
			set
			{
				this[GetTable().ColumnSummary].Value = value;
			}
		}

		public string FullName
		{
			get
			{
				return ((string)(this[GetTable().ColumnFullName].Value));
			}
		}



		public DataSetRow AssembliesInDataSetRow
		{
			get
			{
				// The relation is looked up by name on every access. Setting ParentRow attaches
				// this row to another DataSetRow on the parent side of AssembliesInDataSet.
				return (DataSetRow)GetRelatedRowCell("AssembliesInDataSet").ParentRow;
			}
			set
			{
				GetRelatedRowCell("AssembliesInDataSet").ParentRow = value;
			}
		}
	}



	/// <summary>
	/// Same layout as AssemblyRow but without a FullName column; every property goes through
	/// NamespaceTable's cached columns.
	/// </summary>
	public class NamespaceRow : EditorRowBase
	{
		protected internal NamespaceRow(BcfRowBuilder builder) : base(builder) { }

		public new NamespaceTable GetTable()
		{
			return (NamespaceTable)base.GetTable();
		}



		public Guid NamespaceId
		{
			get
			{
				return ((Guid)(this[GetTable().ColumnNamespaceId].Value));
			}
		}

		public Guid DataSetId
		{
			get
			{
				return ((Guid)(this[GetTable().ColumnDataSetId].Value));
			}
			set
			{
				this[GetTable().ColumnDataSetId].Value = value;
			}
		}

		public string Name
		{
			get
			{
				return ((string)(this[GetTable().ColumnName].Value));
			}
			set
			{
				this[GetTable().ColumnName].Value = value;
			}
		}

		public int IntSequence
		{
			get
			{
				return ((int)(this[GetTable().ColumnIntSequence].Value));
			}
			set
			{
				this[GetTable().ColumnIntSequence].Value = value;
			}
		}

		public int Position
		{
			get
			{
				return ((int)(this[GetTable().ColumnPosition].Value));
			}
			set
			{
				this[GetTable().ColumnPosition].Value = value;
			}
		}

		public string Summary
		{
			get
			{
				return ((string)(this[GetTable().ColumnSummary].Value));
			}
			set
			{
				this[GetTable().ColumnSummary].Value = value;
			}
		}



		public DataSetRow NamespacesInDataSetRow
		{
			get
			{
				// Uses the NamespacesInDataSet relation, the same one NamespaceTable caches as
				// ChildRelationNamespacesInDataSet.
				return (DataSetRow)GetRelatedRowCell("NamespacesInDataSet").ParentRow;
			}
			set
			{
				GetRelatedRowCell("NamespacesInDataSet").ParentRow = value;
			}
		}


	}



	/// <summary>
	/// Table of AssemblyRow items; its column and relation properties stay null until
	/// InitializeSchemaProperties has run.
	/// </summary>
	public class AssemblyTable : EditorTableBase<AssemblyRow>
	{
		public override IEnumerable<BcfRow> GetRowsSorted()
		{
			// OrderBy is stable, so rows sharing a Position keep their table order.
			return this.OrderBy(r => r.Position);
		}

		public BcfColumn ColumnAssemblyId { get; private set; }

		public BcfColumn ColumnDataSetId { get; private set; }

		public BcfColumn ColumnName { get; private set; }

		public BcfColumn ColumnIntSequence { get; private set; }

		public BcfColumn ColumnPosition { get; private set; }

		public BcfColumn ColumnSummary { get; private set; }

		public BcfColumn ColumnFullName { get; private set; }



		public BcfRelation ChildRelationAssembliesInDataSet { get; private set; }



		public void InitializeSchemaProperties()
		{
			// These names must match the schema's column and relation names exactly, since the
			// indexers resolve them by string.
			ColumnAssemblyId = Columns["AssemblyId"];
			ColumnDataSetId = Columns["DataSetId"];
			ColumnName = Columns["Name"];
			ColumnIntSequence = Columns["IntSequence"];
			ColumnPosition = Columns["Position"];
			ColumnSummary = Columns["Summary"];
			ColumnFullName = Columns["FullName"];

			ChildRelationAssembliesInDataSet = ChildRelations["AssembliesInDataSet"];

		}

		public AssemblyTable(BcfTableBuilder builder) : base(builder) { }
		
		protected override AssemblyRow CreateRow(BcfRowBuilder builder)
		{
			return new AssemblyRow(builder);
		}

		/// <summary>
		/// The shorter overloads default initialValues to null and optimistic to true.
		/// </summary>
		public AssemblyRow AddNewRow()
		{
			return AddNewRow(null, true);
		}

		public AssemblyRow AddNewRow(Dictionary<string, object> initialValues)
		{
			return AddNewRow(initialValues, true);
		}

		public AssemblyRow AddNewRow(Dictionary<string, object> initialValues, bool optimistic)
		{
			return (AssemblyRow)base.AddNewRow(initialValues, optimistic);
		}

		public AssemblyRow CreateNewRow()
		{
			return (AssemblyRow)base.CreateNewRow();
		}

		public AssemblyRow Load(object[] values)
		{
			// Calls the two-argument overload with optimistic set to true, which casts the base
			// result to AssemblyRow.
			return (AssemblyRow)Load(values, true);
		}

		public AssemblyRow Load(object[] values, bool optimistic)
		{
			return (AssemblyRow)base.Load(values, optimistic);
		}

	}

	/// <summary>
	/// Mirror of AssemblyTable for namespaces, with no FullName column and the NamespacesInDataSet
	/// relation.
	/// </summary>
	public class NamespaceTable : EditorTableBase<NamespaceRow>
	{
		public override IEnumerable<BcfRow> GetRowsSorted()
		{
			return this.OrderBy(r => r.Position);
		}

		public BcfColumn ColumnNamespaceId { get; private set; }

		public BcfColumn ColumnDataSetId { get; private set; }

		public BcfColumn ColumnName { get; private set; }

		public BcfColumn ColumnIntSequence { get; private set; }

		public BcfColumn ColumnPosition { get; private set; }

		public BcfColumn ColumnSummary { get; private set; }



		public BcfRelation ChildRelationNamespacesInDataSet { get; private set; }



		public void InitializeSchemaProperties()
		{
			ColumnNamespaceId = Columns["NamespaceId"];
			ColumnDataSetId = Columns["DataSetId"];
			ColumnName = Columns["Name"];
			ColumnIntSequence = Columns["IntSequence"];
			ColumnPosition = Columns["Position"];
			ColumnSummary = Columns["Summary"];

			ChildRelationNamespacesInDataSet = ChildRelations["NamespacesInDataSet"];

		}

		public NamespaceTable(BcfTableBuilder builder) : base(builder) { }
		
		protected override NamespaceRow CreateRow(BcfRowBuilder builder)
		{
			return new NamespaceRow(builder);
		}

		public NamespaceRow AddNewRow()
		{
			return AddNewRow(null, true);
		}

		public NamespaceRow AddNewRow(Dictionary<string, object> initialValues)
		{
			return AddNewRow(initialValues, true);
		}

		public NamespaceRow AddNewRow(Dictionary<string, object> initialValues, bool optimistic)
		{
			return (NamespaceRow)base.AddNewRow(initialValues, optimistic);
		}

		public NamespaceRow CreateNewRow()
		{
			return (NamespaceRow)base.CreateNewRow();
		}

		public NamespaceRow Load(object[] values)
		{
			return (NamespaceRow)Load(values, true);
		}

		public NamespaceRow Load(object[] values, bool optimistic)
		{
			return (NamespaceRow)base.Load(values, optimistic);
		}

	}

}
