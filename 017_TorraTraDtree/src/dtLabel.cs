/*
 * Keeps a label in step with the application's status. The constructor subscribes to the static
 * dtApp status event. Each change picks the option bits for that status from StatusOptions, and
 * AdjustControl turns them into Enabled and Visible. EndInit applies the Normal options once the
 * designer has set StatusOptions.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorraTra.Dtree
{
	/// <summary>
	/// A label that follows the application's status: its StatusOptions hide or disable it like
	/// the data controls beside it.
	/// </summary>
	[Description("Label control that follows the Status Options")]
	public sealed class dtLabel : Label, ISupportInitialize
	{
		private dtStatusOptions m_StatusOptions = new dtStatusOptions();
		private int currentOptions;

		public dtLabel()
		{
			// The static event keeps a reference to this label until Dispose removes the handler.
			dtApp.OnStatusChanged += new dtApp.StatusChangedDelegate(dtApp_OnStatusChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				dtApp.OnStatusChanged -= new dtApp.StatusChangedDelegate(dtApp_OnStatusChanged);
			base.Dispose(disposing);
		}

		private void dtApp_OnStatusChanged(dtApp.STATUS Status)
		{
			// A status with no case here keeps the previous options, which AdjustControl applies
			// again.
			switch (Status)
			{
				case dtApp.STATUS.NORMAL:
					currentOptions = m_StatusOptions.Normal;
					break;
				case dtApp.STATUS.INSERT:
					currentOptions = m_StatusOptions.Insert;
					break;
				case dtApp.STATUS.USER:
					currentOptions = m_StatusOptions.User;
					break;
				case dtApp.STATUS.DELETE:
					currentOptions = m_StatusOptions.Delete;
					break;
			}
			AdjustControl();
		}

		public void AdjustControl()
		{
			// Each option is a separate bit. With only HIDE_CONTROL set, the label stays enabled
			// but is hidden.
			Enabled = (currentOptions & (int)dtStatusOptions.OPTION.DISABLE_CONTROL) == 0;
			Visible = (currentOptions & (int)dtStatusOptions.OPTION.HIDE_CONTROL) == 0;
		}

		[Category("_DT-Parameters"),
		Description("The Options for the various Application's Statuses.")]
		[Editor(typeof(TorraTra.Dtree.Design.StatusOptionsUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public dtStatusOptions StatusOptions
		{
			get { return m_StatusOptions; }
			set { m_StatusOptions = value; }
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			// Until the first status change arrives, the label shows as the Normal options say.
			currentOptions = m_StatusOptions.Normal;
			AdjustControl();
		}
	}
}
