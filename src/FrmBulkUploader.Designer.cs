namespace BulkUploader
{
    partial class FrmBulkUploader
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBulkUploader));
            this.gBoxBUFD = new System.Windows.Forms.GroupBox();
            this.txtBxArchPath = new System.Windows.Forms.Label();
            this.lblArchPath = new System.Windows.Forms.Label();
            this.txtBxSrcPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnListAllFiles = new System.Windows.Forms.Button();
            this.lblSrcPath = new System.Windows.Forms.Label();
            this.gBoxDD = new System.Windows.Forms.GroupBox();
            this.chkDefaultRefDocNo = new System.Windows.Forms.CheckBox();
            this.txtKeyCode = new System.Windows.Forms.TextBox();
            this.cmbRefDocType = new System.Windows.Forms.ComboBox();
            this.cmbFileExistsAction = new System.Windows.Forms.ComboBox();
            this.cmbBCN = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblRefDocNo = new System.Windows.Forms.Label();
            this.lblBCN = new System.Windows.Forms.Label();
            this.fbdBrowsDirect = new System.Windows.Forms.FolderBrowserDialog();
            this.fpBulkUpload = new FarPoint.Win.Spread.FpSpread();
            this.fpBulkUpload_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.btnUpload = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnEncryptDecrypt = new System.Windows.Forms.Button();
            this.lnkSettings = new System.Windows.Forms.LinkLabel();
            this.gBoxBUFD.SuspendLayout();
            this.gBoxDD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpBulkUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpBulkUpload_Sheet1)).BeginInit();
            this.SuspendLayout();
            // 
            // gBoxBUFD
            // 
            this.gBoxBUFD.Controls.Add(this.txtBxArchPath);
            this.gBoxBUFD.Controls.Add(this.lblArchPath);
            this.gBoxBUFD.Controls.Add(this.txtBxSrcPath);
            this.gBoxBUFD.Controls.Add(this.btnBrowse);
            this.gBoxBUFD.Controls.Add(this.btnListAllFiles);
            this.gBoxBUFD.Controls.Add(this.lblSrcPath);
            this.gBoxBUFD.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gBoxBUFD.Location = new System.Drawing.Point(35, 22);
            this.gBoxBUFD.Name = "gBoxBUFD";
            this.gBoxBUFD.Size = new System.Drawing.Size(938, 102);
            this.gBoxBUFD.TabIndex = 0;
            this.gBoxBUFD.TabStop = false;
            this.gBoxBUFD.Text = "Bulk Upload File Details";
            // 
            // txtBxArchPath
            // 
            this.txtBxArchPath.Enabled = false;
            this.txtBxArchPath.Location = new System.Drawing.Point(141, 67);
            this.txtBxArchPath.Name = "txtBxArchPath";
            this.txtBxArchPath.Size = new System.Drawing.Size(495, 23);
            this.txtBxArchPath.TabIndex = 5;
            // 
            // lblArchPath
            // 
            this.lblArchPath.AutoSize = true;
            this.lblArchPath.Location = new System.Drawing.Point(60, 67);
            this.lblArchPath.Name = "lblArchPath";
            this.lblArchPath.Size = new System.Drawing.Size(74, 15);
            this.lblArchPath.TabIndex = 4;
            this.lblArchPath.Text = "Archive Path";
            // 
            // txtBxSrcPath
            // 
            this.txtBxSrcPath.Enabled = false;
            this.txtBxSrcPath.Location = new System.Drawing.Point(144, 24);
            this.txtBxSrcPath.Name = "txtBxSrcPath";
            this.txtBxSrcPath.Size = new System.Drawing.Size(495, 23);
            this.txtBxSrcPath.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(661, 22);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnListAllFiles
            // 
            this.btnListAllFiles.Location = new System.Drawing.Point(742, 22);
            this.btnListAllFiles.Name = "btnListAllFiles";
            this.btnListAllFiles.Size = new System.Drawing.Size(75, 23);
            this.btnListAllFiles.TabIndex = 3;
            this.btnListAllFiles.Text = "List all files";
            this.btnListAllFiles.UseVisualStyleBackColor = true;
            this.btnListAllFiles.Click += new System.EventHandler(this.btnListAllFiles_Click);
            // 
            // lblSrcPath
            // 
            this.lblSrcPath.AutoSize = true;
            this.lblSrcPath.Location = new System.Drawing.Point(60, 27);
            this.lblSrcPath.Name = "lblSrcPath";
            this.lblSrcPath.Size = new System.Drawing.Size(70, 15);
            this.lblSrcPath.TabIndex = 0;
            this.lblSrcPath.Text = "Source Path";
            // 
            // gBoxDD
            // 
            this.gBoxDD.Controls.Add(this.txtKeyCode);
            this.gBoxDD.Controls.Add(this.cmbRefDocType);
            this.gBoxDD.Controls.Add(this.cmbFileExistsAction);
            this.gBoxDD.Controls.Add(this.cmbBCN);
            this.gBoxDD.Controls.Add(this.label3);
            this.gBoxDD.Controls.Add(this.label2);
            this.gBoxDD.Controls.Add(this.lblRefDocNo);
            this.gBoxDD.Controls.Add(this.lblBCN);
            this.gBoxDD.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gBoxDD.Location = new System.Drawing.Point(35, 138);
            this.gBoxDD.Name = "gBoxDD";
            this.gBoxDD.Size = new System.Drawing.Size(938, 90);
            this.gBoxDD.TabIndex = 1;
            this.gBoxDD.TabStop = false;
            this.gBoxDD.Text = "Default Details";
            // 
            // chkDefaultRefDocNo
            // 
            this.chkDefaultRefDocNo.AutoSize = true;
            this.chkDefaultRefDocNo.Checked = true;
            this.chkDefaultRefDocNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDefaultRefDocNo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.chkDefaultRefDocNo.Location = new System.Drawing.Point(37, 492);
            this.chkDefaultRefDocNo.Name = "chkDefaultRefDocNo";
            this.chkDefaultRefDocNo.Size = new System.Drawing.Size(234, 19);
            this.chkDefaultRefDocNo.TabIndex = 17;
            this.chkDefaultRefDocNo.Text = "Ref. Doc #  is same as Source File Name";
            this.chkDefaultRefDocNo.UseVisualStyleBackColor = true;
            this.chkDefaultRefDocNo.CheckedChanged += new System.EventHandler(this.chkDefaultRefDocNo_CheckedChanged);
            // 
            // txtKeyCode
            // 
            this.txtKeyCode.Location = new System.Drawing.Point(596, 55);
            this.txtKeyCode.Name = "txtKeyCode";
            this.txtKeyCode.Size = new System.Drawing.Size(300, 23);
            this.txtKeyCode.TabIndex = 11;
            // 
            // cmbRefDocType
            // 
            this.cmbRefDocType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRefDocType.FormattingEnabled = true;
            this.cmbRefDocType.Location = new System.Drawing.Point(596, 28);
            this.cmbRefDocType.Name = "cmbRefDocType";
            this.cmbRefDocType.Size = new System.Drawing.Size(300, 23);
            this.cmbRefDocType.TabIndex = 9;
            // 
            // cmbFileExistsAction
            // 
            this.cmbFileExistsAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFileExistsAction.FormattingEnabled = true;
            this.cmbFileExistsAction.Location = new System.Drawing.Point(175, 55);
            this.cmbFileExistsAction.Name = "cmbFileExistsAction";
            this.cmbFileExistsAction.Size = new System.Drawing.Size(300, 23);
            this.cmbFileExistsAction.TabIndex = 8;
            // 
            // cmbBCN
            // 
            this.cmbBCN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBCN.FormattingEnabled = true;
            this.cmbBCN.Location = new System.Drawing.Point(175, 28);
            this.cmbBCN.Name = "cmbBCN";
            this.cmbBCN.Size = new System.Drawing.Size(300, 23);
            this.cmbBCN.TabIndex = 7;
            this.cmbBCN.SelectedValueChanged += new System.EventHandler(this.cmbBCN_SelectedValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(532, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "Key Code";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(63, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 15);
            this.label2.TabIndex = 5;
            this.label2.Text = "Action if file exists";
            // 
            // lblRefDocNo
            // 
            this.lblRefDocNo.AutoSize = true;
            this.lblRefDocNo.Location = new System.Drawing.Point(512, 31);
            this.lblRefDocNo.Name = "lblRefDocNo";
            this.lblRefDocNo.Size = new System.Drawing.Size(77, 15);
            this.lblRefDocNo.TabIndex = 4;
            this.lblRefDocNo.Text = "Ref Doc Type";
            // 
            // lblBCN
            // 
            this.lblBCN.AutoSize = true;
            this.lblBCN.Location = new System.Drawing.Point(16, 31);
            this.lblBCN.Name = "lblBCN";
            this.lblBCN.Size = new System.Drawing.Size(154, 15);
            this.lblBCN.TabIndex = 0;
            this.lblBCN.Text = "Business Component Name";
            // 
            // fpBulkUpload
            // 
            this.fpBulkUpload.AccessibleDescription = "fpBulkUpload, Sheet1, Row 0, Column 0, ";
            this.fpBulkUpload.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.fpBulkUpload.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpBulkUpload.Location = new System.Drawing.Point(35, 248);
            this.fpBulkUpload.Name = "fpBulkUpload";
            this.fpBulkUpload.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpBulkUpload_Sheet1});
            this.fpBulkUpload.Size = new System.Drawing.Size(941, 223);
            this.fpBulkUpload.TabIndex = 12;
            this.fpBulkUpload.TextTipPolicy = FarPoint.Win.Spread.TextTipPolicy.Fixed;
            this.fpBulkUpload.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpBulkUpload.TextTipFetch += new FarPoint.Win.Spread.TextTipFetchEventHandler(this.fpBulkUpload_TextTipFetch);
            this.fpBulkUpload.Change += new FarPoint.Win.Spread.ChangeEventHandler(this.fpBulkUpload_Change);
            // 
            // fpBulkUpload_Sheet1
            // 
            this.fpBulkUpload_Sheet1.Reset();
            this.fpBulkUpload_Sheet1.SheetName = "Sheet1";
            this.fpBulkUpload_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpBulkUpload_Sheet1.ColumnCount = 11;
            this.fpBulkUpload_Sheet1.Models = ((FarPoint.Win.Spread.SheetView.DocumentModels)(resources.GetObject("fpBulkUpload_Sheet1.Models")));
            this.fpBulkUpload_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // btnUpload
            // 
            this.btnUpload.Font = new System.Drawing.Font("Segoe UI Semibold", 10.25F, System.Drawing.FontStyle.Bold);
            this.btnUpload.Location = new System.Drawing.Point(696, 488);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(106, 33);
            this.btnUpload.TabIndex = 13;
            this.btnUpload.Text = "Upload";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnReset
            // 
            this.btnReset.Font = new System.Drawing.Font("Segoe UI Semibold", 10.25F, System.Drawing.FontStyle.Bold);
            this.btnReset.Location = new System.Drawing.Point(844, 488);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(87, 33);
            this.btnReset.TabIndex = 14;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnEncryptDecrypt
            // 
            this.btnEncryptDecrypt.Location = new System.Drawing.Point(411, 493);
            this.btnEncryptDecrypt.Name = "btnEncryptDecrypt";
            this.btnEncryptDecrypt.Size = new System.Drawing.Size(75, 23);
            this.btnEncryptDecrypt.TabIndex = 15;
            this.btnEncryptDecrypt.Text = "Encrypt";
            this.btnEncryptDecrypt.UseVisualStyleBackColor = true;
            this.btnEncryptDecrypt.Visible = false;
            this.btnEncryptDecrypt.Click += new System.EventHandler(this.btnEncryptDecrypt_Click);
            // 
            // lnkSettings
            // 
            this.lnkSettings.AutoSize = true;
            this.lnkSettings.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lnkSettings.Location = new System.Drawing.Point(924, 7);
            this.lnkSettings.Name = "lnkSettings";
            this.lnkSettings.Size = new System.Drawing.Size(49, 15);
            this.lnkSettings.TabIndex = 16;
            this.lnkSettings.TabStop = true;
            this.lnkSettings.Text = "Settings";
            this.lnkSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSettings_LinkClicked);
            // 
            // FrmBulkUploader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1016, 560);
            this.Controls.Add(this.chkDefaultRefDocNo);
            this.Controls.Add(this.lnkSettings);
            this.Controls.Add(this.btnEncryptDecrypt);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.fpBulkUpload);
            this.Controls.Add(this.gBoxDD);
            this.Controls.Add(this.gBoxBUFD);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmBulkUploader";
            this.Text = "Bulk Uploader";
            this.Load += new System.EventHandler(this.FrmBulkUpload_Load);
            this.gBoxBUFD.ResumeLayout(false);
            this.gBoxBUFD.PerformLayout();
            this.gBoxDD.ResumeLayout(false);
            this.gBoxDD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpBulkUpload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpBulkUpload_Sheet1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gBoxBUFD;
        private System.Windows.Forms.TextBox txtBxSrcPath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnListAllFiles;
        private System.Windows.Forms.Label lblSrcPath;
        private System.Windows.Forms.GroupBox gBoxDD;
        private System.Windows.Forms.Label lblBCN;
        private System.Windows.Forms.ComboBox cmbFileExistsAction;
        private System.Windows.Forms.ComboBox cmbBCN;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblRefDocNo;
        private System.Windows.Forms.FolderBrowserDialog fbdBrowsDirect;
        private FarPoint.Win.Spread.SheetView fpBulkUpload_Sheet1;
        private System.Windows.Forms.TextBox txtKeyCode;
        private System.Windows.Forms.ComboBox cmbRefDocType;
        protected FarPoint.Win.Spread.FpSpread fpBulkUpload;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnEncryptDecrypt;
        private System.Windows.Forms.LinkLabel lnkSettings;
        private System.Windows.Forms.Label txtBxArchPath;
        private System.Windows.Forms.Label lblArchPath;
        private System.Windows.Forms.CheckBox chkDefaultRefDocNo;
    }
}
