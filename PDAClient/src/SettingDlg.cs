/*
 * Edits scanner ID, server address, search preference and platform, backed by "Settings.xml". Load
 * reads the file into the controls, choosing combo entries by exact text match. Both Apply buttons
 * share one handler: it saves all four values, reloads them and copies search preference and
 * platform into AppObject. The platform value is what QuickFixList checks against "Windows CE"
 * when sizing its list. Input-panel changes resize the tab control to the space left above the
 * panel.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace PDAClient
{
	/// <summary>
	/// 設定ダイアログクラス
	/// </summary>
	public partial class SettingDlg : System.Windows.Forms.Form
    {
        // 各種設定を格納
        private Settings mSettings = new Settings("Settings.xml");

		/// <summary>
		/// コンストラクタ
		/// </summary>
        public SettingDlg(MainMenu pMenu)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			InitializeComponent();

            // A null menu keeps the designer's Close menu.
            if (pMenu != null)
            {
                this.Menu = pMenu;
            }
		}
	
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

        /// <summary>
        /// 適用ボタンクリックイベント
        /// </summary>
		private void m_btnApply_Click(object sender, System.EventArgs e)
		{
            // 各値を保存
            mSettings.SaveConfig(m_txtScannerId.Text, m_txtServerIp.Text, m_cmbSearchPreference.SelectedItem.ToString(), m_Platform.SelectedItem.ToString());
            // Reloading makes AppObject take the values as stored in the file, not as typed.
            mSettings.LoadSettings();
            AppObject.mSearchPreference = mSettings.mSearchPreference;
            AppObject.mPlatformType = mSettings.mPlatform;
        }

        /// <summary>
        /// 画面初期表示イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingDlg_Load(object sender, EventArgs e)
        {
            // Any failure while loading is shown as a message box with the full exception text,
            // and the dialog still opens.
            try
            {
                mSettings.LoadSettings();
                // タブの位置を調整
                this.m_tabSettings.Top = ((this.Bounds.Height - this.ClientRectangle.Height) + 2);

                // [Server]
                m_txtScannerId.Text = mSettings.mMyName;
                m_txtServerIp.Text = mSettings.mIpAddress;

                // [SearchPreference]						
                this.SelectSearchPreference(mSettings.mSearchPreference);

                // [Platform]						
                this.SelectPlatform(mSettings.mPlatform);

                // コントロールのフォーカス設定
                this.m_txtScannerId.SelectAll();
                this.m_txtScannerId.Focus();
                m_inputPanel.Enabled = true;
                // Called directly because setting Enabled to a value it already has raises no
                // change event, and the tab height must still be set.
                this.m_inputPanel_EnabledChanged(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 入力パネルイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_inputPanel_EnabledChanged(object sender, EventArgs e)
        {
            if (m_inputPanel.Enabled)
            {
                // Example: form height 320, tab at Y 0, panel 80 tall gives 320 − 0 − 80 + 1 =
                // 241.
                this.m_tabSettings.Height = (this.Height - this.m_tabSettings.Location.Y - m_inputPanel.Bounds.Height + 1);
            }
            else
            {
                this.m_tabSettings.Height = (this.Height - this.m_tabSettings.Location.Y + 1);
            }
        }

        /// <summary>
        /// 閉じるメニュークリックイベント
        /// </summary>
        private void m_mnuBase_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Case-sensitive exact match; null or no match selects the first item, "STANDARD".
        /// </summary>
        private void SelectSearchPreference(String szSearch)
        {
            if (szSearch != null)
            {
                for (int i = 0; i < m_cmbSearchPreference.Items.Count; i++)
                {
                    string szCurrent = (string)((m_cmbSearchPreference).Items[i]);
                    if (szCurrent ==szSearch)
                    {
                        m_cmbSearchPreference.SelectedIndex = i;
                        return;
                    }
                }
            }

            m_cmbSearchPreference.SelectedIndex = 0;
        }



		/// <summary>
		/// Same matching as SelectSearchPreference; null or no match falls back to "Pocket PC".
		/// </summary>
		private void SelectPlatform(String czPlatform)
		{
			if (czPlatform != null)
			{
				for (int i = 0; i < m_Platform.Items.Count; i++)
				{
					string szCurrent = (string)((m_Platform).Items[i]);
					if (szCurrent == czPlatform)
					{
						m_Platform.SelectedIndex = i;
						return;
					}
				}
			}
			m_Platform.SelectedIndex = 0;
		}
	}
}
