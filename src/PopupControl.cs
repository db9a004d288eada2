/*
 * Lets the user pick a source folder and an archive folder, store them in the application's
 * appSettings, and copy them into text boxes on the parent form. The two browse buttons fill the
 * text boxes through one shared FolderBrowserDialog. Submit checks that the source folder exists,
 * trims a trailing backslash from both paths, saves each one with AddUpdateAppSettings and creates
 * the archive folder if it is missing. It then hides the popup and re-enables the parent's
 * controls through ShowControls(true). The parent must contain the controls named in the string
 * lookups, or those lookups return null. Errors go to a log file beside the executable, or to the
 * Windows event log if that write fails.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Configuration;
using System.Diagnostics;

namespace BulkUploader
{
    public partial class PopupControl : UserControl
    {
        /// <summary>
        /// used for SourcePath key
        /// </summary>
        public const string SrcPathKey = "SourcePath";

        /// <summary>
        /// used for ArchievePath key
        /// </summary>
        public const string ArchPathKey = "ArchievePath";

        // used for DefaultBPC Key
        public const string DefaultBPCKey = "DefaultBPC";
        // used for DefaultDocType key
        public const string DefaultDocTypeKey = "DefaultDocType";

        public PopupControl()
        {
            InitializeComponent();
            this.BackColor = Color.Transparent;
        }//end of PopupControl

        /// <summary>
        /// Add/Update app settings
        /// </summary>
        public void AddUpdateAppSettings(string key, string value)
        {
            try
            {
                // ConfigurationUserLevel.None opens the executable's own .config file rather than
                // a per-user file, so a saved value applies to every user of that install.
                System.Configuration.Configuration objWriteConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                KeyValueConfigurationCollection config = objWriteConfig.AppSettings.Settings;

                // If key is null, add key and value
                // else update value
                if (config[key] == null)
                {
                    config.Add(key, value);
                }
                else
                {
                    config[key].Value = value;
                }
                // Modified mode writes only the settings that changed. RefreshSection drops the
                // cached appSettings section so that the next ReadSetting sees the new value.
                objWriteConfig.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection(objWriteConfig.AppSettings.SectionInformation.Name);
            }
            catch (Exception excp)
            {
                // The exception is logged and shown but not rethrown, so btnSubmit_Click carries
                // on as though the save had worked.
                fnWriteLog(excp.Message);
                MessageBox.Show("Error writing app settings", "Bulk Uploader - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        } //end of AddUpdateAppSettings

        /// <summary>
        /// Read app settings
        /// </summary>
        public string ReadSetting(string key)
        {
            try
            {
                var appSettings = ConfigurationManager.AppSettings;
                // The AppSettings indexer returns null for a key that is not present, so callers
                // get null both for a missing key and after an error.
                return appSettings[key];
            }
            catch (Exception excp)
            {
                fnWriteLog(excp.Message);
                MessageBox.Show("Error reading app settings", "Bulk Uploader - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        } //end of ReadSetting

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {

                // A path made only of spaces counts as empty. Directory.Exists below still
                // receives the untrimmed text.
                if (txtSrcPath.Text.Trim() != string.Empty)
                {
                    if (Directory.Exists(txtSrcPath.Text))
                    {
                        // The trailing separator is removed before saving, so "C:\Docs\" is stored
                        // as "C:\Docs"; a drive root such as "C:\" keeps it.
                        if (!txtSrcPath.Text.EndsWith(":\\"))
                            txtSrcPath.Text = txtSrcPath.Text.TrimEnd('\\');
                        AddUpdateAppSettings(SrcPathKey, txtSrcPath.Text);
                        // If "gBoxBUFD" or "txtBxSrcPath" is missing from the parent, the indexer
                        // returns null and the resulting NullReferenceException goes to the catch
                        // below.
                        this.Parent.Controls["gBoxBUFD"].Controls["txtBxSrcPath"].Text = txtSrcPath.Text;
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid/existing source folder path!", "Bulk Uploader - Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Please enter a valid/existing source folder path!", "Bulk Uploader - Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Unlike the source path, the archive path does not have to exist yet, because it
                // is created below.
                if (txtArchPath.Text.Trim() != string.Empty)
                {
                    if (!txtArchPath.Text.EndsWith(":\\"))
                        txtArchPath.Text = txtArchPath.Text.TrimEnd('\\');
                    // The path is saved and copied to the parent before the folder is created. If
                    // CreateDirectory throws, the setting is already stored and the popup stays
                    // visible.
                    AddUpdateAppSettings(ArchPathKey, txtArchPath.Text);
                    this.Parent.Controls["gBoxBUFD"].Controls["txtBxArchPath"].Text = txtArchPath.Text;
                    if (!Directory.Exists(txtArchPath.Text))
                    {
                        Directory.CreateDirectory(txtArchPath.Text);
                    }
                }
                else
                {
                    MessageBox.Show("Archive Directory path is empty!", "Bulk Uploader - Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Reached only when both paths pass their checks. Any earlier return leaves the
                // popup open and the parent's controls unchanged.
                this.Visible = false;
                ShowControls(true);
            }
            catch (Exception excp)
            {
                fnWriteLog(excp.Message);
                MessageBox.Show("Error saving app settings", "Bulk Uploader - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        } // End of btnSubmit_Click

        private void picBxClose_Click(object sender, EventArgs e)
        {
            // Closing discards any edits in the two text boxes without saving them.
            this.Visible = false;
            ShowControls(true);
        }//End of picBxClose_Click

        private void fnWriteLog(string ErrMsg)
        {
            try
            {
                string sPath = Path.Combine(Application.StartupPath, "Log_BulkUploader.txt");
                if (File.Exists(sPath))
                {
                    FileInfo fInfo = new FileInfo(sPath);
                    // Once the log is larger than 5,000,000 bytes it is replaced by an empty file,
                    // so all earlier entries are lost before the new message is appended.
                    if (fInfo.Length > 5000000L)
                    {
                        File.Delete(sPath);
                        File.Create(sPath).Close();
                    }
                }
                File.AppendAllText(sPath, ErrMsg + Environment.NewLine);
            }
            catch (Exception eExcp)
            {
                // This runs only when writing to the log file fails.
                EventLog EvLog = new EventLog();
                EvLog.Source = "BulkUploader";
                EvLog.WriteEntry(eExcp.Message, EventLogEntryType.Error);
            }
        }//End of fnWriteLog

        /// <summary>
        /// Passing true enables and false disables all seven named parent controls. In this file it
        /// is only called with true, to undo the disabling done while the popup is open.
        /// </summary>
        private void ShowControls(bool setFlag)
        {
            this.Parent.Controls["gBoxBUFD"].Enabled = setFlag;
            this.Parent.Controls["gBoxDD"].Enabled = setFlag;
            this.Parent.Controls["fpBulkUpload"].Enabled = setFlag;
            this.Parent.Controls["chkDefaultRefDocNo"].Enabled = setFlag;
            this.Parent.Controls["btnEncryptDecrypt"].Enabled = setFlag;
            this.Parent.Controls["btnReset"].Enabled = setFlag;
            this.Parent.Controls["btnUpload"].Enabled = setFlag;
        }//End of ShowControls

        private void btnSrcBrowse_Click(object sender, EventArgs e)
        {
            DialogResult dlgStatus;
            // The archive browse button shares this dialog instance, so its SelectedPath carries
            // over and the dialog opens on whichever folder was last picked for either field.
            dlgStatus = fldDlgSrcBrowse.ShowDialog();
            if (dlgStatus == DialogResult.OK)
            {
                txtSrcPath.Text = fldDlgSrcBrowse.SelectedPath;
            }
        }

        private void btnArchBrowse_Click(object sender, EventArgs e)
        {
            DialogResult dlgStatus;
            dlgStatus = fldDlgSrcBrowse.ShowDialog();
            if (dlgStatus == DialogResult.OK)
            {
                txtArchPath.Text = fldDlgSrcBrowse.SelectedPath;
            }
        }

    }
}
