namespace BulkUploader
{
    partial class PopupControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtArchPath = new System.Windows.Forms.TextBox();
            this.txtSrcPath = new System.Windows.Forms.TextBox();
            this.lblArchieve = new System.Windows.Forms.Label();
            this.lblSourcePath = new System.Windows.Forms.Label();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnSrcBrowse = new System.Windows.Forms.Button();
            this.btnArchBrowse = new System.Windows.Forms.Button();
            this.fldDlgSrcBrowse = new System.Windows.Forms.FolderBrowserDialog();
            this.picBxArchPath = new System.Windows.Forms.PictureBox();
            this.picBxSrcPath = new System.Windows.Forms.PictureBox();
            this.picBxClose = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picBxArchPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxSrcPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxClose)).BeginInit();
            this.SuspendLayout();
            // 
            // txtArchPath
            // 
            this.txtArchPath.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtArchPath.Location = new System.Drawing.Point(130, 70);
            this.txtArchPath.Name = "txtArchPath";
            this.txtArchPath.Size = new System.Drawing.Size(205, 23);
            this.txtArchPath.TabIndex = 9;
            // 
            // txtSrcPath
            // 
            this.txtSrcPath.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtSrcPath.Location = new System.Drawing.Point(130, 35);
            this.txtSrcPath.Name = "txtSrcPath";
            this.txtSrcPath.Size = new System.Drawing.Size(205, 23);
            this.txtSrcPath.TabIndex = 1;
            // 
            // lblArchieve
            // 
            this.lblArchieve.AutoSize = true;
            this.lblArchieve.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblArchieve.Location = new System.Drawing.Point(25, 73);
            this.lblArchieve.Name = "lblArchieve";
            this.lblArchieve.Size = new System.Drawing.Size(80, 15);
            this.lblArchieve.TabIndex = 7;
            this.lblArchieve.Text = "Archive Path: ";
            // 
            // lblSourcePath
            // 
            this.lblSourcePath.AutoSize = true;
            this.lblSourcePath.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblSourcePath.Location = new System.Drawing.Point(29, 38);
            this.lblSourcePath.Name = "lblSourcePath";
            this.lblSourcePath.Size = new System.Drawing.Size(76, 15);
            this.lblSourcePath.TabIndex = 6;
            this.lblSourcePath.Text = "Source Path: ";
            // 
            // btnSubmit
            // 
            this.btnSubmit.Font = new System.Drawing.Font("Segoe UI Semibold", 10.25F, System.Drawing.FontStyle.Bold);
            this.btnSubmit.Location = new System.Drawing.Point(158, 102);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 30);
            this.btnSubmit.TabIndex = 5;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnSrcBrowse
            // 
            this.btnSrcBrowse.Location = new System.Drawing.Point(341, 34);
            this.btnSrcBrowse.Name = "btnSrcBrowse";
            this.btnSrcBrowse.Size = new System.Drawing.Size(21, 23);
            this.btnSrcBrowse.TabIndex = 11;
            this.btnSrcBrowse.Text = "..";
            this.btnSrcBrowse.UseVisualStyleBackColor = true;
            this.btnSrcBrowse.Click += new System.EventHandler(this.btnSrcBrowse_Click);
            // 
            // btnArchBrowse
            // 
            this.btnArchBrowse.Location = new System.Drawing.Point(341, 69);
            this.btnArchBrowse.Name = "btnArchBrowse";
            this.btnArchBrowse.Size = new System.Drawing.Size(21, 23);
            this.btnArchBrowse.TabIndex = 12;
            this.btnArchBrowse.Text = "..";
            this.btnArchBrowse.UseVisualStyleBackColor = true;
            this.btnArchBrowse.Click += new System.EventHandler(this.btnArchBrowse_Click);
            // 
            // picBxArchPath
            // 
            this.picBxArchPath.BackgroundImage = global::BulkUploader.Properties.Resources.icon_info;
            this.picBxArchPath.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picBxArchPath.ErrorImage = null;
            this.picBxArchPath.Location = new System.Drawing.Point(104, 70);
            this.picBxArchPath.Name = "picBxArchPath";
            this.picBxArchPath.Size = new System.Drawing.Size(20, 20);
            this.picBxArchPath.TabIndex = 14;
            this.picBxArchPath.TabStop = false;
            // 
            // picBxSrcPath
            // 
            this.picBxSrcPath.BackgroundImage = global::BulkUploader.Properties.Resources.icon_info;
            this.picBxSrcPath.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picBxSrcPath.ErrorImage = null;
            this.picBxSrcPath.Location = new System.Drawing.Point(104, 35);
            this.picBxSrcPath.Name = "picBxSrcPath";
            this.picBxSrcPath.Size = new System.Drawing.Size(20, 20);
            this.picBxSrcPath.TabIndex = 13;
            this.picBxSrcPath.TabStop = false;
            // 
            // picBxClose
            // 
            this.picBxClose.Image = global::BulkUploader.Properties.Resources.icon_close;
            this.picBxClose.Location = new System.Drawing.Point(354, 5);
            this.picBxClose.Name = "picBxClose";
            this.picBxClose.Size = new System.Drawing.Size(15, 16);
            this.picBxClose.TabIndex = 10;
            this.picBxClose.TabStop = false;
            this.picBxClose.Click += new System.EventHandler(this.picBxClose_Click);
            // 
            // PopupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.picBxArchPath);
            this.Controls.Add(this.picBxSrcPath);
            this.Controls.Add(this.btnArchBrowse);
            this.Controls.Add(this.btnSrcBrowse);
            this.Controls.Add(this.picBxClose);
            this.Controls.Add(this.txtArchPath);
            this.Controls.Add(this.txtSrcPath);
            this.Controls.Add(this.lblArchieve);
            this.Controls.Add(this.lblSourcePath);
            this.Controls.Add(this.btnSubmit);
            this.Name = "PopupControl";
            this.Size = new System.Drawing.Size(375, 144);
            ((System.ComponentModel.ISupportInitialize)(this.picBxArchPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxSrcPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtArchPath;
        private System.Windows.Forms.TextBox txtSrcPath;
        private System.Windows.Forms.Label lblArchieve;
        private System.Windows.Forms.Label lblSourcePath;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.PictureBox picBxClose;
        private System.Windows.Forms.Button btnSrcBrowse;
        private System.Windows.Forms.Button btnArchBrowse;
        private System.Windows.Forms.FolderBrowserDialog fldDlgSrcBrowse;
        private System.Windows.Forms.PictureBox picBxSrcPath;
        private System.Windows.Forms.PictureBox picBxArchPath;
    }
}
