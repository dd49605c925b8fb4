/*
 * Modal property-grid editor for the StatusOptions of dtTextBox, dtCheckBox, dtComboBox and
 * dtLabel controls. It reads the options object from the control being edited and shows
 * StatusOptionsForm through the editor service; on OK, it writes the options back to that control
 * and returns them.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

namespace TorraTra.Dtree.Design
{
	/// <summary>
	/// Summary description for StatusOptionsUIEditor.
	/// </summary>
	
	public sealed class StatusOptionsUIEditor : UITypeEditor {

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			if (context != null)
				return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle(context);
		}
 		
		public override object EditValue (ITypeDescriptorContext context,IServiceProvider provider, object value) {

			if (context != null && provider != null) {

				IDesignerHost host = (IDesignerHost)provider.GetService(typeof(IDesignerHost));
				IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				if (svc != null) {

					// iu stays true only for dtTextBox and is passed to the form as its second
					// argument.
					bool iu = true;
					dtStatusOptions so = null;

					if (context.Instance is dtTextBox) so = ((dtTextBox)context.Instance).StatusOptions;
					else if (context.Instance is dtCheckBox) {
						so = ((dtCheckBox)context.Instance).StatusOptions;
						iu = false;
					}
					else if (context.Instance is dtComboBox) {
						so = ((dtComboBox)context.Instance).StatusOptions;
						iu = false;
					}
					else if (context.Instance is dtLabel) {
						so = ((dtLabel)context.Instance).StatusOptions;
						iu = false;
					}

					if (so != null) {

						// so is passed by ref, so the form may replace the object; whatever
						// reference it holds on return is what gets assigned back.
						StatusOptionsForm statusOptionsForm = new StatusOptionsForm(ref so, iu);

						if (svc.ShowDialog(statusOptionsForm) == DialogResult.OK) {

							// The change notification is raised before the property is assigned
							// back on the control.
							context.OnComponentChanged();

							if (context.Instance is dtTextBox) ((dtTextBox)context.Instance).StatusOptions = so;
							else if (context.Instance is dtCheckBox) ((dtCheckBox)context.Instance).StatusOptions = so;
							else if (context.Instance is dtComboBox) ((dtComboBox)context.Instance).StatusOptions = so;
							else if (context.Instance is dtLabel) ((dtLabel)context.Instance).StatusOptions = so;

							return so;

						}

					}			

				}

			}

			// Cancel, an unsupported control type, null options or a missing editor service all
			// end here, and the base editor returns the value unchanged.
			return base.EditValue(context, provider, value);

		}

	}

}
