using System;
using System.Windows.Forms;

namespace TorraTra.Helper
{
    /// <summary>
    /// Edits the saved servers of a servers file: add, change, remove, and mark the preferred one.
    /// OK saves the file, after which ACEServers.GetServers() holds the list; Cancel leaves the
    /// file as it was.
    /// </summary>
    public partial class ServerManager : Form
    {
        veltalinACEServers servers;

        public ServerManager()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(string xmlFile)
        {
            servers = ACEServers.Load(xmlFile);
            foreach (ACEServer server in servers.Items)
                serversLB.Items.Add(server);
            if (serversLB.Items.Count > 0)
                serversLB.SelectedIndex = 0;
            SetButtons();

            DialogResult result = ShowDialog();
            if (result == DialogResult.OK)
                ACEServers.Save(servers, xmlFile);
            return result;
        }

        private void SetButtons()
        {
            removeButton.Enabled = preferredButton.Enabled = (serversLB.SelectedItem != null);
        }

        private void serversLB_SelectedIndexChanged(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = serversLB.SelectedItem;
            SetButtons();
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            ACEServer server = new ACEServer();
            servers.Items.Add(server);
            serversLB.SelectedIndex = serversLB.Items.Add(server);
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            int index = serversLB.SelectedIndex;
            servers.Items.Remove((ACEServer)serversLB.SelectedItem);
            serversLB.Items.RemoveAt(index);
            if (serversLB.Items.Count > 0)
                serversLB.SelectedIndex = Math.Min(index, serversLB.Items.Count - 1);
            else
                propertyGrid1.SelectedObject = null;
            SetButtons();
        }

        private void preferredButton_Click(object sender, EventArgs e)
        {
            // One preferred server: the programs select it when they start.
            foreach (ACEServer server in servers.Items)
                server.IsPreferred = (server == serversLB.SelectedItem);
            propertyGrid1.Refresh();
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Setting the item again redraws its friendly name.
            serversLB.Items[serversLB.SelectedIndex] = serversLB.SelectedItem;
        }
    }
}
