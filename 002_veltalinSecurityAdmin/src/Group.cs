namespace veltalinSecurityAdmin
{
	using System;
	using System.Windows.Forms;
	using TorraTra.Isam;
	using TorraTra.ServerAdmin;

	/// <summary>
	/// Adds or changes a group: its id, description, memory and members. The users are listed
	/// from the server of the connection CtId; the members come back as "user;user;".
	/// </summary>
	public partial class Group : Form
	{
		private string CtId;

		public Group(string CtId)
		{
			InitializeComponent();
			this.CtId = CtId;
		}

		public bool AddGroup(ref ctsa.GRPINFO grp, ref string users)
		{
			this.Text = "New Group";
			groupId.ReadOnly = false;
			return EditGroup(ref grp, ref users);
		}

		public bool ModifyGroup(ref ctsa.GRPINFO grp, ref string users)
		{
			this.Text = "Modify Group : " + grp.grp_id;
			groupId.ReadOnly = true;
			return EditGroup(ref grp, ref users);
		}

		private bool EditGroup(ref ctsa.GRPINFO grp, ref string users)
		{
			groupId.Text = grp.grp_id;
			groupDesc.Text = grp.grp_desc;
			groupMemory.Text = grp.grp_memory;
			groupMemrule.Text = grp.grp_memrule;
			FillUsers(grp.grp_id, users);
			if (ShowDialog() != DialogResult.OK)
				return false;
			grp.grp_id = groupId.Text;
			grp.grp_desc = groupDesc.Text;
			grp.grp_memory = groupMemory.Text;
			grp.grp_memrule = groupMemrule.Text;
			users = "";
			foreach (string s in groupUsers.CheckedItems)
			{
				users += s + ";";
			}
			return true;
		}

		/// <summary>
		/// Lists the server's users, checking the members: a user is a member when the group is
		/// one of its groups, or when the caller named it.
		/// </summary>
		private void FillUsers(string groupid, string users)
		{
			string[] named = (users == null ? "" : users).Split(new char[]{';'}, StringSplitOptions.RemoveEmptyEntries);
			groupUsers.Items.Clear();
			if (mVeltalin.SwitchVeltalin(CtId) == 0)
			{
				ctsa.USRINFO usr = new ctsa.USRINFO();
				if (ctsa.UserFirst(ref usr) == 0)
				{
					do
					{
						bool member = Array.IndexOf(named, usr.usr_id) >= 0;
						if (!String.IsNullOrEmpty(groupid) && Array.IndexOf(usr.usr_group.Split(), groupid) >= 0)
							member = true;
						groupUsers.Items.Add(usr.usr_id, member);
					}
					while (ctsa.UserNext(ref usr));
				}
			}
			foreach (string s in named)
			{
				if (!groupUsers.Items.Contains(s))
					groupUsers.Items.Add(s, true);
			}
		}
	}
}
