/*
 * Shows a table's records in a modal list and returns the record position of the row picked.
 * ShowScan builds the dialog. FillList opens the table when needed, loads the schema and reads the
 * records, in IndexName order when one is set. It adds one row per record up to MaxRows and keeps
 * each position in the row's Tag. FieldList turns Fields into the column names that both FillList
 * and SelfCheck use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorraTra.VeltalinDb;

namespace TorraTra.Dtree
{
	/// <summary>
	/// A pick list over a table: ShowScan lists its records (the Fields columns, comma separated,
	/// or all fields) in a dialog and returns the chosen record's position, or 0.
	/// </summary>
	[Description("A Scan (select) dialog over a Table")]
	public sealed class dtScan : Component
	{
		private string m_Instance = null;
		private dtTable m_Table = null;
		private string m_Fields = "";
		private string m_Title = "Scan";
		private string m_IndexName = "";
		/// <summary>
		/// The read loop counts after adding a row, so a value of 0 or less still lists the first
		/// record.
		/// </summary>
		private int m_MaxRows = 500;
		private Shortcut m_ShortCut = Shortcut.F4;

		public string Instance
		{
			get { return m_Instance; }
			set { m_Instance = value; }
		}

		[Category("_DT-Data"), DefaultValue(null)]
		public dtTable Table
		{
			get { return m_Table; }
			set { m_Table = value; }
		}

		[Category("_DT-Data"), DefaultValue(""), Description("The Fields shown, comma separated; empty shows all.")]
		public string Fields
		{
			get { return m_Fields; }
			set { m_Fields = value; }
		}

		[Category("_DT-Data"), DefaultValue(""), Description("The Index the records are listed by.")]
		public string IndexName
		{
			get { return m_IndexName; }
			set { m_IndexName = value; }
		}

		[Category("_DT-Appearance"), DefaultValue("Scan")]
		public string Title
		{
			get { return m_Title; }
			set { m_Title = value; }
		}

		[Category("_DT-Behavior"), DefaultValue(500), Description("The most records listed.")]
		public int MaxRows
		{
			get { return m_MaxRows; }
			set { m_MaxRows = value; }
		}

		[Category("_DT-Behavior"), DefaultValue(Shortcut.F4), Description("The key that opens the Scan from a text box.")]
		public Shortcut ShortCut
		{
			get { return m_ShortCut; }
			set { m_ShortCut = value; }
		}

		/// <summary>
		/// True when the table is set and every listed field is in it.
		/// </summary>
		public bool SelfCheck()
		{
			if (m_Table == null) return false;
			// An empty field collection means the schema has not been read yet. If GetSchema
			// fails, the check fails.
			if (m_Table.Schema.Fields.Count == 0 && !m_Table.GetSchema()) return false;
			foreach (string f in FieldList())
				if (m_Table.Schema.Fields[f] == null) return false;
			return true;
		}

		private string[] FieldList()
		{
			// Blank Fields lists every schema field. Otherwise each comma piece is trimmed, so
			// "CODE, NAME" gives CODE and NAME, and a trailing comma adds an empty name.
			if (m_Fields.Trim().Length == 0)
				return (string[])m_Table.Schema.GetFieldsNames().ToArray(typeof(string));
			string[] f = m_Fields.Split(',');
			for (int i = 0; i < f.Length; i++) f[i] = f[i].Trim();
			return f;
		}

		/// <summary>
		/// Fills the list with the table's records, each item's Tag holding its position. The
		/// item whose first column equals value is selected.
		/// </summary>
		internal void FillList(ListView list, string value)
		{
			if (!m_Table.IsActive()) m_Table.Open();
			if (m_Table.Schema.Fields.Count == 0) m_Table.GetSchema();
			string[] fields = FieldList();
			list.Columns.Clear();
			list.Items.Clear();
			foreach (string f in fields) list.Columns.Add(f, 100, HorizontalAlignment.Left);
			CTRecord rec = new CTRecord(m_Table);
			try
			{
				if (m_IndexName.Length > 0) rec.SetDefaultIndex(m_IndexName);
				int n = 0;
				if (rec.First())
				{
					do
					{
						// The first listed field becomes the item text and the others become
						// sub-items, trailing blanks trimmed, in the same order as the columns
						// added above.
						ListViewItem item = new ListViewItem(rec.GetFieldAsString(fields[0]).TrimEnd());
						for (int i = 1; i < fields.Length; i++) item.SubItems.Add(rec.GetFieldAsString(fields[i]).TrimEnd());
						item.Tag = rec.GetRecordPos();
						list.Items.Add(item);
						// Trailing blanks are trimmed on both sides, so a padded fixed-width value
						// still finds its row.
						if (value != null && item.Text == value.TrimEnd()) item.Selected = true;
						n++;
					} while (n < m_MaxRows && rec.Next());
				}
			}
			finally
			{
				// The record cursor is released even when a read throws, and the exception still
				// propagates to the caller.
				rec.Dispose();
			}
		}

		/// <summary>
		/// Shows the dialog for the text box. Returns the chosen record's position, or 0 when the
		/// dialog is cancelled or fails.
		/// </summary>
		public long ShowScan(dtTextBox tb, dtEditItem item)
		{
			Form dlg = new Form();
			ListView list = new ListView();
			Button ok = new Button();
			Button cancel = new Button();
			try
			{
				dlg.Text = m_Title;
				dlg.ClientSize = new Size(420, 300);
				dlg.StartPosition = FormStartPosition.CenterParent;
				dlg.MinimizeBox = false;
				dlg.MaximizeBox = false;
				list.View = View.Details;
				list.FullRowSelect = true;
				list.MultiSelect = false;
				list.HideSelection = false;
				list.Bounds = new Rectangle(8, 8, 404, 248);
				list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				// A double click closes the dialog as OK, the same path as the Ok button.
				list.DoubleClick += delegate { dlg.DialogResult = DialogResult.OK; };
				ok.Text = "Ok";
				ok.DialogResult = DialogResult.OK;
				ok.Bounds = new Rectangle(256, 264, 75, 25);
				ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				cancel.Bounds = new Rectangle(337, 264, 75, 25);
				cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				dlg.Controls.Add(list);
				dlg.Controls.Add(ok);
				dlg.Controls.Add(cancel);
				dlg.AcceptButton = ok;
				dlg.CancelButton = cancel;
				// The list is filled before the dialog opens, and the row matching the text box's
				// current value is preselected. Without a text box, no row is preselected.
				FillList(list, tb != null ? tb.GetRecordText() : null);
				// OK with no row selected falls through to return 0. Otherwise the Tag holds the
				// position that FillList stored.
				if (dlg.ShowDialog(tb != null ? tb.FindForm() : null) == DialogResult.OK && list.SelectedItems.Count > 0)
					return (long)list.SelectedItems[0].Tag;
			}
			catch (CTException ex)
			{
				dtError.Show(ex, "Scan : ");
			}
			finally
			{
				dlg.Dispose();
			}
			return 0;
		}
	}
}
