/*
 * Gives the dtree controls their Windows Forms design-time behaviour: designers rename a check box
 * or combo box to "dtFC_<Field>" and a database component to "dtDB_<DatabaseName>", adding "_2",
 * "_3" and so on until no other component holds the name. Each designer subscribes to the
 * component change service in Initialize and unsubscribes in Dispose, so the handler lives exactly
 * as long as the designer. A string converter offers a lookup table's field names as a fixed
 * drop-down list, and a modal editor edits a text box's Edits property through a dialog.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;
using TorraTra.Dtree;

namespace TorraTra.Dtree.Design
{
	/// <summary>
	/// CheckBoxDesigner Class.
	/// </summary>
	public sealed class CheckBoxDesigner : ControlDesigner
	{
		/// <summary>
		/// Set in Initialize and needed again by Dispose to unsubscribe, so Initialize must run
		/// before Dispose(true).
		/// </summary>
		private IComponentChangeService m_changeService = null;
		#region Initialize/Dispose
		public override void Initialize(IComponent comp)
		{
			base.Initialize(comp);
			// The result is cast and used directly; the designer expects the host to provide this
			// service.
			m_changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			// Register to ComponentChanged events
			m_changeService.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
		}

		protected override void Dispose(bool disposing)
		{
			// A fresh delegate for the same method on the same instance compares equal, so this
			// removes the subscription added in Initialize.
			if(disposing)
			{
				// Unregister from ComponentChanged events
				m_changeService.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Event Handlers
		/// <summary>
		/// When the component is changed
		/// update the name based on its Field value.
		/// </summary>
		/// <param name="sender">source</param>
		/// <param name="ce">component changed event args</param>
		private void OnComponentChanged(
			object sender,
			ComponentChangedEventArgs ce)
		{
			if (ce.Component is dtCheckBox)
			{
				dtCheckBox cbox = (dtCheckBox)ce.Component;
				// The change service reports changes for every component in the container, so only
				// the control this designer owns is handled, matched by site name.
				if (cbox.Site != null && cbox.Site.Name == this.Control.Site.Name)
				{
					string strName = "dtFC_" + cbox.Field;
					// StartsWith accepts the base name and any suffixed form, e.g. Field "Qty"
					// with name "dtFC_Qty_3" is kept; a name such as "dtFC_Qty2" also counts as a
					// match.
					if (cbox.Site.Name.StartsWith(strName))
						return;
					IDesignerHost srv = (IDesignerHost)GetService(typeof(IDesignerHost));
					bool repeating;
					// Numbering starts at 2, so the first clash produces "_2".
					int sequenceNumber = 2;
					ComponentCollection components = srv.Container.Components;
					// Example: Field "Qty" while "dtFC_Qty" and "dtFC_Qty_2" exist: pass one hits
					// the base name and tries "_2", pass two hits that and tries "_3", pass three
					// finds no match and keeps "dtFC_Qty_3".
					do
					{
						repeating = false;
						foreach(object control in components)
						{
							if (control is Control)
							{
								// Only Control components are compared; other components in the
								// container are not checked for a clash.
								if(((Control)control).Site.Name == strName)
								{
									repeating = true;
									break;
								};
							}
						}
						if (repeating)
						{
							strName = "dtFC_" + cbox.Field + "_" + sequenceNumber.ToString();
							sequenceNumber++;
						}
					} while (repeating);
					cbox.Site.Name = strName;
					// The control's Text is set to the same generated name.
					cbox.Text = strName;
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Type Converter that returns a collection of Field names.
	/// </summary>
	public sealed class LookupFieldNameConverter : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			// Exclusive standard values make the property grid accept only names from the list.
			return true;
		}
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
		/// <summary>
		/// Finds the combo box either as the edited instance or through a grid column's ComboBox,
		/// builds a dtRecord from its LookupTable and lists that record's FieldNames; null means no
		/// list is offered.
		/// </summary>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			dtComboBox cbox = null;
			if (context.Instance is dtComboBox)
				cbox = (dtComboBox)context.Instance;
			else if(context.Instance is DataGridComboBoxColumn)
			{
				DataGridComboBoxColumn dgccMain = (DataGridComboBoxColumn)context.Instance;
				cbox = dgccMain.ComboBox;
			}


			if (cbox != null && cbox.LookupTable != null)
			{
				dtRecord tmp = null;
				// Any exception while building the record leaves tmp null, which yields no list.
				try
				{
					tmp = new dtRecord(cbox.LookupTable);
				}
				catch{}
				if (tmp == null)
					return null;
				return new TypeConverter.StandardValuesCollection(tmp.FieldNames);
			}
			else
				return null;
		}
	}

	/// <summary>
	/// ComboBoxDesigner Class.
	/// </summary>
	public sealed class ComboBoxDesigner : ControlDesigner
	{
		private IComponentChangeService m_changeService = null;
		#region Initialize/Dispose
		public override void Initialize(IComponent comp)
		{
			base.Initialize(comp);
			m_changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			m_changeService.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				m_changeService.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Event Handlers
		/// <summary>
		/// When the component is changed
		/// update the name based on its Field value.
		/// </summary>
		/// <param name="sender">source</param>
		/// <param name="ce">component changed event args</param>
		private void OnComponentChanged(
			object sender,
			ComponentChangedEventArgs ce)
		{
			// Same naming rule as the check box designer, applied to combo boxes on any change to
			// this control.
			if (ce.Component is dtComboBox)
			{
				dtComboBox cbox = (dtComboBox)ce.Component;
				if (cbox.Site != null && cbox.Site.Name == this.Control.Site.Name)
				{
					string strName = "dtFC_" + cbox.Field;
					if (cbox.Site.Name.StartsWith(strName))
						return;
					IDesignerHost srv = (IDesignerHost)GetService(typeof(IDesignerHost));
					bool repeating;
					int sequenceNumber = 2;
					ComponentCollection components = srv.Container.Components;
					do
					{
						repeating = false;
						foreach(object control in components)
						{
							if (control is Control)
							{
								if(((Control)control).Site.Name == strName)
								{
									repeating = true;
									break;
								};
							}
						}
						if (repeating)
						{
							// Suffix grows until no control in the container holds the candidate
							// name.
							strName = "dtFC_" + cbox.Field + "_" + sequenceNumber.ToString();
							sequenceNumber++;
						}
					} while (repeating);
					cbox.Site.Name = strName;
					cbox.Text = strName;
				}
			}
		}
		#endregion
	}
	
	/// <summary>
	/// DatabaseDesigner Class.
	/// </summary>
	public sealed class DatabaseDesigner : ComponentDesigner
	{
		private IComponentChangeService m_changeService = null;
		private IDesignerHost			m_designerHost = null;

		#region Initialize/Dispose
		public override void Initialize(IComponent comp)
		{
			base.Initialize(comp);
			m_changeService	= (IComponentChangeService)GetService(typeof(IComponentChangeService));
			m_designerHost	= (IDesignerHost)GetService(typeof(IDesignerHost));
			m_changeService.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				m_changeService.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
			}
			base.Dispose(disposing);
		}

		#endregion
		#region Event Handlers
		/// <summary>
		/// When the DatabaseName property is changed
		/// update the name based on the changed DatabaseName value.
		/// </summary>
		/// <param name="sender">source</param>
		/// <param name="ce">component changed event args</param>
		private void OnComponentChanged(
			object sender,
			ComponentChangedEventArgs ce)
		{
			// Reacts only when the DatabaseName member itself changed; Member is null for changes
			// not tied to one member.
			if (ce.Component is dtDatabase && ce.Member != null && ce.Member.Name == "DatabaseName")
			{
				dtDatabase newDb = (dtDatabase)ce.Component;
				if (newDb.Site != null && newDb.Site.Name == Component.Site.Name)
				{
					string strName = "dtDB_" + newDb.DatabaseName;
					if (newDb.Site.Name.StartsWith(strName))
						return;
					IDesignerHost srv = (IDesignerHost)GetService(typeof(IDesignerHost));
					bool repeating;
					int sequenceNumber = 2;
					ComponentCollection components = srv.Container.Components;
					do
					{
						repeating = false;
						foreach(object control in components)
						{
							// Only other database components are checked for a clash, not
							// controls.
							if (control is dtDatabase)
							{
								if(((dtDatabase)control).Site.Name == strName)
								{
									repeating = true;
									break;
								};
							}
						}
						if (repeating)
						{
							strName = "dtDB_" + newDb.DatabaseName + "_" + sequenceNumber.ToString();
							sequenceNumber++;
						}
					} while (repeating);
					// Only the site name changes here; no Text is set.
					newDb.Site.Name = strName;
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Modal editor for the Edits property of a text box.
	/// </summary>
	public sealed class EditsUIEditor : UITypeEditor
	{
		/// <summary>
		/// Modal gives the property an ellipsis button that opens a dialog; without a context the
		/// base style is used.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if(context != null)
			{
				return UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle (context);
		}

		/// <summary>
		/// Resolves the text box from the instance or a grid column's _textBox, then shows the
		/// dialog with the container's components.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			if(context != null && provider != null)
			{
				IDesignerHost dhHost = (IDesignerHost)provider.GetService(typeof(IDesignerHost));
				IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc != null)
				{
					dtTextBox objTextBox = null;
					if(context.Instance is dtTextBox)
						objTextBox = (dtTextBox)context.Instance;
					else if(context.Instance is DataGridTxtBoxColumn)
						objTextBox = ((DataGridTxtBoxColumn)context.Instance)._textBox;
					if(objTextBox != null)
					{
						EditsEditorForm editDialog = new EditsEditorForm(ref objTextBox, dhHost.Container.Components );
						if (edSvc.ShowDialog(editDialog) == DialogResult.OK)
						{
							// Raises the change notification so the designer records the edit
							// before the new Edits value is returned.
							context.OnComponentChanged();
							return objTextBox.Edits;
						}
					}
				}
			}
			// Cancel or an unsupported instance falls back to the base, which returns the value
			// unchanged.
			return base.EditValue (context, provider, value);
		}
	}
}
