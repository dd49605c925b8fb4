/*
 * Edits a user record in a modal dialog. AddUser or ModifyUser set the title and whether the id
 * can be typed, then EditUser fills the fields, lists the server's groups with the user's own
 * checked, and shows the dialog. Only on OK are the fields written back into the caller's record;
 * on cancel it is left unchanged.
 */
namespace veltalinSecurityAdmin
{
	using System;
	using System.Windows.Forms;
	using TorraTra.Isam;
	using TorraTra.ServerAdmin;

	/// <summary>
	/// Adds or changes a user: its id, description, memory, groups and, in the advanced part,
	/// its extended information. The groups are listed from the server of the connection CtId.
	/// </summary>
	public partial class User : Form
	{
		/// <summary>
		/// Keeps its value between dialogs. A caller may set it before showing, and the button
		/// toggles it.
		/// </summary>
		public bool showAdvanced = false;
		private string CtId;

		public User(string CtId)
		{
			InitializeComponent();
			this.CtId = CtId;
		}

		public bool AddUser(ref ctsa.USRINFO usr)
		{
			this.Text = "Add User";
			userId.ReadOnly = false;
			return EditUser(ref usr);
		}

		public bool ModifyUser(ref ctsa.USRINFO usr)
		{
			this.Text = "Modify User : " + usr.usr_id;
			userId.ReadOnly = true;
			return EditUser(ref usr);
		}

		private bool EditUser(ref ctsa.USRINFO usr)
		{
			userId.Text = usr.usr_id;
			userDesc.Text = usr.usr_desc;
			userMemory.Text = usr.usr_memory;
			userMemrule.Text = usr.usr_memrule;
			userBegDate.Text = usr.usr_xbegdat;
			userEndDate.Text = usr.usr_xenddat;
			userLogonLimit.Text = usr.usr_xlgnlmt;
			userMustLogon.Text = usr.usr_xmstlgn;
			FillGroups(usr.usr_group);
			ShowAdvancedPart();
			// Any result other than OK returns before a field is copied back.
			if (ShowDialog() != DialogResult.OK)
				return false;
			usr.usr_id = userId.Text;
			usr.usr_desc = userDesc.Text;
			usr.usr_memory = userMemory.Text;
			usr.usr_memrule = userMemrule.Text;
			usr.usr_xbegdat = userBegDate.Text;
			usr.usr_xenddat = userEndDate.Text;
			usr.usr_xlgnlmt = userLogonLimit.Text;
			usr.usr_xmstlgn = userMustLogon.Text;
			string groups = "";
			foreach (string s in userGroups.CheckedItems)
			{
				// A blank goes only between names, so checked "a" and "b" give "a b", which
				// FillGroups splits again.
				if (groups.Length > 0)
					groups += " ";
				groups += s;
			}
			usr.usr_group = groups;
			return true;
		}

		/// <summary>
		/// Lists the server's groups, checking those of the user (its groups are separated by
		/// blanks, as Form1 splits them).
		/// </summary>
		private void FillGroups(string usrGroups)
		{
			// Split with no arguments splits on whitespace. An empty string gives one empty entry,
			// which the later loop skips.
			string[] ar = (usrGroups == null ? "" : usrGroups).Split();
			userGroups.Items.Clear();
			// If switching to the connection fails, only the user's own groups are listed.
			if (mVeltalin.SwitchVeltalin(CtId) == 0)
			{
				ctsa.GRPINFO grp = new ctsa.GRPINFO();
				if (ctsa.GroupFirst(ref grp) == 0)
				{
					do
					{
						userGroups.Items.Add(grp.grp_id, Array.IndexOf(ar, grp.grp_id) >= 0);
					}
					while (ctsa.GroupNext(ref grp));
				}
			}
			// Groups the server did not list are still added checked, so saving keeps them.
			foreach (string s in ar)
			{
				if (s.Length > 0 && !userGroups.Items.Contains(s))
					userGroups.Items.Add(s, true);
			}
		}

		private void ShowAdvancedPart()
		{
			advancedBox.Visible = showAdvanced;
			advancedButton.Text = showAdvanced ? "<< Advanced" : "Advanced >>";
			// The height ends 12 pixels below the advanced box or the OK button.
			this.ClientSize = new System.Drawing.Size(this.ClientSize.Width,
				showAdvanced ? advancedBox.Bottom + 12 : okButton.Bottom + 12);
		}

		private void advancedButton_Click(object sender, EventArgs e)
		{
			showAdvanced = !showAdvanced;
			ShowAdvancedPart();
		}
	}
}
