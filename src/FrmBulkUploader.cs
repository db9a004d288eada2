/*
 * Drives a desktop bulk document-attachment upload. Files from a source folder are gathered into
 * an 11-column spread grid, where each row can override the business component, ref doc type, ref
 * doc number, file-exists action and key code taken from the header controls. The constructor
 * pulls configuration and FTP credentials from BulkUploadServiceClient, and the Load handler fills
 * the combos and restores saved defaults. btnListAllFiles merges grid rows and folder files into
 * lstUploadFile. btnUpload copies the grid back into that list, then validates, transfers,
 * registers and optionally archives each unsaved file, writing results to the Message Center
 * column and a log file. List entries and grid rows are paired through the serial number in column
 * 0, so both must always be cleared together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using DropDownOptions = FarPoint.Win.DropDownOptions;
using System.Drawing;
using System.IO;
using System.Collections.Specialized;
using System.Configuration;
using System.Xml;
using System.Xml.Linq;
using AvnDocAttachBulkServiceProxy.AvnDocAttachServiceProxy;
using Ramco.Net.Ftp;
using System.ServiceModel;
using System.Security.Cryptography;
using System.Diagnostics;

namespace BulkUploader
{
    public partial class FrmBulkUploader : Form
    {
        /// <summary>
        /// Set when the constructor fails; the Load handler checks it and exits the application
        /// instead of calling a service client that was never configured.
        /// </summary>
        bool bServiceError = false;
        /// <summary>
        /// Log text for one upload run. btnUpload_Click recreates it, the upload helpers append
        /// their timings to it, and fnWriteLog appends it to Log_BulkUploader.txt.
        /// </summary>
        private StringBuilder sbWriteLog;
        /// <summary>
        /// Parsed from the configuration strings OUId and LanguageId; every service call receives
        /// these two values together with sUser.
        /// </summary>
        private int iOuId;
        private int iLangId;
        string sUser = "";
        /// <summary>
        /// Service-supplied settings: user, OU, language, FTP host and credentials, allowed upload
        /// extensions and database server name.
        /// </summary>
        private BulkUploadConfig bulkUploadConfig;
        /// <summary>
        /// Replaced with a new client at the start of every upload run, so a channel that faulted
        /// earlier is not reused.
        /// </summary>
        private BulkUploadServiceClient uploadService;
        /// <summary>
        /// Display names bound to cmbBCN and used as items for the column 4 combo cells.
        /// </summary>
        private List<string> lstBusCompNames;
        /// <summary>
        /// Ref doc numbers used as items for the column 5 combo cells; cmbRefDocType itself is
        /// rebound to a per-component subset.
        /// </summary>
        private List<string> lstRefDocTypeNo;
        /// <summary>
        /// Holds only "--Select--" and "Replace"; GetActionCode turns the chosen text into the code
        /// that is saved.
        /// </summary>
        private List<string> lstFileActions;
        private List<BusinessComp> lstBusComp;
        private List<RefDocType> lstRefDocType;
        /// <summary>
        /// Action records from the service that ExtensionClass.GetActionCode uses to turn the
        /// action text into its code.
        /// </summary>
        private List<FileExistsAction> lstFileAttribute;
        /// <summary>
        /// One entry per grid row. SrlNo equals the row's serial in column 0, which is what lets
        /// the upload reconcile entries with rows.
        /// </summary>
        private List<UploadFileDetails> lstUploadFile;
        /// <summary>
        /// Settings panel toggled by lnkSettings; it reads and writes the source path, archive path
        /// and default keys in the application settings.
        /// </summary>
        private PopupControl popCntrl;
        /// <summary>
        /// App-settings keys for the last successfully used component code and ref doc type code,
        /// written after an upload and read on Load.
        /// </summary>
        const string DefaultBPC = "DefaultBPC";
        const string DefaultDocType = "DefaultDocType";
        private string ftpServerName = "";
        private string ftpUserName = "";
        private string ftpPassword = "";
        private string ConfigSrcPath;
        private string ConfigArchPath;

        /// <summary>
        /// Builds the form and loads configuration. A failure here is not rethrown; it is recorded
        /// in bServiceError so that Load can close the application.
        /// </summary>
        public FrmBulkUploader()
        {
            try
            {
                InitializeComponent();
                // Exits the whole process when another process is already running an executable
                // with identical content, before any service call is made.
                RunSingleInstance();
                uploadService = new BulkUploadServiceClient();
                lstUploadFile = new List<UploadFileDetails>();
                bulkUploadConfig = uploadService.GetBulkUploadConfig();
                sUser = bulkUploadConfig.User;
                // Int32.Parse throws on a missing or non-numeric value; the catch below then marks
                // the service as failed.
                iOuId = Int32.Parse(bulkUploadConfig.OUId);
                iLangId = Int32.Parse(bulkUploadConfig.LanguageId);

                ftpServerName = bulkUploadConfig.FTPServr;
                ftpUserName = bulkUploadConfig.FTPUserName;
                ftpPassword = bulkUploadConfig.FTPPassword;

                lstFileActions = new List<string>();
                sbWriteLog = new StringBuilder();

                // "--Select--" comes first so every combo opens on a placeholder, which the upload
                // later treats as "use the header default".
                lstFileActions.Add("--Select--");
                lstFileActions.Add("Replace");

                // The popup is created once and kept hidden; lnkSettings_LinkClicked only toggles
                // its visibility.
                popCntrl = new PopupControl();
                this.Controls.Add(popCntrl);
                popCntrl.Visible = false;
                popCntrl.Top = lnkSettings.Bottom + 10;
                // Right-aligns the popup with a 20-pixel margin: on a form 1032 wide, a popup 300
                // wide gets Left = 1032 - 320 = 712.
                popCntrl.Left = this.Width - (popCntrl.Width + 20);

                this.Refresh();
            }
            catch (Exception ex)
            {
                // Load reads this flag and calls Application.Exit instead of filling the form.
                bServiceError = true;
                DisplayMessage(ex.Message + "Please check the Webservice and Web.config.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the combos from the service and restores the last used component and ref doc type.
        /// Any exception shows a message and exits, so the form never runs half-initialised.
        /// </summary>
        private void FrmBulkUpload_Load(object sender, EventArgs e)
        {
            try
            {
                if (!bServiceError)
                {
                    // Reads the service endpoint from the executable's config and the database
                    // server name; if either fails, the catch exits the application.
                    CreateMyStatusBar();
                    
                    // Component records keep both name and code; the combo shows names, and codes
                    // are looked up again from lstBusComp when needed.
                    lstBusComp = uploadService.GetBCNames(sUser, iOuId, iLangId).ToList();
                    lstBusCompNames = lstBusComp.Select(bc => bc.sBCName).ToList();
                    cmbBCN.DataSource = lstBusCompNames;

                    lstRefDocType = uploadService.GetRefDocTypes(sUser, iOuId, iLangId).ToList();
                    lstRefDocTypeNo = lstRefDocType.Select(rd => rd.sRDTNo).ToList();
                    cmbRefDocType.DataSource = lstRefDocTypeNo;

                    // Returns null when the key is absent, which skips the default selection.
                    string defaultBPCcode = ReadSetting(DefaultBPC);
                    if (!string.IsNullOrEmpty(defaultBPCcode))
                    {
                        // The stored code is trimmed and both sides are lower-cased, so "abc " in
                        // settings matches a component coded "ABC".
                        BusinessComp bpc = lstBusComp.Where(x => x.sBCCode.ToLower() == defaultBPCcode.ToLower().Trim()).FirstOrDefault();
                        if (bpc != null)
                        {
                            int i = lstBusCompNames.IndexOf(bpc.sBCName);
                            // Changing the selection can raise cmbBCN_SelectedValueChanged, which
                            // rebinds cmbRefDocType to the component's own list; the default doc
                            // type is therefore looked up afterwards in cmbRefDocType.Items.
                            cmbBCN.SelectedIndex = i;

                            string defaultDocTypecode = ReadSetting(DefaultDocType);
                            if (!string.IsNullOrEmpty(defaultDocTypecode))
                            {
                                RefDocType refdoctype = lstRefDocType.Where(x => x.sRDTCode.ToLower() == defaultDocTypecode.ToLower().Trim()).FirstOrDefault();
                                if (refdoctype != null)
                                {
                                    // IndexOf returns -1 when the saved doc type is not in the
                                    // component's list, and setting SelectedIndex to -1 clears the
                                    // selection.
                                    i = cmbRefDocType.Items.IndexOf(refdoctype.sRDTNo);
                                    cmbRefDocType.SelectedIndex = i;
                                }
                            }
                        }
                    }

                    // Kept for mapping action text to codes at save time; the combo itself is
                    // bound to the local lstFileActions list.
                    lstFileAttribute = uploadService.GetActionIfFileExistsData(sUser, iOuId, iLangId).ToList();
                    cmbFileExistsAction.DataSource = lstFileActions;
                    cmbFileExistsAction.Text = "Replace";
                    // Clears the grid and rebuilds headers and the row 0 template. This must
                    // follow the list loads, because the row 0 combo cells copy lstBusCompNames
                    // and lstRefDocTypeNo.
                    SpreadDefaultStyle();

                    ConfigSrcPath = popCntrl.ReadSetting(PopupControl.SrcPathKey);
                    ConfigArchPath = popCntrl.ReadSetting(PopupControl.ArchPathKey);
                    // The archive path is only applied when a source path has been saved;
                    // otherwise both text fields stay blank.
                    if(ConfigSrcPath != null)
                    {
                        txtBxSrcPath.Text = ConfigSrcPath;
                        txtBxArchPath.Text = ConfigArchPath;
                    }
                }
                else
                {
                    // Reached only when the constructor failed to reach the service.
                    Application.Exit();
                }
            }
            catch (FaultException faultEx)
            {
                string exceptionMessage = "FaultException: " + faultEx.Message;

                // A service fault may carry structured detail. When that detail is an
                // ExceptionDetail, its server-side stack trace is appended to the message.
                System.ServiceModel.Channels.MessageFault msgfault = faultEx.CreateMessageFault();

                if (msgfault.HasDetail == true)
                {
                    System.Xml.XmlReader reader = msgfault.GetReaderAtDetailContents();

                    // The detail reader is positioned on the first detail element, so its name
                    // tells which detail type to deserialize.
                    if (reader.Name == "ExceptionDetail")
                    {
                        ExceptionDetail detail = msgfault.GetDetail<ExceptionDetail>();
                        exceptionMessage += "\n\nStack Trace: " + detail.StackTrace;
                    }
                }

                DisplayMessage(exceptionMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
            catch (Exception ex)
            {
                // Message and inner message are joined directly with no separator.
                string exceptionmsg = ex.Message;
                if (ex.InnerException != null)
                {
                    exceptionmsg += ex.InnerException.Message;
                }
                DisplayMessage(exceptionmsg, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        /// <summary>
        /// Returns the raw value from the application's appSettings, or null when the key does not
        /// exist.
        /// </summary>
        private string ReadSetting(string key)
        {
            try
            {
                NameValueCollection appSettings = ConfigurationManager.AppSettings;
                return appSettings[key];
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The chosen folder is written straight to the settings through popCntrl, so it is
        /// restored on the next start without an upload.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            DialogResult dr = fbdBrowsDirect.ShowDialog();

            if (dr == DialogResult.OK)
            {
                txtBxSrcPath.Text = fbdBrowsDirect.SelectedPath;
                popCntrl.AddUpdateAppSettings(PopupControl.SrcPathKey, txtBxSrcPath.Text);
            }
        }

        /// <summary>
        /// Builds or extends the upload list from the source folder. Rows typed into the grid are
        /// captured first, then new folder files are appended, and finally the whole list is
        /// written back to the grid.
        /// </summary>
        private void btnListAllFiles_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                string SourcePath = txtBxSrcPath.Text.Trim();
                // The path is trimmed first. A missing folder gets an information message and
                // leaves both the grid and the list unchanged.
                if (Directory.Exists(SourcePath))
                {
                    List<FileInfo> fInfo = null;
                    List<string> lstFileExtension = null;

                    DirectoryInfo dInfo = new DirectoryInfo(SourcePath);
                    // UploadExtn is a semicolon list matched against the lower-cased
                    // FileInfo.Extension, which includes the dot. Any "*" in it accepts every
                    // file.
                    string strFileExtension = bulkUploadConfig.UploadExtn;

                    if (strFileExtension.Contains("*"))
                        fInfo = dInfo.GetFiles().ToList();
                    else
                    {
                        // Entries must be written with the dot and in lower case: ".pdf;.docx"
                        // matches "A.PDF", but an entry ".PDF" would match nothing.
                        lstFileExtension = strFileExtension.Split(';').ToList();
                        fInfo = dInfo.GetFiles().Where(f => lstFileExtension.Contains(f.Extension.ToLower())).ToList();
                    }
                    // Captures rows the user typed beyond the end of lstUploadFile, meaning rows
                    // whose index is at or past the list count and that have a non-empty column 2.
                    // Rows already in the list are left alone.
                    for (int i = 0; i < fpBulkUpload.ActiveSheet.RowCount; i++)
                    {
                        if ((i >= lstUploadFile.Count) && (fpBulkUpload.ActiveSheet.Cells[i, 2].Value != null && !string.IsNullOrEmpty(fpBulkUpload.ActiveSheet.Cells[i, 2].Value.ToString())))
                        {
                            UploadFileDetails objUploadFileDetails = new UploadFileDetails();
                            if (fpBulkUpload.ActiveSheet.GetValue(i, 2) != null)
                            {
                                if (fpBulkUpload.ActiveSheet.GetValue(i, 2).ToString() != "")
                                    objUploadFileDetails.SourcePath = fpBulkUpload.ActiveSheet.GetValue(i, 2).ToString();
                                else
                                    objUploadFileDetails.SourcePath = "";
                            }
                            if (fpBulkUpload.ActiveSheet.GetValue(i, 3) != null)
                            {
                                if (fpBulkUpload.ActiveSheet.GetValue(i, 3).ToString().Trim() != "")
                                    objUploadFileDetails.SourceFileName = fpBulkUpload.ActiveSheet.GetValue(i, 3).ToString();
                                else
                                    objUploadFileDetails.SourceFileName = "";
                            }
                            // Serial i + 1 ties the entry to its row, matching the serial the
                            // later write-back loop puts in column 0.
                            objUploadFileDetails.SrlNo = i + 1;
                            objUploadFileDetails.BCName = cmbBCN.Text;
                            objUploadFileDetails.RefDocType = cmbRefDocType.Text;
                            objUploadFileDetails.ActionFileExists = cmbFileExistsAction.Text;
                            objUploadFileDetails.KeyCode = txtKeyCode.Text;
                            // A typed row without a file name, or naming a file that does not
                            // exist, keeps FileSize 0. The upload loop measures it again later.
                            if ((objUploadFileDetails.SourceFileName!= null) && File.Exists(Path.Combine(objUploadFileDetails.SourcePath, objUploadFileDetails.SourceFileName)))
                            {
                                System.IO.FileInfo fileInfo = new System.IO.FileInfo(Path.Combine(objUploadFileDetails.SourcePath, objUploadFileDetails.SourceFileName));
                                objUploadFileDetails.CreatedTime = fileInfo.CreationTime;
                                objUploadFileDetails.ModifiedTime = fileInfo.LastWriteTime;
                                Int64 fileSizeInBytes = fileInfo.Length;
                                double lnFileSizeConverted = 0;
                                // Size in KB. Anything up to 1024 bytes, including an empty file,
                                // counts as 1. Larger sizes are divided by 1024 and rounded half
                                // away from zero: 1536 bytes gives 1.5, which becomes 2; 2559
                                // bytes gives 2.499, which becomes 2.
                                if (fileSizeInBytes <= 1024)
                                {
                                    lnFileSizeConverted = 1;
                                }
                                else
                                {
                                    lnFileSizeConverted = Convert.ToDouble(Math.Round(Convert.ToDecimal(fileSizeInBytes) / 1024, MidpointRounding.AwayFromZero));
                                }
                                objUploadFileDetails.FileSize = lnFileSizeConverted;
                            }
                            lstUploadFile.Add(objUploadFileDetails);
                        }
                    }
                    // New files continue numbering after the entries already in the list, so
                    // serials stay consecutive and unique.
                    int intSrlNo = lstUploadFile.Count();
                    foreach (FileInfo item in fInfo)
                    {
                        // Adds at most 500 entries, the same number of rows that Reset and
                        // SpreadDefaultStyle clear. A file is skipped when an entry already has
                        // the same directory and name, compared case-sensitively, so pressing the
                        // button again adds no duplicates.
                        if (intSrlNo < 500 && !lstUploadFile.Any(f => f.SourcePath == item.DirectoryName && f.SourceFileName == item.Name))
                        {
                            UploadFileDetails objUploadFileDetails = new UploadFileDetails();
                            objUploadFileDetails.SourcePath = item.DirectoryName;
                            objUploadFileDetails.SourceFileName = item.Name;
                            // Increments the counter and stores the new value as this entry's
                            // serial in one step.
                            objUploadFileDetails.SrlNo = intSrlNo = intSrlNo + 1;
                            Int64 fileSizeInBytes = item.Length;
                            double lnFileSizeConverted = 0;
                            if (fileSizeInBytes <= 1024)
                            {
                                lnFileSizeConverted = 1;
                            }
                            else
                            {
                                lnFileSizeConverted = Convert.ToDouble(Math.Round(Convert.ToDecimal(fileSizeInBytes) / 1024, MidpointRounding.AwayFromZero));
                            }
                            objUploadFileDetails.FileSize = lnFileSizeConverted;
                            objUploadFileDetails.BCName = cmbBCN.Text;
                            objUploadFileDetails.RefDocType = cmbRefDocType.Text;
                            objUploadFileDetails.ActionFileExists = cmbFileExistsAction.Text;
                            // When the checkbox is ticked, the ref doc number defaults to the file
                            // name without its extension: "INV-0042.pdf" gives "INV-0042". Names
                            // longer than 40 characters are cut to their first 40.
                            if (!string.IsNullOrEmpty(objUploadFileDetails.SourceFileName) && chkDefaultRefDocNo.Checked)
                            {
                                objUploadFileDetails.RefDocNo = Path.GetFileNameWithoutExtension(objUploadFileDetails.SourceFileName);
                                if (objUploadFileDetails.RefDocNo.Length > 40)
                                {
                                    objUploadFileDetails.RefDocNo = objUploadFileDetails.RefDocNo.Substring(0, 40);
                                }
                            }
                            objUploadFileDetails.KeyCode = txtKeyCode.Text;
                            objUploadFileDetails.CreatedTime = item.CreationTime;
                            objUploadFileDetails.ModifiedTime = item.LastWriteTime;
                            lstUploadFile.Add(objUploadFileDetails);
                        }
                    }
                    // Writes the list back row by row. Row i always gets serial i + 1, but
                    // existing non-empty cell values win over the list, so edits the user already
                    // made are kept.
                    for (int i = 0; i < lstUploadFile.Count; i++)
                    {
                        UploadFileDetails objUploadFileDetails = lstUploadFile[i];
                        fpBulkUpload.ActiveSheet.SetValue(i, 0, i + 1);
                        if (fpBulkUpload.ActiveSheet.GetValue(i, 1) != null)
                        {
                            fpBulkUpload.ActiveSheet.SetValue(i, 1, fpBulkUpload.ActiveSheet.GetValue(i, 1));
                        }
                        else
                        {
                            // Column 1 is the hidden selection flag; new rows start as false.
                            fpBulkUpload.ActiveSheet.Cells[i, 1].Value = false;
                        }
                        if (fpBulkUpload.ActiveSheet.GetValue(i, 2) != null)
                        {
                            if (fpBulkUpload.ActiveSheet.GetValue(i, 2).ToString() != "")
                            {
                                fpBulkUpload.ActiveSheet.SetValue(i, 2, fpBulkUpload.ActiveSheet.GetValue(i, 2));
                            }
                            else
                            {
                                fpBulkUpload.ActiveSheet.Cells[i, 2].Value = objUploadFileDetails.SourcePath;
                            }
                        }
                        else
                        {
                            fpBulkUpload.ActiveSheet.Cells[i, 2].Value = objUploadFileDetails.SourcePath;
                        }
                        if (fpBulkUpload.ActiveSheet.GetValue(i, 3) != null)
                        {
                            if (fpBulkUpload.ActiveSheet.GetValue(i, 3).ToString() != "")
                            {
                                fpBulkUpload.ActiveSheet.SetValue(i, 3, fpBulkUpload.ActiveSheet.GetValue(i, 3));
                            }
                            else
                            {
                                fpBulkUpload.ActiveSheet.Cells[i, 3].Value = objUploadFileDetails.SourceFileName;
                            }
                        }
                        else
                        {
                            fpBulkUpload.ActiveSheet.Cells[i, 3].Value = objUploadFileDetails.SourceFileName;
                        }

                        // The size column is always overwritten, formatted with two decimals: 2
                        // becomes "2.00". A file that was never measured shows "0.00".
                        fpBulkUpload.ActiveSheet.SetValue(i, 9, objUploadFileDetails.FileSize.ToString("n2"));



                        // Columns 4, 5 and 7 only get fresh combo cells when the cell was never
                        // set, so choices made earlier in an existing row survive. Empty cells are
                        // normalised to the placeholder.
                        if (fpBulkUpload.ActiveSheet.GetValue(i, 4) != null)
                        {
                            if (fpBulkUpload.ActiveSheet.GetValue(i, 4).ToString() == "" || fpBulkUpload.ActiveSheet.GetValue(i, 4).ToString() == "--Select--")
                                fpBulkUpload.ActiveSheet.Cells[i, 4].Value = "--Select--";
                        }
                        else
                        {
                            SetComboValue(i, 4, lstBusCompNames, false);
                            fpBulkUpload.ActiveSheet.Cells[i, 4].Value = "--Select--";
                        }
                        if (fpBulkUpload.ActiveSheet.GetValue(i, 5) != null)
                        {
                            if (fpBulkUpload.ActiveSheet.GetValue(i, 5).ToString() == "" || fpBulkUpload.ActiveSheet.GetValue(i, 5).ToString() == "--Select--")
                                fpBulkUpload.ActiveSheet.Cells[i, 5].Value = "--Select--";
                        }
                        else
                        {
                            SetComboValue(i, 5, lstRefDocTypeNo, false);
                            fpBulkUpload.ActiveSheet.Cells[i, 5].Value = "--Select--";
                        }
                        // The ref doc number keeps any non-empty text already in the cell;
                        // otherwise it takes the default derived from the file name, which may be
                        // null.
                        if (fpBulkUpload.ActiveSheet.GetValue(i, 6) != null)
                        {
                            if (fpBulkUpload.ActiveSheet.GetValue(i, 6).ToString() != "")
                                fpBulkUpload.ActiveSheet.SetValue(i, 6, fpBulkUpload.ActiveSheet.GetValue(i, 6));
                            else
                                fpBulkUpload.ActiveSheet.Cells[i, 6].Value = objUploadFileDetails.RefDocNo;
                        }
                        else
                        {
                            fpBulkUpload.ActiveSheet.Cells[i, 6].Value = objUploadFileDetails.RefDocNo;
                        }
                        // Column 8 has no fallback; an empty key code cell stays empty here, and
                        // the upload later falls back to the entry's own key code.
                        if ((fpBulkUpload.ActiveSheet.GetValue(i, 8) != null))
                        {
                            if (fpBulkUpload.ActiveSheet.GetValue(i, 8).ToString() != "")
                                fpBulkUpload.ActiveSheet.SetValue(i, 8, fpBulkUpload.ActiveSheet.GetValue(i, 8));
                        }
                        if (fpBulkUpload.ActiveSheet.GetValue(i, 7) != null)
                        {
                            // The action column defaults to "Replace", the only real action in
                            // lstFileActions.
                            if (fpBulkUpload.ActiveSheet.GetValue(i, 7).ToString() == "" || fpBulkUpload.ActiveSheet.GetValue(i, 7).ToString() == "--Select--")
                                fpBulkUpload.ActiveSheet.Cells[i, 7].Value = "Replace";
                        }
                        else
                        {
                            SetComboValue(i, 7, lstFileActions, false);
                            fpBulkUpload.ActiveSheet.Cells[i, 7].Value = "Replace";
                        }
                        // Repaints after every row, so long lists refresh once per row.
                        fpBulkUpload.Invalidate();
                        fpBulkUpload.Refresh();

                    }
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    DisplayMessage("Please select/enter the valid/existing folder path!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                string exceptionmsg = ex.Message;
                if (ex.InnerException != null)
                {
                    exceptionmsg += ex.InnerException.Message;
                }
                DisplayMessage(exceptionmsg, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Narrows cmbRefDocType to the doc types configured for the selected component in the
        /// encrypted params file, and selects that component's default doc type.
        /// </summary>
        private void cmbBCN_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                string strBpcCode = "";
                string strDefaultDocType = "";
                List<string> lstRefDocTypeForBpc = null;

                if (cmbBCN.SelectedItem.ToString() != "--Select--")
                {
                    // Finds the code by a case-insensitive name match. If no name matches, the
                    // code stays "" and the rebuilt list holds only "--Select--".
                    foreach (BusinessComp item in lstBusComp)
                    {
                        if (item.sBCName.ToLower() == cmbBCN.Text.ToLower())
                        {
                            strBpcCode = item.sBCCode;
                            break;
                        }
                    }
                    lstRefDocTypeForBpc = GetRefDocTypesForBpc(strBpcCode, out strDefaultDocType);
                    // Rebinding replaces the items, and setting Text to the default then selects
                    // it. When there is no default, "--Select--" is selected.
                    cmbRefDocType.DataSource = lstRefDocTypeForBpc;
                    cmbRefDocType.Text = strDefaultDocType;
                }
            }
            catch (Exception ex)
            {
                string exceptionmsg = ex.Message;
                if (ex.InnerException != null)
                {
                    exceptionmsg += ex.InnerException;
                }
                DisplayMessage(exceptionmsg, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the whole batch. The grid is reconciled into lstUploadFile, then each unsaved entry
        /// is validated, transferred by FTP or by chunks through the service, registered, and
        /// optionally archived. Message Center text and the log are written at the end. Each
        /// entry's failure is caught on its own, so one bad file does not stop the rest.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                bool bMoveToArchpath = false;
                // With no archive folder the user must confirm. Answering No aborts before
                // anything is logged or uploaded.
                if(string.IsNullOrEmpty(txtBxArchPath.Text.Trim()))
                {
                    if (MessageBox.Show("Archive folder is not set, Do you still want to continue", "Bulk Uploader - Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                    bMoveToArchpath = false;
                }
                else
                {
                    bMoveToArchpath = true;
                }

                // Abort closes the previous client without throwing even if its channel is
                // faulted, and then a new client is created for this run.
                if (uploadService != null)
                    uploadService.Abort();
                uploadService = new BulkUploadServiceClient();
                sbWriteLog = new StringBuilder();
                sbWriteLog.AppendLine("Upload DateTime: " + DateTime.Now.ToString());
                sbWriteLog.AppendLine("Upload By: " + sUser);
                sbWriteLog.AppendLine("---------------------------------------------------------------------------");
                Cursor.Current = Cursors.WaitCursor;
                // Captures hand-typed rows that are not yet in the list. Unlike the listing step,
                // both path and file name must be non-empty.
                for (int i = 0; i < fpBulkUpload.ActiveSheet.RowCount; i++)
                {
                    if ((i >= lstUploadFile.Count) && (fpBulkUpload.ActiveSheet.Cells[i, 2].Value != null && fpBulkUpload.ActiveSheet.Cells[i, 3].Value != null && !string.IsNullOrEmpty(fpBulkUpload.ActiveSheet.Cells[i, 2].Value.ToString()) && !string.IsNullOrEmpty(fpBulkUpload.ActiveSheet.Cells[i, 3].Value.ToString())))
                    {
                        UploadFileDetails objUploadFileDetails = new UploadFileDetails();
                        if (fpBulkUpload.ActiveSheet.GetValue(i, 2) != null)
                        {
                            if (fpBulkUpload.ActiveSheet.GetValue(i, 2).ToString() != "")
                                objUploadFileDetails.SourcePath = fpBulkUpload.ActiveSheet.GetValue(i, 2).ToString();
                            else
                                objUploadFileDetails.SourcePath = "";
                        }
                        if (fpBulkUpload.ActiveSheet.GetValue(i, 3) != null)
                        {
                            if (fpBulkUpload.ActiveSheet.GetValue(i, 3).ToString() != "")
                                objUploadFileDetails.SourceFileName = fpBulkUpload.ActiveSheet.GetValue(i, 3).ToString();
                            else
                                objUploadFileDetails.SourceFileName = "";
                        }
                        objUploadFileDetails.SrlNo = i + 1;
                        // Writes the serial into column 0 so the reconcile loop below can find
                        // this entry by serial.
                        fpBulkUpload.Sheets[0].SetValue(i, 0, objUploadFileDetails.SrlNo);
                        objUploadFileDetails.BCName = cmbBCN.Text;
                        objUploadFileDetails.RefDocType = cmbRefDocType.Text;
                        objUploadFileDetails.ActionFileExists = cmbFileExistsAction.Text;
                        objUploadFileDetails.KeyCode = txtKeyCode.Text;
                        if (!string.IsNullOrEmpty(objUploadFileDetails.SourceFileName) && chkDefaultRefDocNo.Checked)
                        {
                            objUploadFileDetails.RefDocNo = Path.GetFileNameWithoutExtension(objUploadFileDetails.SourceFileName);
                        }
                        lstUploadFile.Add(objUploadFileDetails);
                    }
                }
                // An empty list means there is nothing to process; only a warning is logged and
                // shown.
                if (lstUploadFile.Count != 0)
                {
                    // Copies the current grid values into the matching entries. The serial in
                    // column 0 is used instead of the row index, so the pairing holds even if the
                    // grid rows were sorted and no longer follow the list order. Column 0 must
                    // hold a value for every row below the list count.
                    for (int i = 0; i < lstUploadFile.Count; i++)
                    {
                        string strSerialNo = fpBulkUpload.Sheets[0].GetValue(i, 0).ToString();
                        foreach (UploadFileDetails objUploadFileDetails in lstUploadFile)
                        {
                            if (objUploadFileDetails.SrlNo.ToString() == strSerialNo)
                            {
                                objUploadFileDetails.IsSelected = Convert.ToBoolean(fpBulkUpload.Sheets[0].GetValue(i, 1));
                                objUploadFileDetails.SourcePath = fpBulkUpload.Sheets[0].GetValue(i, 2) != null ? fpBulkUpload.Sheets[0].GetValue(i, 2).ToString() : "";
                                objUploadFileDetails.SourceFileName = fpBulkUpload.Sheets[0].GetValue(i, 3) != null ? fpBulkUpload.Sheets[0].GetValue(i, 3).ToString() : "";
                                // Grid values win. An empty or "--Select--" component, doc type or
                                // action cell falls back to the header combo, and a missing cell
                                // does the same.
                                objUploadFileDetails.BCName = fpBulkUpload.Sheets[0].GetValue(i, 4) != null ? (fpBulkUpload.Sheets[0].GetValue(i, 4).ToString() == "" || fpBulkUpload.Sheets[0].GetValue(i, 4).ToString() == "--Select--" ? cmbBCN.Text : fpBulkUpload.Sheets[0].GetValue(i, 4).ToString()) : cmbBCN.Text;
                                objUploadFileDetails.RefDocType = fpBulkUpload.Sheets[0].GetValue(i, 5) != null ? (fpBulkUpload.Sheets[0].GetValue(i, 5).ToString() == "" || fpBulkUpload.Sheets[0].GetValue(i, 5).ToString() == "--Select--" ? cmbRefDocType.Text : fpBulkUpload.Sheets[0].GetValue(i, 5).ToString()) : cmbRefDocType.Text;
                                objUploadFileDetails.RefDocNo = fpBulkUpload.Sheets[0].GetValue(i, 6) != null ? fpBulkUpload.Sheets[0].GetValue(i, 6).ToString() : "";

                                // Ref doc numbers longer than 40 characters are cut again here,
                                // because the user may have typed a longer value into the grid.
                                if( objUploadFileDetails.RefDocNo.Length > 40)
                                {
                                    objUploadFileDetails.RefDocNo = objUploadFileDetails.RefDocNo.Substring(0, 40);
                                }

                                objUploadFileDetails.ActionFileExists = fpBulkUpload.Sheets[0].GetValue(i, 7) != null ? (fpBulkUpload.Sheets[0].GetValue(i, 7).ToString() == "" || fpBulkUpload.Sheets[0].GetValue(i, 7).ToString() == "--Select--" ? cmbFileExistsAction.Text : fpBulkUpload.Sheets[0].GetValue(i, 7).ToString()) : cmbFileExistsAction.Text;
                                // A non-empty grid key code wins. An empty cell keeps the entry's
                                // current key code, and a missing cell takes the header text box.
                                objUploadFileDetails.KeyCode = fpBulkUpload.Sheets[0].GetValue(i, 8) != null ? !string.IsNullOrEmpty(fpBulkUpload.Sheets[0].GetValue(i, 8).ToString()) ? fpBulkUpload.Sheets[0].GetValue(i, 8).ToString() : objUploadFileDetails.KeyCode : txtKeyCode.Text;

                                // FileSize 0 only means "not measured yet", because measured files
                                // are always at least 1 KB. This covers typed rows and files that
                                // were absent when listed.
                                if (objUploadFileDetails.FileSize == 0 && File.Exists(Path.Combine(objUploadFileDetails.SourcePath, objUploadFileDetails.SourceFileName)))
                                {
                                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(Path.Combine(objUploadFileDetails.SourcePath, objUploadFileDetails.SourceFileName));
                                    objUploadFileDetails.CreatedTime = fileInfo.CreationTime;
                                    objUploadFileDetails.ModifiedTime = fileInfo.LastWriteTime;
                                    Int64 fileSizeInBytes = fileInfo.Length;
                                    double lnFileSizeConverted = 0;
                                    if (fileSizeInBytes <= 1024)
                                    {
                                        lnFileSizeConverted = 1;
                                    }
                                    else
                                    {
                                        lnFileSizeConverted = Convert.ToDouble(Math.Round(Convert.ToDecimal(fileSizeInBytes) / 1024, MidpointRounding.AwayFromZero));
                                    }

                                    objUploadFileDetails.FileSize = lnFileSizeConverted;
                                }
                            }
                        }
                    }

                    int iSuccessCount = 0;
                    // Every entry is logged, but entries already saved in an earlier run are
                    // skipped. Pressing Upload again therefore retries only the entries that
                    // failed.
                    foreach (UploadFileDetails objUploadFileDetails in lstUploadFile)
                    {
                        sbWriteLog.AppendLine(objUploadFileDetails.SrlNo + ") SourcePath: " + Path.Combine(objUploadFileDetails.SourcePath, objUploadFileDetails.SourceFileName));
                        sbWriteLog.AppendLine("FTP Server Details: ServerName: " + ftpServerName + " UserName: " + ftpUserName);
                        if (!objUploadFileDetails.IsSaveSuccess)
                        {
                            try
                            {
                                // Validation runs before any transfer. On failure, its
                                // ErrorMessage becomes the row's Message Center text and nothing
                                // is uploaded.
                                ValidateDocAttach objValidate = new ValidateDocAttach();
                                
                                if (objValidate.ValidateBasdocattach(objUploadFileDetails.BCName, iOuId.ToString(), objUploadFileDetails.RefDocType, objUploadFileDetails.RefDocNo, objUploadFileDetails.KeyCode, objUploadFileDetails.ActionFileExists, "", ""))
                                {
                                    sbWriteLog.AppendLine("Validation : Success");

                                    DocAttachConfig docAttachConfig = new DocAttachConfig();
                                    // The transfer and the save run only for entries not already
                                    // marked as transferred.
                                    if (objUploadFileDetails.IsFTPUploadSuccess == false)
                                    {
                                        // The component code is recovered from the display name.
                                        // The returned config supplies the destination folder and
                                        // the maximum size in KB for that component.
                                        docAttachConfig = uploadService.GetDocAttachCofig(ExtensionClass.GetBpcCode(lstBusComp, objUploadFileDetails.BCName), sUser, iOuId, iLangId);
                                        sbWriteLog.AppendLine("Get DocAtachConfig : Success");
                                        sbWriteLog.AppendLine("FTP Destination Folderpath: " + docAttachConfig.sFinalDestPath);

                                        string path = docAttachConfig.sFinalDestPath;

                                        // FinalDestPath keeps the service value as given. The
                                        // saved form is trimmed, gets a leading backslash when it
                                        // has no leading slash, and turns every forward slash into
                                        // a backslash: "docs/bpc1" becomes "\docs/bpc1" and then
                                        // "\docs\bpc1".
                                        if (!string.IsNullOrEmpty(path))
                                        {
                                            objUploadFileDetails.FinalDestPath = path;
                                            if (path.Trim().Length > 0)
                                            {
                                                path = path.Trim();
                                                if (path.IndexOf('\\') != 0 && path.IndexOf('/') != 0)
                                                {
                                                    path = @"\" + path;
                                                }
                                            }
                                            path = path.Replace('/', '\\');
                                            objUploadFileDetails.FinalDestPath_SaveFormat = path;
                                        }

                                        // Both sizes are in KB. A file measured at 2049 against a
                                        // maximum of "2048" is rejected, and continue moves on to
                                        // the next entry with its flags still false.
                                        if (objUploadFileDetails.FileSize > Convert.ToDouble(docAttachConfig.sMsxFileSize))
                                        {
                                            sbWriteLog.AppendLine("File Upload Failure: File size("+ objUploadFileDetails.FileSize.ToString() +"KB) exceeds the Max upload file size("+ docAttachConfig.sMsxFileSize +"KB)." + Environment.NewLine);
                                            objUploadFileDetails.MessageCenter = "File size exceeds the Max upload file size.";
                                            continue;
                                        }
                                        // File names over 50 characters are rejected before any
                                        // transfer.
                                        if (objUploadFileDetails.SourceFileName.Length > 50)
                                        {
                                            sbWriteLog.AppendLine("File name length has exceeded the maximum length." + Environment.NewLine);
                                            objUploadFileDetails.MessageCenter = "File name length has exceeded the maximum length.";
                                            continue;
                                        }

                                        bool isFileUploaded = false;
                                        // The service chooses the transfer mode. "FTP" in any
                                        // letter case uses the configured FTP host; any other
                                        // non-empty value uses the chunked HTTP upload through the
                                        // service. An empty value fails the entry.
                                        string strFileTransferMode = uploadService.GetFileTransferMode();
                                        if (strFileTransferMode.Trim() != string.Empty)
                                        {
                                            if (strFileTransferMode.Trim().ToUpper() == "FTP")
                                            {                      

                                                // A new client is built for every file with
                                                // encryption off and the working directory at "/".
                                                // UploadFileToFTP disconnects it when it finishes.
                                                FtpClient ftpClient = new FtpClient();
                                                ftpClient.Host = ftpServerName;
                                                ftpClient.Credentials = new System.Net.NetworkCredential(ftpUserName, ftpPassword);
                                                ftpClient.EncryptionMode = FtpEncryptionMode.None;
                                                ftpClient.SetWorkingDirectory("/");
                                                // The FTP target is the raw sFinalDestPath, while
                                                // the save record below stores the backslash form
                                                // held in FinalDestPath_SaveFormat.
                                                isFileUploaded = UploadFileToFTP(ftpClient, Path.Combine(objUploadFileDetails.SourcePath, objUploadFileDetails.SourceFileName), docAttachConfig.sFinalDestPath, objUploadFileDetails.SourceFileName);

                                            }
                                            else
                                            {
                                                isFileUploaded = UploadFileToShare(uploadService, docAttachConfig, Path.Combine(objUploadFileDetails.SourcePath, objUploadFileDetails.SourceFileName));
                                            }
                                        }
                                        else
                                        {
                                            sbWriteLog.AppendLine("File Transfer Protocol is not specified" + Environment.NewLine);
                                            objUploadFileDetails.MessageCenter = "File Transfer Protocol is not specified.";
                                            continue;
                                        }

                                        // The attachment record is saved only after a reported
                                        // transfer, and the success count rises only after
                                        // SaveDocAttach returns.
                                        if (isFileUploaded)
                                        {
                                            objUploadFileDetails.IsFTPUploadSuccess = true;
                                            sbWriteLog.AppendLine("File Upload - Success.");

                                            DocAttachSaveDetails docAttachSaveDetails = new DocAttachSaveDetails();
                                            // Codes for the action, component and doc type are
                                            // looked up from the display texts through
                                            // ExtensionClass.
                                            docAttachSaveDetails.ActionFileExists = ExtensionClass.GetActionCode(lstFileAttribute, objUploadFileDetails.ActionFileExists);
                                            docAttachSaveDetails.BpcCode = ExtensionClass.GetBpcCode(lstBusComp, objUploadFileDetails.BCName);
                                            docAttachSaveDetails.CreatedTime = objUploadFileDetails.CreatedTime;
                                            docAttachSaveDetails.SourcePath = objUploadFileDetails.SourcePath;
                                            docAttachSaveDetails.DestinFilePath = objUploadFileDetails.FinalDestPath_SaveFormat;
                                            docAttachSaveDetails.FileName = objUploadFileDetails.SourceFileName;
                                            docAttachSaveDetails.FileSize = objUploadFileDetails.FileSize;
                                            docAttachSaveDetails.KeyCode = objUploadFileDetails.KeyCode;
                                            // An empty maximum size is sent as 0 instead of being
                                            // parsed.
                                            docAttachSaveDetails.MaxUploadSize = !string.IsNullOrEmpty(docAttachConfig.sMsxFileSize) ? Convert.ToDouble(docAttachConfig.sMsxFileSize) : 0;
                                            docAttachSaveDetails.ModifiedTime = objUploadFileDetails.ModifiedTime;
                                            docAttachSaveDetails.RefDocNo = objUploadFileDetails.RefDocNo;
                                            docAttachSaveDetails.RefDocTypeCode = ExtensionClass.GetRefDocCode(lstRefDocType, objUploadFileDetails.RefDocType);
                                            docAttachSaveDetails.User = sUser;
                                            uploadService.SaveDocAttach(sUser, iOuId, iLangId, docAttachSaveDetails);
                                            objUploadFileDetails.MessageCenter = "File uploaded successfully.";
                                            objUploadFileDetails.IsSaveSuccess = true;
                                            iSuccessCount = iSuccessCount + 1;
                                            sbWriteLog.AppendLine("DocAttach Saved - Success " + Environment.NewLine);

                                            // Archiving does not change the success count. A
                                            // failed move is only logged, and the entry still
                                            // counts as uploaded.
                                            if (bMoveToArchpath)
                                            {
                                                sbWriteLog.AppendLine("Moving to archive.");
                                                if (Directory.Exists(txtBxArchPath.Text.Trim()))
                                                {
                                                    try
                                                    {
                                                        string strDestPath = Path.Combine(txtBxArchPath.Text.Trim(), objUploadFileDetails.SourceFileName);

                                                        // An existing file of the same name in the archive
                                                        // is deleted first, because the move does not
                                                        // overwrite.
                                                        if (File.Exists(strDestPath))
                                                        {
                                                            File.Delete(strDestPath);
                                                        }

                                                        //Moving file
                                                        File.Move(Path.Combine(objUploadFileDetails.SourcePath, objUploadFileDetails.SourceFileName), strDestPath);

                                                        sbWriteLog.AppendLine("Archive successfull.");
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        sbWriteLog.AppendLine("Archive file movement failed.");
                                                        sbWriteLog.AppendLine(ex.Message);
                                                    }
                                                }
                                                else
                                                {
                                                    sbWriteLog.AppendLine("Archive folder doesn't exists.");
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Both flags are cleared so the next Upload press retries this
                                    // entry from validation onward.
                                    objUploadFileDetails.MessageCenter = objValidate.ErrorMessage;
                                    objUploadFileDetails.IsFTPUploadSuccess = false;
                                    objUploadFileDetails.IsSaveSuccess = false;
                                    sbWriteLog.AppendLine("Validation : Failure, " + objValidate.ErrorMessage);
                                    sbWriteLog.AppendLine("FTP Upload & DocAttach Saved : Failure " + Environment.NewLine);
                                }
                            }
                            catch (FaultException faultEx)
                            {
                                string exceptionMessage = faultEx.Message;
                                if (faultEx.InnerException != null)
                                {
                                    exceptionMessage += faultEx.InnerException.Message;
                                }
                                objUploadFileDetails.MessageCenter = exceptionMessage;
                                objUploadFileDetails.IsFTPUploadSuccess = false;
                                objUploadFileDetails.IsSaveSuccess = false;
                                sbWriteLog.AppendLine("Upload & Save Failure, " + exceptionMessage + Environment.NewLine);
                            }
                            catch (Exception ex)
                            {
                                string exceptionMessage = ex.Message;
                                if (ex.InnerException != null)
                                {
                                    exceptionMessage += ex.InnerException.Message;
                                }
                                objUploadFileDetails.MessageCenter = exceptionMessage;
                                objUploadFileDetails.IsFTPUploadSuccess = false;
                                objUploadFileDetails.IsSaveSuccess = false;
                                sbWriteLog.AppendLine("Upload & Save Failure, " + exceptionMessage + Environment.NewLine);
                            }
                        }
                    }

                    // Message Center text is placed by serial match, as in the reconcile loop, so
                    // each message lands on its own row.
                    for (int i = 0; i < lstUploadFile.Count; i++)
                    {
                        string strSerialNo = fpBulkUpload.Sheets[0].GetValue(i, 0).ToString();
                        foreach (UploadFileDetails objUploadFileDetails in lstUploadFile)
                        {
                            if (objUploadFileDetails.SrlNo.ToString() == strSerialNo)
                            {
                                fpBulkUpload.Sheets[0].SetValue(i, 10, objUploadFileDetails.MessageCenter);
                            }
                        }
                    }
                    // The header component and doc type are saved as defaults only after at least
                    // one success. The doc type is stored only when the component matched,
                    // mirroring how Load restores them.
                    if (iSuccessCount > 0)
                    {
                        sbWriteLog.AppendLine("Saving default settings.");
                        BusinessComp objBSDefaultComp = lstBusComp.Where(x => x.sBCName.ToLower() == cmbBCN.Text.ToLower().Trim()).FirstOrDefault();
                        if (objBSDefaultComp != null)
                        {
                            popCntrl.AddUpdateAppSettings(DefaultBPC, objBSDefaultComp.sBCCode);
                            RefDocType objRefDocType = lstRefDocType.Where(x => x.sRDTNo.ToLower() == cmbRefDocType.Text.ToLower().Trim()).FirstOrDefault();
                            if (objRefDocType != null)
                            {
                                popCntrl.AddUpdateAppSettings(DefaultDocType, objRefDocType.sRDTCode);
                            }
                        }
                    }
                    sbWriteLog.AppendLine(iSuccessCount.ToString() + " file(s) are uploaded.");
                    // The log is flushed before the summary box is shown, so it is on disk even if
                    // the user leaves the box open.
                    fnWriteLog();
                    DisplayMessage(iSuccessCount.ToString() + " file(s) are uploaded. Please refer 'Message Center' for further details.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    sbWriteLog.AppendLine("Unable to process.Please enter a record in the multiline for processing.");
                    fnWriteLog();
                    DisplayMessage("Unable to process.Please enter a record in the multiline for processing.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                sbWriteLog.AppendLine("---------------------------------------------------------------------------"+Environment.NewLine);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                string exceptionmsg = ex.Message;
                if (ex.InnerException != null)
                {
                    exceptionmsg += ex.InnerException.Message;
                }
                sbWriteLog.AppendLine(exceptionmsg);
                sbWriteLog.AppendLine("---------------------------------------------------------------------------" + Environment.NewLine);
                fnWriteLog();
                Cursor.Current = Cursors.Default;
                DisplayMessage(exceptionmsg, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Empties the grid and the list together; clearing only one would leave serials that point
        /// at nothing.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears 500 rows by 11 columns, the row cap the listing step uses. The combo
                // cells are then reset by fnSetDefaultComboValue, and row 0 gets its template back
                // from SpreadDefaultStyle, so this order must be kept.
                fpBulkUpload.Sheets[0].ClearRange(0, 0, 500, 11, true);
                fpBulkUpload.ActiveSheet.ActiveColumnIndex = 0;
                fpBulkUpload.ActiveSheet.ActiveRowIndex = 0;

                lstUploadFile = new List<UploadFileDetails>();
                fnSetDefaultComboValue();
                SpreadDefaultStyle();
            }
            catch (Exception ex)
            {
                string exceptionmsg = ex.Message;
                if (ex.InnerException != null)
                {
                    exceptionmsg += ex.InnerException.Message;
                }
                DisplayMessage(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handler for a hidden button that encrypts BulkUploadParams_.xml into
        /// BulkUploadParams.xml, the file GetRefDocTypesForBpc decrypts.
        /// </summary>
        private void btnEncryptDecrypt_Click(object sender, EventArgs e)
        {
            try
            {
                EncryptDecrypt.EncryptFile(Path.Combine(Application.StartupPath, "BulkUploadParams_.xml"), "", Path.Combine(Application.StartupPath, "BulkUploadParams.xml"));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Cell Tooltip text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fpBulkUpload_TextTipFetch(object sender, TextTipFetchEventArgs e)
        {
            // Shows each cell's full text as its tip, which helps when long paths are cut off by
            // the column width.
            e.ShowTip = true;
            e.TipText = fpBulkUpload.ActiveSheet.GetText(e.Row, e.Column);
        }

        /// <summary>
        /// Displays the controls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Toggles the settings popup. While it is open, the main controls are disabled through
            // ShowControls(false); closing it enables them again.
            if (popCntrl.Visible == true)
            {
                popCntrl.Visible = false;
                ShowControls(true);
            }

            else
            {
                popCntrl.Visible = true;
                // Popup children are found by name, so renaming txtSrcPath, txtArchPath,
                // picBxSrcPath or picBxArchPath inside PopupControl makes these lookups return
                // null.
                popCntrl.Controls["txtSrcPath"].Focus();
                // Settings are read again on every open, so the popup shows what is currently
                // saved.
                ConfigSrcPath = popCntrl.ReadSetting(PopupControl.SrcPathKey);
                ConfigArchPath = popCntrl.ReadSetting(PopupControl.ArchPathKey);

                if (ConfigSrcPath != null)
                {
                    popCntrl.Controls["txtSrcPath"].Text = ConfigSrcPath;
                }

                if (ConfigArchPath != null)
                {
                    popCntrl.Controls["txtArchPath"].Text = ConfigArchPath;
                }
                popCntrl.BringToFront();

                //Add ToolTips to text in Popup control
                ToolTip ttSrcpath = new ToolTip();
                ttSrcpath.SetToolTip(popCntrl.Controls["txtSrcPath"], popCntrl.Controls["txtSrcPath"].Text);

                ttSrcpath = new ToolTip();
                ttSrcpath.SetToolTip(popCntrl.Controls["txtArchPath"], popCntrl.Controls["txtArchPath"].Text);

                ttSrcpath = new ToolTip();
                ttSrcpath.SetToolTip(popCntrl.Controls["picBxSrcPath"], "Define the Source file respository path.");

                ttSrcpath = new ToolTip();
                ttSrcpath.SetToolTip(popCntrl.Controls["picBxArchPath"], "The folder path where the files will be moved after successful upload.");

                ShowControls(false);
            }
        }
        /// <summary>
        /// Sets or clears the ref doc number in column 6 for every row that has a path and a file
        /// name, as long as no saved entry has serial i + 1. Rows already uploaded keep their
        /// number.
        /// </summary>
        private void chkDefaultRefDocNo_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < fpBulkUpload.ActiveSheet.RowCount; i++)
            {
                // The row is matched to an entry only by i + 1, the serial that the listing and
                // upload steps give row i.
                var objUploadFileDetails = lstUploadFile
                   .Where(x => x.IsSaveSuccess && x.SrlNo == (i + 1))
                   .FirstOrDefault();
                if (objUploadFileDetails == null && fpBulkUpload.ActiveSheet.Cells[i, 2].Value != null && fpBulkUpload.ActiveSheet.Cells[i, 3].Value != null && !string.IsNullOrEmpty(fpBulkUpload.ActiveSheet.Cells[i, 3].Value.ToString()))
                {
                    if (chkDefaultRefDocNo.Checked)
                        fpBulkUpload.ActiveSheet.SetValue(i, 6, Path.GetFileNameWithoutExtension(fpBulkUpload.ActiveSheet.GetValue(i, 3).ToString()));
                    else
                        fpBulkUpload.ActiveSheet.SetValue(i, 6, string.Empty);
                }
            }
            fpBulkUpload.Invalidate();
            fpBulkUpload.Refresh();
        }
        #region Spread Methods

        /// <summary>
        /// Puts the grid back to its starting state: 500 rows cleared, the active cell moved to the
        /// top left, headers rebuilt, the row 0 template refilled, and auto-sort enabled from
        /// column 2 on.
        /// </summary>
        public void SpreadDefaultStyle()
        {
            try
            {
                fpBulkUpload.Sheets[0].ClearRange(0, 0, 500, 11, true);
                fpBulkUpload.ActiveSheet.ActiveColumnIndex = 0;
                fpBulkUpload.ActiveSheet.ActiveRowIndex = 0;
                Sp_LoadColumn();
                Sp_SetCellValues();
                fpBulkUpload.ActiveSheet.SetColumnAllowAutoSort(2, 9, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gives columns 4, 5 and 7 of every sheet row an empty cell type with the placeholder
        /// text, which removes the dropdowns left from the previous batch.
        /// </summary>
        private void fnSetDefaultComboValue()
        {
            try
            {
                int iTotRows = fpBulkUpload.ActiveSheet.Rows.Count;
                for (int i = 0; i < iTotRows; i++)
                {
                    SetComboValue(i, 4, lstBusCompNames, true);
                    SetComboValue(i, 5, lstRefDocTypeNo, true);
                    SetComboValue(i, 7, lstFileActions, true);

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Defines the column map every other method relies on by index: 0 serial, 1 selection
        /// flag, 2 path, 3 file name, 4 component, 5 doc type, 6 ref doc number, 7 action, 8 key
        /// code, 9 size, 10 Message Center.
        /// </summary>
        private void Sp_LoadColumn()
        {
            try
            {
                Sp_SetHeaderStyle(0, "#");
                Sp_SetHeaderStyle(1, "");
                Sp_SetHeaderStyle(2, "Source Path");
                Sp_SetHeaderStyle(3, "Source File Name");
                Sp_SetHeaderStyle(4, "Business Component Name");
                Sp_SetHeaderStyle(5, "Ref. Doc Type");
                Sp_SetHeaderStyle(6, "Ref. Doc #");
                Sp_SetHeaderStyle(7, "Action if file exists");
                Sp_SetHeaderStyle(8, "key Code");
                Sp_SetHeaderStyle(9, "File Size(KB)");
                Sp_SetHeaderStyle(10, "Message Center");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Styles one header cell and sets the column's width and behaviour. Columns 0 and 1 are
        /// hidden, and column 0 and the computed columns 9 and 10 are locked so users cannot edit
        /// them.
        /// </summary>
        private void Sp_SetHeaderStyle(int pintColumn, string pstrText)
        {
            try
            {
                fpBulkUpload.Sheets[0].ColumnHeader.Cells[0, pintColumn].Text = pstrText;
                fpBulkUpload.Sheets[0].ColumnHeader.Cells[0, pintColumn].VerticalAlignment = CellVerticalAlignment.Center;
                fpBulkUpload.Sheets[0].ColumnHeader.Cells[0, pintColumn].HorizontalAlignment = CellHorizontalAlignment.Center;
                fpBulkUpload.Sheets[0].ColumnHeader.Cells[0, pintColumn].Row.VerticalAlignment = CellVerticalAlignment.Center;
                fpBulkUpload.Sheets[0].ColumnHeader.Cells[0, pintColumn].Font = new Font("Segoe UI", 9, FontStyle.Bold);
                fpBulkUpload.Sheets[0].ColumnHeader.Cells[0, pintColumn].ForeColor = Color.Black;
                fpBulkUpload.Sheets[0].ColumnHeader.Cells[0, pintColumn].BackColor = Color.LightGray;
                // The row header colour and header height are set again on every call; the
                // repetition is harmless because the values never change.
                fpBulkUpload.Sheets[0].RowHeader.Columns[0].BackColor = Color.LightGray;
                fpBulkUpload.Sheets[0].ColumnHeader.Rows[0].Height = 28;

                if (pintColumn == 0)
                {
                    fpBulkUpload.Sheets[0].Columns[pintColumn].Locked = true;
                    fpBulkUpload.Sheets[0].Columns[pintColumn].Visible = false;
                }
                else if (pintColumn == 1)
                {
                    fpBulkUpload.Sheets[0].Columns[pintColumn].Visible = false;
                }
                else if (pintColumn == 2)
                {
                    fpBulkUpload.Sheets[0].ColumnHeader.Columns[pintColumn].Width = 205;
                }
                else if (pintColumn == 3)
                {
                    fpBulkUpload.Sheets[0].ColumnHeader.Columns[pintColumn].Width = 160;
                }
                else if (pintColumn == 4)
                {
                    fpBulkUpload.Sheets[0].ColumnHeader.Columns[pintColumn].Width = 200;
                }
                else if (pintColumn == 5)
                {
                    fpBulkUpload.Sheets[0].ColumnHeader.Columns[pintColumn].Width = 180;
                }
                else if (pintColumn == 6)
                {
                    fpBulkUpload.Sheets[0].ColumnHeader.Columns[pintColumn].Width = 140;
                }
                else if (pintColumn == 7)
                {
                    fpBulkUpload.Sheets[0].ColumnHeader.Columns[pintColumn].Width = 150;
                }
                else if (pintColumn == 8)
                {
                    fpBulkUpload.Sheets[0].ColumnHeader.Columns[pintColumn].Width = 160;
                }
                else if (pintColumn == 9)
                {
                    fpBulkUpload.Sheets[0].ColumnHeader.Columns[pintColumn].Width = 180;
                    fpBulkUpload.Sheets[0].Columns[pintColumn].Locked = true;
                }
                else if (pintColumn == 10)
                {
                    fpBulkUpload.Sheets[0].ColumnHeader.Columns[pintColumn].Width = 255;
                    fpBulkUpload.Sheets[0].Columns[pintColumn].Locked = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Fills row 0 as the entry row: empty text cells, combo cells for component, doc type and
        /// action, and "Replace" as the default action.
        /// </summary>
        private void Sp_SetCellValues()
        {
            try
            {
                fpBulkUpload.ActiveSheet.SetValue(0, 0, "1");
                fpBulkUpload.ActiveSheet.SetValue(0, 2, "");
                fpBulkUpload.ActiveSheet.SetValue(0, 3, "");
                ComboBoxCellType Cell1 = new ComboBoxCellType();
                Cell1.Items = lstBusCompNames.ToArray();
                Cell1.DropDownOptions = DropDownOptions.ShowButton;
                fpBulkUpload.Sheets[0].Cells[0, 4].CellType = Cell1;
                fpBulkUpload.Sheets[0].Cells[0, 4].Value = "--Select--";
                ComboBoxCellType Cell2 = new ComboBoxCellType();
                Cell2.Items = lstRefDocTypeNo.ToArray();
                Cell2.DropDownOptions = DropDownOptions.ShowButton;
                fpBulkUpload.Sheets[0].Cells[0, 5].CellType = Cell2;
                fpBulkUpload.Sheets[0].Cells[0, 5].Value = "--Select--";
                fpBulkUpload.ActiveSheet.SetValue(0, 6, "");
                ComboBoxCellType Cell3 = new ComboBoxCellType();
                Cell3.Items = lstFileActions.ToArray();
                Cell3.DropDownOptions = DropDownOptions.ShowButton;
                fpBulkUpload.Sheets[0].Cells[0, 7].CellType = Cell3;
                fpBulkUpload.Sheets[0].Cells[0, 7].Value = "Replace";

                fpBulkUpload.ActiveSheet.SetValue(0, 8, "");
                fpBulkUpload.ActiveSheet.SetValue(0, 9, "");
                fpBulkUpload.ActiveSheet.SetValue(0, 10, "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// With isFirstLoad set, the cell becomes an EmptyCellType so no dropdown remains;
        /// otherwise it becomes a combo holding lstCellValue. Both set "--Select--", and callers
        /// for the action column then overwrite it with "Replace".
        /// </summary>
        private void SetComboValue(int iRow, int icolumn, List<string> lstCellValue, bool isFirstLoad)
        {
            try
            {
                ComboBoxCellType Cell1 = new ComboBoxCellType();
                EmptyCellType Cell2 = new EmptyCellType();
                Cell1.Items = lstCellValue.ToArray();
                Cell1.DropDownOptions = DropDownOptions.ShowButton;

                if (isFirstLoad)
                {
                    fpBulkUpload.Sheets[0].Cells[iRow, icolumn].CellType = Cell2;
                }
                else
                {
                    fpBulkUpload.Sheets[0].Cells[iRow, icolumn].CellType = Cell1;
                }
                fpBulkUpload.Sheets[0].Cells[iRow, icolumn].Value = "--Select--";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// When a path is entered in column 2 of any row after the first, that row gets combo
        /// cells, but only if the row above already has a path. Otherwise a warning about empty
        /// rows is shown. Row 0 already has its combos from the template.
        /// </summary>
        private void fpBulkUpload_Change(object sender, ChangeEventArgs e)
        {
            if (e.Column == 2)
            {
                if (e.Row != 0)
                {
                    if (fpBulkUpload.ActiveSheet.GetValue(e.Row - 1, 2) != null)
                    {
                        SetComboValue(e.Row, 4, lstBusCompNames, false);
                        fpBulkUpload.ActiveSheet.Cells[e.Row, 4].Value = "--Select--";

                        SetComboValue(e.Row, 5, lstRefDocTypeNo, false);
                        fpBulkUpload.ActiveSheet.Cells[e.Row, 5].Value = "--Select--";

                        SetComboValue(e.Row, 7, lstFileActions, false);
                        fpBulkUpload.ActiveSheet.Cells[e.Row, 7].Value = "Replace";

                    }
                    else
                    {
                        DisplayMessage("Please avoid empty rows in the Multiline!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

            }
        }
        #endregion

        #region Code for get Ref nos and perform upload

        /// <summary>
        /// Returns the ref doc numbers allowed for a component, always starting with "--Select--",
        /// by decrypting BulkUploadParams.xml and reading the RefDocType children of each BpcName
        /// element whose Code matches, ignoring case.
        /// </summary>
        private List<string> GetRefDocTypesForBpc(string strBpcCode, out string strDefaultDocType)
        {
            try
            {
                List<string> lstRefDocTypeForBpc = new List<string>();
                XDocument xdoc = XDocument.Parse(EncryptDecrypt.DecryptFile(Path.Combine(Application.StartupPath, "BulkUploadParams.xml"), ""));
                var bpcItem = xdoc.Descendants("BpcName")
                    .Where(x => x.Attribute("Code").Value.ToLower() == strBpcCode.ToLower());
                strDefaultDocType = "";
                if (bpcItem.Elements("RefDocType").Count() > 0)
                {
                    lstRefDocTypeForBpc.Add("--Select--");
                    // Each configured code is turned into its display number through
                    // lstRefDocType. Codes that are not found there are skipped silently.
                    foreach (XElement refDocTypeItem in bpcItem.Elements("RefDocType"))
                    {
                        foreach (var rfTypeItem in lstRefDocType)
                        {
                            if (rfTypeItem.sRDTCode.ToLower() == refDocTypeItem.Value.ToLower())
                            {
                                lstRefDocTypeForBpc.Add(rfTypeItem.sRDTNo);
                                // The default is decided by the first RefDocType that has a
                                // Default attribute; a later "Y" can still replace a "--Select--".
                                // With A marked Default="N" followed by B marked Default="Y", the
                                // default is "--Select--" after A and B's number after B.
                                if (refDocTypeItem.Attributes("Default").Count() == 1 && (strDefaultDocType == "" || strDefaultDocType == "--Select--"))
                                    strDefaultDocType = refDocTypeItem.Attribute("Default").Value == "Y" ? rfTypeItem.sRDTNo : "--Select--";
                                break;
                            }
                        }
                    }
                }
                else
                    lstRefDocTypeForBpc.Add("--Select--");
                return lstRefDocTypeForBpc;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies one local file to strFTPFolder on an open client. It creates the folder when it
        /// is missing, deletes any file already there with the same name, and streams the data in
        /// 8192-byte blocks. The result is true whenever no exception escapes, and the finally
        /// block always disconnects.
        /// </summary>
        public bool UploadFileToFTP(FtpClient ftpClient, string strSourceFileLocation, string strFTPFolder, string FileName)
        {
            try
            {
                if (ftpClient.IsConnected)
                {
                    if (!ftpClient.DirectoryExists(strFTPFolder))
                    {
                        ftpClient.CreateDirectory(strFTPFolder);
                    }

                    // A trailing slash is trimmed before joining, so "/docs/" and "/docs" both
                    // give "/docs/a.pdf".
                    if (ftpClient.FileExists(strFTPFolder.TrimEnd('/') + "/" + FileName))
                    {
                        ftpClient.DeleteFile(strFTPFolder.TrimEnd('/') + "/" + FileName);
                    }

                    sbWriteLog.AppendLine("* FTP File Upload Start - " + DateTime.Now.ToString());
                    
                    using (Stream strm = ftpClient.OpenWrite(strFTPFolder.TrimEnd('/') + "/" + FileName))
                    {
                        byte[] buffer = new byte[8192];
                        int read;
                        using (Stream fs = File.OpenRead(strSourceFileLocation))
                        {
                            while ((read = fs.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                strm.Write(buffer, 0, read);
                            }
                        }
                    }

                    sbWriteLog.AppendLine("* FTP File Upload End - " + System.DateTime.Now.ToString());
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (ftpClient.IsConnected)
                    ftpClient.Disconnect();
            }
        }

        /// <summary>
        /// Uploads through the service in three steps. BeginUploadFile returns an upload id and a
        /// chunk size in KB, UploadChunk sends each block with its starting offset, and
        /// EndUploadFile completes the upload with the config and returns the result.
        /// </summary>
        public bool UploadFileToShare(BulkUploadServiceClient uploadService, DocAttachConfig docAttachConfig, string filePath)
        {
            int chunkSize = 0;
            bool result = false;
            try
            {
                sbWriteLog.AppendLine("* HTTP File Upload Start - " + System.DateTime.Now.ToString());
                string id = uploadService.BeginUploadFile(out chunkSize, filePath);
                sbWriteLog.AppendLine("\t* Chunk Size in kb - " + chunkSize);
                // The chunk size arrives in KB; 64 becomes a 65536-byte buffer.
                chunkSize = 1024 * chunkSize;
                byte[] buffer = new byte[chunkSize];
                FileInfo fileInfo = new FileInfo(filePath);
                long fileSizeInBytes = fileInfo.Length;
                double lnFileSizeConverted = 0;

                if (fileSizeInBytes <= 1024)
                {
                    lnFileSizeConverted = 1;
                }
                else
                {
                    lnFileSizeConverted = Convert.ToDouble(Math.Round(Convert.ToDecimal(fileSizeInBytes) / 1024, MidpointRounding.AwayFromZero));
                }

                sbWriteLog.AppendLine("\t* File Size (in KB) = " + lnFileSizeConverted);

                using (System.IO.FileStream sourceStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open))
                {
                    int bytesRead = 0;
                    long streampos = 0;
                    // A short read shrinks the buffer to the bytes actually read. With 64 KB
                    // chunks, a 150000-byte file is sent at offsets 0 and 65536 as full chunks and
                    // at 131072 as 18928 bytes. A final empty chunk at offset 150000 ends the
                    // loop.
                    do
                    {
                        streampos = sourceStream.Position;
                        bytesRead = sourceStream.Read(buffer, 0, buffer.Length);
                        if (bytesRead < buffer.Length)
                            Array.Resize(ref buffer, bytesRead);

                        uploadService.UploadChunk(filePath, id, buffer, streampos);

                    } while (bytesRead > 0);

                }

                result = uploadService.EndUploadFile(docAttachConfig, filePath, id);
                sbWriteLog.AppendLine("* HTTP File Upload End - " + System.DateTime.Now.ToString() + Environment.NewLine);
            }
            catch (FaultException ex)
            {
                // A service fault is rethrown as a plain Exception carrying only its message, so
                // callers handle it in their general catch.
                throw new Exception(ex.Message);
            }
            catch
            {
                throw;
            }
            return result;
        }
        #endregion

        private void DisplayMessage(string message, MessageBoxButtons msgBoxBtn, MessageBoxIcon msgBoxIcon)
        {
            MessageBox.Show(message, "Bulk Uploader - Message", msgBoxBtn, msgBoxIcon);
        }

        /// <summary>
        /// Appends the run's log next to the executable. A log larger than 5,000,000 bytes is
        /// deleted and recreated before the append. Any failure is written to the Windows event log
        /// under the source "BulkUploader" instead of being shown.
        /// </summary>
        private void fnWriteLog()
        {
            try
            {
                
                string strPhysPath = Path.Combine(Application.StartupPath, "Log_BulkUploader.txt");
                FileInfo fInfo;
                if (File.Exists(strPhysPath))
                {
                    fInfo = new FileInfo(strPhysPath);
                    if (fInfo.Length > 5000000)
                    {
                        File.Delete(strPhysPath);
                        File.Create(strPhysPath).Dispose();
                    }
                }

                string mString = sbWriteLog.ToString();
                File.AppendAllText(strPhysPath, mString);
            }
            catch(Exception ex)
            {
                EventLog appLog = new EventLog { Source = "BulkUploader" };
                appLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }
        }

        private string GetServiceHostName()
        {
            try
            {
                string startup = Path.Combine(Application.StartupPath, "BulkUploader.exe.config");

                string endpoint = "";
                XDocument doc = XDocument.Parse(File.ReadAllText(startup));

                foreach (var item in doc.Descendants("endpoint"))
                {
                    if (item.HasAttributes)
                    {
                        var attributes = item.Attribute("address");
                        endpoint = attributes.Value;
                        break;
                    }
                }

                Uri uri = new Uri(endpoint);
                string strServiceHostName = uri.Host;

                return strServiceHostName;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Adds a status bar with three panels: the service host, the database server from
        /// bulkUploadConfig, and the application version, all upper-cased.
        /// </summary>
        private void CreateMyStatusBar()
        {
            StatusBar bar = new StatusBar();
            StatusBarPanel labelPanel = new StatusBarPanel();
            StatusBarPanel buildPanel = new StatusBarPanel();
            StatusBarPanel versPanel = new StatusBarPanel();
            bar.Font = new Font("Segoe UI", 9);

            labelPanel.BorderStyle = StatusBarPanelBorderStyle.Raised;
            labelPanel.Text = "Environment : " + GetServiceHostName().ToUpper();
            labelPanel.Alignment = HorizontalAlignment.Left;
            labelPanel.AutoSize = StatusBarPanelAutoSize.Spring;
            labelPanel.Style = StatusBarPanelStyle.Text;

            buildPanel.BorderStyle = StatusBarPanelBorderStyle.Sunken;
            buildPanel.Text = "Database Server : " + bulkUploadConfig.DBServerName.ToUpper(); 
            buildPanel.AutoSize = StatusBarPanelAutoSize.Spring;
            buildPanel.Alignment = HorizontalAlignment.Left;
            buildPanel.Style = StatusBarPanelStyle.Text;

            versPanel.BorderStyle = StatusBarPanelBorderStyle.Sunken;
            versPanel.Text = "Version : " + Application.ProductVersion.ToUpper();
            versPanel.AutoSize = StatusBarPanelAutoSize.Spring;
            versPanel.Alignment = HorizontalAlignment.Left;

            // Set the ShowPanels property to true. 
            bar.ShowPanels = true;
            // Add custom panels to the StatusBar. 
            bar.Panels.Add(labelPanel);
            bar.Panels.Add(buildPanel);
            bar.Panels.Add(versPanel);
            // Add the StatusBar to the form.
            this.Controls.Add(bar);
        }

        /// <summary>
        /// Checks for another running copy by comparing file content, not path, so a copy of the
        /// same executable in another folder also counts. The current process ends with exit code 0
        /// when a match is found.
        /// </summary>
        private void RunSingleInstance()
        {
            // check if another process of the same .exe is already running
            var currentProcess = Process.GetCurrentProcess();
            var fileName = currentProcess.MainModule.FileName;
            var fileHash = md5hash(fileName);
            // Processes whose main module cannot be read throw inside the try and are skipped.
            var processlist = Process.GetProcesses();
            foreach (var process in processlist)
            {
                if (process.Id != currentProcess.Id)
                {
                    try
                    {
                        if (fileHash == md5hash(process.MainModule.FileName))
                        { // process.MainModule.FileName may cause an exception

                            Environment.Exit(0); // terminate the current process
                        }
                    }
                    catch (Exception)
                    {
                       
                    }
                }
            }
        }
        /// <summary>
        /// Returns the file's MD5 digest as lower-case hex without dashes, used only to compare two
        /// executables for equality.
        /// </summary>
        private string md5hash(string file)
        {
            using (FileStream fs = File.OpenRead(file))
            {
                var md5 = new MD5CryptoServiceProvider();
                var checksum = md5.ComputeHash(fs);
                return BitConverter.ToString(checksum).Replace("-", String.Empty).ToLower();
            }
        }

        // This function disables certain controls in this class.
        private void ShowControls(bool setFlag)
        {
            // Passing false while the settings popup is open disables every input and button on
            // the form except the Settings link, so the popup must be closed before another upload
            // or listing.
            gBoxBUFD.Enabled = setFlag;
            gBoxDD.Enabled = setFlag;
            fpBulkUpload.Enabled = setFlag;
            chkDefaultRefDocNo.Enabled = setFlag;
            btnEncryptDecrypt.Enabled = setFlag;
            btnReset.Enabled = setFlag;
            btnUpload.Enabled = setFlag;
        }
    }
}
