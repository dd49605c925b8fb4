using System;
using System.Windows.Forms;
using TorraTra.Dtree;
using TorraTra.Dtree.Design;
using TorraTra.VeltalinDb;

namespace DtreeExample
{
	/// <summary>
	/// The customers of dtreedemo, one at a time through the text, combo and check boxes and the
	/// buttons, and a page at a time in the subfile. The type list comes from a temporary table
	/// created from its schema when the form loads.
	/// </summary>
	public partial class CustomerForm : Form
	{
		public CustomerForm(string dataDir)
		{
			InitializeComponent();
			dtSession1.SessionPath = dataDir;
			tblTypes.Path = dataDir;
		}

		/// <summary>
		/// Fills the temporary types table before the controls load their lists and values.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			if (tblTypes.Open())
			{
				dtRecord rec = new dtRecord(tblTypes);
				string[] types = { "A", "Retail", "B", "Wholesale", "C", "Staff" };
				try
				{
					for (int i = 0; i < types.Length; i += 2)
					{
						rec.Clear();
						rec.SetFieldAsString("CODE", types[i]);
						rec.SetFieldAsString("DESCR", types[i + 1]);
						rec.Write();
					}
				}
				catch (CTException ex)
				{
					dtError.Show(ex);
				}
				rec.Dispose();
			}
			base.OnLoad(e);
		}

		/// <summary>
		/// The code's user edit: a code may not start with "XX".
		/// </summary>
		public bool CheckCode(dtTextBox tb, dtEditItem item)
		{
			return !tb.GetValue().StartsWith("XX");
		}

		private void statusCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			dtApp.Status = (dtApp.STATUS)statusCombo.SelectedIndex;
		}

		/// <summary>
		/// As the Schema property's SchemaUIEditor opens it, on the types table whose schema is
		/// part of the form.
		/// </summary>
		private void schemaButton_Click(object sender, EventArgs e)
		{
			if (tblTypes.Schema.Fields.Count == 0 && !tblTypes.GetSchema()) return;
			using (TableSchemaEditor editor = new TableSchemaEditor(tblTypes, false))
				editor.ShowDialog(this);
		}

		/// <summary>
		/// As the Edits property's EditsUIEditor opens it.
		/// </summary>
		private void editsButton_Click(object sender, EventArgs e)
		{
			dtTextBox tb = txtCode;
			using (EditsEditorForm editor = new EditsEditorForm(ref tb, components.Components))
				editor.ShowDialog(this);
		}

		/// <summary>
		/// As the StatusOptions property's StatusOptionsUIEditor opens it.
		/// </summary>
		private void optionsButton_Click(object sender, EventArgs e)
		{
			dtStatusOptions so = txtBalance.StatusOptions;
			using (StatusOptionsForm editor = new StatusOptionsForm(ref so, true))
				if (editor.ShowDialog(this) == DialogResult.OK) txtBalance.StatusOptions = so;
		}
	}
}
