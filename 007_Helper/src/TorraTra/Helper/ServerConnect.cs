using System;
using System.Windows.Forms;

namespace TorraTra.Helper
{
    /// <summary>
    /// The log-on dialog. The mode decides which fields show: LOGON and SADMIN ask for an ISAM
    /// server by name or by port (SADMIN also for the file password), the other modes for a SQL
    /// server. Callers set the fields, call ShowDialog() and read them back after OK.
    /// </summary>
    public partial class ServerConnect : Form
    {
        public enum MODE
        {
            LOGON,
            SADMIN,
            SHOW_ONLY_WHEN_FAIL,
            TORRATRA_DEFAULTS
        }

        public ServerConnect(MODE mode)
        {
            InitializeComponent();
            bool isam = (mode == MODE.LOGON || mode == MODE.SADMIN);
            serverCB.Visible = serverPanel.Visible = isam;
            sqlPortLabel.Visible = sqlPortTB.Visible = !isam;
            databaseLabel.Visible = databaseTB.Visible = !isam;
            timeOutLabel.Visible = timeOutTB.Visible = !isam;
            filePasswordLabel.Visible = filePasswordTB.Visible = (mode == MODE.SADMIN);
            ComboIndex = 0;
            SslMode = 0;

            // The defaults of a new saved server: local machine, default port and database,
            // ADMIN user.
            if (mode == MODE.TORRATRA_DEFAULTS)
            {
                ACEServer defaults = new ACEServer();
                MachineName = defaults.HostOrIP;
                SqlPort = defaults.SqlPortNumber;
                DatabaseName = defaults.Database;
                UserName = defaults.UserName;
                UserPassword = defaults.UserPassword;
            }
        }

        /// <summary>0: the server is named by ServerName, 1: by IsamPort.</summary>
        public int ComboIndex
        {
            get { return serverCB.SelectedIndex; }
            set { serverCB.SelectedIndex = value; }
        }

        public string ServerName
        {
            get { return serverNameTB.Text; }
            set { serverNameTB.Text = value; }
        }

        public string IsamPort
        {
            get { return isamPortTB.Text; }
            set { isamPortTB.Text = value; }
        }

        public string MachineName
        {
            get { return machineNameTB.Text; }
            set { machineNameTB.Text = value; }
        }

        public string SqlPort
        {
            get { return sqlPortTB.Text; }
            set { sqlPortTB.Text = value; }
        }

        public string DatabaseName
        {
            get { return databaseTB.Text; }
            set { databaseTB.Text = value; }
        }

        public string UserName
        {
            get { return userNameTB.Text; }
            set { userNameTB.Text = value; }
        }

        public string UserPassword
        {
            get { return userPasswordTB.Text; }
            set { userPasswordTB.Text = value; }
        }

        public string FilePassword
        {
            get { return filePasswordTB.Text; }
            set { filePasswordTB.Text = value; }
        }

        public string TimeOut
        {
            get { return timeOutTB.Text; }
            set { timeOutTB.Text = value; }
        }

        /// <summary>0: no SSL, 1: basic, 2: peer authentication with SslCert.</summary>
        public int SslMode
        {
            get { return sslCB.SelectedIndex; }
            set { sslCB.SelectedIndex = value; }
        }

        public string SslCert
        {
            get { return sslCertTB.Text; }
            set { sslCertTB.Text = value; }
        }

        /// <summary>The SSL mode of an ISAM logon; the same field as SslMode.</summary>
        public int SslIsamMode
        {
            get { return SslMode; }
            set { SslMode = value; }
        }

        public string SslIsamCert
        {
            get { return SslCert; }
            set { SslCert = value; }
        }

        private void serverCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            serverNameTB.Visible = (serverCB.SelectedIndex == 0);
            isamPortTB.Visible = (serverCB.SelectedIndex == 1);
        }

        private void sslCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only peer authentication needs a certificate.
            sslCertTB.Enabled = (sslCB.SelectedIndex == 2);
        }
    }
}
