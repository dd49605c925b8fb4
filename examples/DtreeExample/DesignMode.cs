using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using TorraTra.Dtree;

namespace DtreeExample
{
	/// <summary>
	/// DtreeExample --design [data folder]: the Dtree components on a design surface, as a form
	/// designer hosts them, with their designers' verbs (Test Connection, Test All Related Objects,
	/// Rebuild Subfile) in a list; Run invokes the chosen one.
	/// </summary>
	sealed class DesignMode : Form
	{
		private DesignSurface surface = new DesignSurface(typeof(Form));
		private IDesignerHost host;
		private ListBox verbList = new ListBox();
		private Button runButton = new Button();

		public DesignMode(string dir)
		{
			((IServiceContainer)surface.GetService(typeof(IServiceContainer))).AddService(typeof(INameCreationService), new NameCreation());
			host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
			Form root = (Form)host.RootComponent;

			dtSession session = (dtSession)host.CreateComponent(typeof(dtSession), "dtSession1");
			Set(session, "ServerName", "local");
			Set(session, "SessionPath", dir);
			dtDatabase db = (dtDatabase)host.CreateComponent(typeof(dtDatabase), "dtDatabase1");
			Set(db, "Session", session);
			Set(db, "DatabaseName", "dtreedemo");
			dtTable table = (dtTable)host.CreateComponent(typeof(dtTable), "dtTable1");
			Set(table, "Database", db);
			Set(table, "TableName", "customers");
			dtRecord record = (dtRecord)host.CreateComponent(typeof(dtRecord), "dtRecord1");
			Set(record, "Table", table);
			dtButtons buttons = (dtButtons)host.CreateComponent(typeof(dtButtons), "dtButtons1");
			root.Controls.Add(buttons);
			Set(buttons, "Record", record);
			dtSubfile subfile = (dtSubfile)host.CreateComponent(typeof(dtSubfile), "dtSubfile1");
			subfile.Location = new Point(0, 80);
			root.Controls.Add(subfile);
			// The SubfileDesigner's own Table property builds the grid's DataTable and columns (Mono's
			// property descriptors don't route a designer's added property to the designer).
			((TorraTra.Dtree.Design.SubfileDesigner)host.GetDesigner(subfile)).Table = table;

			foreach (IComponent c in host.Container.Components)
			{
				IDesigner designer = host.GetDesigner(c);
				if (designer == null) continue;
				foreach (DesignerVerb v in designer.Verbs)
					verbList.Items.Add(new VerbItem(c.Site.Name, v));
			}

			Text = "Dtree design mode";
			ClientSize = new Size(640, 400);
			verbList.Dock = DockStyle.Left;
			verbList.Width = 220;
			runButton.Text = "Run";
			runButton.Dock = DockStyle.Bottom;
			runButton.Click += new EventHandler(runButton_Click);
			Control view = (Control)surface.View;
			view.Dock = DockStyle.Fill;
			Controls.Add(view);
			Controls.Add(verbList);
			Controls.Add(runButton);
		}

		/// <summary>
		/// Sets a property the way the property grid does, so the designers see the change.
		/// </summary>
		private static void Set(IComponent c, string property, object value)
		{
			TypeDescriptor.GetProperties(c)[property].SetValue(c, value);
		}

		private void runButton_Click(object sender, EventArgs e)
		{
			VerbItem item = verbList.SelectedItem as VerbItem;
			if (item != null) item.Verb.Invoke();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) surface.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Names new components as a form designer does: dataTable1, dataColumn2, ...
		/// </summary>
		private sealed class NameCreation : INameCreationService
		{
			public string CreateName(IContainer container, Type dataType)
			{
				string stem = char.ToLower(dataType.Name[0]) + dataType.Name.Substring(1);
				int n = 1;
				while (container != null && container.Components[stem + n] != null) n++;
				return stem + n;
			}

			public bool IsValidName(string name)
			{
				return name.Length > 0 && char.IsLetter(name[0]);
			}

			public void ValidateName(string name)
			{
				if (!IsValidName(name)) throw new ArgumentException("Invalid name: " + name);
			}
		}

		private sealed class VerbItem
		{
			internal string Component;
			internal DesignerVerb Verb;

			internal VerbItem(string component, DesignerVerb verb)
			{
				Component = component;
				Verb = verb;
			}

			public override string ToString()
			{
				return Component + ": " + Verb.Text;
			}
		}
	}
}
