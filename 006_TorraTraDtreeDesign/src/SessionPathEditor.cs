/*
 * Edits a session path property by letting the user pick a session dictionary file, then stores
 * only the directory that holds it. The base editor calls InitializeDialog, which sets up the file
 * dialog and keeps a reference to it; EditValue reads the chosen file name from that reference
 * after the base editor returns.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using Microsoft.Win32;
using TorraTra.Dtree;

namespace TorraTra.Dtree.Design
{
	/// <summary>
	/// Summary description for SessionPathEditor.
	/// </summary>
	public sealed class SessionPathEditor : FileNameEditor {

		private OpenFileDialog dialog = null;

        public SessionPathEditor() {
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            if (context != null)
                return UITypeEditorEditStyle.Modal;
            return base.GetEditStyle(context);
    	}

    	protected override void InitializeDialog(OpenFileDialog openFileDialog) {
			base.InitializeDialog(openFileDialog);
			openFileDialog.InitialDirectory = @"c:\";
			openFileDialog.Filter = "Session files (*.fsd)|*.fsd|All files (*.*)|*.*";
			openFileDialog.FilterIndex = 1;
			openFileDialog.FileName = "ctdbdict.fsd";
			dialog = openFileDialog;
    	}

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			// The current directory is turned into a full file path so the dialog opens at it,
			// e.g. "c:\data" becomes "c:\data\ctdbdict.fsd".
			value = value + "\\ctdbdict.fsd";
			base.EditValue(context, provider, value);
			string newValue = "";
			if (dialog != null) {
				newValue = dialog.FileName;
				int slashIndex = newValue.LastIndexOf("\\");
				// Everything from the last backslash on is dropped, so "c:\data\ctdbdict.fsd"
				// yields "c:\data"; if no dialog was created, an empty string is returned.
				newValue = newValue.Substring(0,slashIndex);
			}
			return newValue;
        }

	}

}
