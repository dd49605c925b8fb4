using System;
using System.Windows.Forms;

namespace TorraTra.Dtree.Design
{
	/// <summary>
	/// Asks for the field and the control type of a new subfile column; the record's fields and
	/// virtual fields are offered.
	/// </summary>
	public sealed partial class SubfileColumnEditor : Form
	{
		public SubfileColumnEditor(dtRecord record)
		{
			InitializeComponent();
			foreach (object f in record.FieldNames) fieldsCombo.Items.Add(f);
			foreach (object f in record.VirtualFields.GetNames()) fieldsCombo.Items.Add(f);
			if (fieldsCombo.Items.Count > 0) fieldsCombo.SelectedIndex = 0;
			typeCombo.SelectedIndex = 0;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// A column needs a field; without one the dialog stays open.
			if (fieldsCombo.SelectedItem == null) DialogResult = DialogResult.None;
		}
	}
}
