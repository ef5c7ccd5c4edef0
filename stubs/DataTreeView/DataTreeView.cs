// Stands in for Chaliy.Windows.Forms.DataTreeView (a data-bound TreeView by Chaliy). Written
// from the callers in DeviceManager: it builds its nodes from the rows of DataSource/DataMember, parented
// by IDColumn/ParentIDColumn, named by NameColumn, with ValueColumn in each node's Tag.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Chaliy.Windows.Forms
{
	public class DataTreeView : TreeView
	{
		object dataSource;
		string dataMember, idColumn, parentIdColumn, nameColumn, valueColumn;

		public object DataSource
		{
			get { return dataSource; }
			set { dataSource = value; Rebuild(); }
		}

		public string DataMember
		{
			get { return dataMember; }
			set { dataMember = value; Rebuild(); }
		}

		public string IDColumn
		{
			get { return idColumn; }
			set { idColumn = value; Rebuild(); }
		}

		public string ParentIDColumn
		{
			get { return parentIdColumn; }
			set { parentIdColumn = value; Rebuild(); }
		}

		public string NameColumn
		{
			get { return nameColumn; }
			set { nameColumn = value; Rebuild(); }
		}

		public string ValueColumn
		{
			get { return valueColumn; }
			set { valueColumn = value; Rebuild(); }
		}

		DataTable Table
		{
			get
			{
				DataSet set = dataSource as DataSet;
				if (set != null)
					return string.IsNullOrEmpty(dataMember) ? (set.Tables.Count > 0 ? set.Tables[0] : null) : set.Tables[dataMember];
				DataView view = dataSource as DataView;
				return view != null ? view.Table : dataSource as DataTable;
			}
		}

		/// <summary>
		/// A row whose parent id names no other row is a root. Runs on every binding change, once
		/// the table and the id, parent and name columns are known.
		/// </summary>
		void Rebuild()
		{
			DataTable table = Table;
			if (table == null || !table.Columns.Contains(idColumn ?? "") || !table.Columns.Contains(parentIdColumn ?? "")
				|| !table.Columns.Contains(nameColumn ?? ""))
				return;
			BeginUpdate();
			Nodes.Clear();
			Dictionary<string, TreeNode> byId = new Dictionary<string, TreeNode>();
			foreach (DataRow row in table.Rows)
			{
				if (row.RowState == DataRowState.Deleted)
					continue;
				TreeNode node = new TreeNode(row[nameColumn].ToString());
				if (!string.IsNullOrEmpty(valueColumn) && table.Columns.Contains(valueColumn))
					node.Tag = row[valueColumn];
				byId[row[idColumn].ToString()] = node;
			}
			foreach (DataRow row in table.Rows)
			{
				if (row.RowState == DataRowState.Deleted)
					continue;
				string id = row[idColumn].ToString();
				string parentId = row[parentIdColumn].ToString();
				TreeNode parent;
				if (parentId != id && byId.TryGetValue(parentId, out parent))
					parent.Nodes.Add(byId[id]);
				else
					Nodes.Add(byId[id]);
			}
			EndUpdate();
		}
	}
}
