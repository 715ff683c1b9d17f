namespace PDAClient
{
    partial class SettingDlg
    {
        private Microsoft.WindowsCE.Forms.InputPanel m_inputPanel;
        private System.Windows.Forms.TabControl m_tabSettings;
        private System.Windows.Forms.TabPage m_tabSettings_Server;
        private System.Windows.Forms.Label m_lblScannerId;
        private System.Windows.Forms.TextBox m_txtScannerId;
        private System.Windows.Forms.TextBox m_txtServerIp;
        private System.Windows.Forms.Label m_lblServerIp;
        private System.Windows.Forms.Button m_btnApply;
        private System.Windows.Forms.Button m_btnApplySearch;
        private System.Windows.Forms.ComboBox m_cmbSearchPreference;
        private System.Windows.Forms.Label m_lblSearchPreference;
        private System.Windows.Forms.TabPage m_tabSettingsSearch;
        private System.Windows.Forms.MainMenu m_mnuBase;
        private System.Windows.Forms.MenuItem m_mnuBase_Close;
        private System.Windows.Forms.ComboBox m_Platform;
        private System.Windows.Forms.Label label1;

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
            this.m_inputPanel.EnabledChanged += new System.EventHandler(this.m_inputPanel_EnabledChanged);
            this.m_tabSettings = new System.Windows.Forms.TabControl();
            this.m_tabSettings_Server = new System.Windows.Forms.TabPage();
            this.m_btnApply = new System.Windows.Forms.Button();
            this.m_txtServerIp = new System.Windows.Forms.TextBox();
            this.m_lblServerIp = new System.Windows.Forms.Label();
            this.m_txtScannerId = new System.Windows.Forms.TextBox();
            this.m_lblScannerId = new System.Windows.Forms.Label();
            this.m_tabSettingsSearch = new System.Windows.Forms.TabPage();
            this.m_Platform = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_btnApplySearch = new System.Windows.Forms.Button();
            this.m_cmbSearchPreference = new System.Windows.Forms.ComboBox();
            this.m_lblSearchPreference = new System.Windows.Forms.Label();
            this.m_mnuBase = new System.Windows.Forms.MainMenu();
            this.m_mnuBase_Close = new System.Windows.Forms.MenuItem();
            this.m_tabSettings.SuspendLayout();
            this.m_tabSettings_Server.SuspendLayout();
            this.m_tabSettingsSearch.SuspendLayout();
            this.SuspendLayout();
            // m_tabSettings
            this.m_tabSettings.Controls.Add(this.m_tabSettings_Server);
            this.m_tabSettings.Controls.Add(this.m_tabSettingsSearch);
            this.m_tabSettings.Location = new System.Drawing.Point(0, 0);
            this.m_tabSettings.Name = "m_tabSettings";
            this.m_tabSettings.SelectedIndex = 0;
            this.m_tabSettings.Size = new System.Drawing.Size(330, 160);
            this.m_tabSettings.TabIndex = 0;
            // m_tabSettings_Server
            this.m_tabSettings_Server.Controls.Add(this.m_btnApply);
            this.m_tabSettings_Server.Controls.Add(this.m_txtServerIp);
            this.m_tabSettings_Server.Controls.Add(this.m_lblServerIp);
            this.m_tabSettings_Server.Controls.Add(this.m_txtScannerId);
            this.m_tabSettings_Server.Controls.Add(this.m_lblScannerId);
            this.m_tabSettings_Server.Location = new System.Drawing.Point(0, 0);
            this.m_tabSettings_Server.Name = "m_tabSettings_Server";
            this.m_tabSettings_Server.Size = new System.Drawing.Size(330, 137);
            this.m_tabSettings_Server.Text = "Server";
            // m_btnApply
            this.m_btnApply.Location = new System.Drawing.Point(160, 24);
            this.m_btnApply.Name = "m_btnApply";
            this.m_btnApply.Size = new System.Drawing.Size(64, 20);
            this.m_btnApply.TabIndex = 2;
            this.m_btnApply.Text = "Apply";
            this.m_btnApply.Click += new System.EventHandler(this.m_btnApply_Click);
            // m_txtServerIp
            this.m_txtServerIp.Location = new System.Drawing.Point(8, 72);
            this.m_txtServerIp.Name = "m_txtServerIp";
            this.m_txtServerIp.Size = new System.Drawing.Size(136, 21);
            this.m_txtServerIp.TabIndex = 1;
            // m_lblServerIp
            this.m_lblServerIp.Location = new System.Drawing.Point(8, 56);
            this.m_lblServerIp.Name = "m_lblServerIp";
            this.m_lblServerIp.Size = new System.Drawing.Size(112, 16);
            this.m_lblServerIp.Text = "Server Name / IP";
            // m_txtScannerId
            this.m_txtScannerId.Location = new System.Drawing.Point(8, 24);
            this.m_txtScannerId.Name = "m_txtScannerId";
            this.m_txtScannerId.Size = new System.Drawing.Size(136, 21);
            this.m_txtScannerId.TabIndex = 0;
            // m_lblScannerId
            this.m_lblScannerId.Location = new System.Drawing.Point(8, 8);
            this.m_lblScannerId.Name = "m_lblScannerId";
            this.m_lblScannerId.Size = new System.Drawing.Size(88, 16);
            this.m_lblScannerId.Text = "Scanner ID";
            // m_tabSettingsSearch
            this.m_tabSettingsSearch.Controls.Add(this.m_Platform);
            this.m_tabSettingsSearch.Controls.Add(this.label1);
            this.m_tabSettingsSearch.Controls.Add(this.m_btnApplySearch);
            this.m_tabSettingsSearch.Controls.Add(this.m_cmbSearchPreference);
            this.m_tabSettingsSearch.Controls.Add(this.m_lblSearchPreference);
            this.m_tabSettingsSearch.Location = new System.Drawing.Point(0, 0);
            this.m_tabSettingsSearch.Name = "m_tabSettingsSearch";
            this.m_tabSettingsSearch.Size = new System.Drawing.Size(322, 134);
            this.m_tabSettingsSearch.Text = "Client";
            // m_Platform
            this.m_Platform.Items.Add("Pocket PC");
            this.m_Platform.Items.Add("Windows CE");
            this.m_Platform.Location = new System.Drawing.Point(8, 72);
            this.m_Platform.Name = "m_Platform";
            this.m_Platform.Size = new System.Drawing.Size(136, 22);
            this.m_Platform.TabIndex = 0;
            // label1
            this.label1.Location = new System.Drawing.Point(8, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 16);
            this.label1.Text = "Platform";
            // m_btnApplySearch
            this.m_btnApplySearch.Location = new System.Drawing.Point(160, 24);
            this.m_btnApplySearch.Name = "m_btnApplySearch";
            this.m_btnApplySearch.Size = new System.Drawing.Size(64, 20);
            this.m_btnApplySearch.TabIndex = 2;
            this.m_btnApplySearch.Text = "Apply";
            this.m_btnApplySearch.Click += new System.EventHandler(this.m_btnApply_Click);
            // m_cmbSearchPreference
            this.m_cmbSearchPreference.Items.Add("STANDARD");
            this.m_cmbSearchPreference.Items.Add("PDE");
            this.m_cmbSearchPreference.Location = new System.Drawing.Point(8, 24);
            this.m_cmbSearchPreference.Name = "m_cmbSearchPreference";
            this.m_cmbSearchPreference.Size = new System.Drawing.Size(136, 22);
            this.m_cmbSearchPreference.TabIndex = 3;
            // m_lblSearchPreference
            this.m_lblSearchPreference.Location = new System.Drawing.Point(8, 8);
            this.m_lblSearchPreference.Name = "m_lblSearchPreference";
            this.m_lblSearchPreference.Size = new System.Drawing.Size(136, 16);
            this.m_lblSearchPreference.Text = "Search Preference";
            // m_mnuBase
            this.m_mnuBase.MenuItems.Add(this.m_mnuBase_Close);
            // m_mnuBase_Close
            this.m_mnuBase_Close.Text = "Close";
            this.m_mnuBase_Close.Click += new System.EventHandler(this.m_mnuBase_Close_Click);
            // SettingDlg
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(330, 247);
            this.ControlBox = false;
            this.Controls.Add(this.m_tabSettings);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.Menu = this.m_mnuBase;
            this.MinimizeBox = false;
            this.Name = "SettingDlg";
            this.Text = "Settings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.SettingDlg_Load);
            this.m_tabSettings.ResumeLayout(false);
            this.m_tabSettings_Server.ResumeLayout(false);
            this.m_tabSettingsSearch.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
