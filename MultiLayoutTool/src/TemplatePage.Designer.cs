namespace MultiLayoutTool
{
    partial class TemplatePage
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.tboxPath = new System.Windows.Forms.TextBox();
            this.rbtnFileShare = new System.Windows.Forms.RadioButton();
            this.rbtnFileLocal = new System.Windows.Forms.RadioButton();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnBrowse);
            this.groupBox1.Controls.Add(this.tboxPath);
            this.groupBox1.Controls.Add(this.rbtnFileShare);
            this.groupBox1.Controls.Add(this.rbtnFileLocal);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(564, 181);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Template File Location";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Enabled = false;
            this.btnBrowse.Location = new System.Drawing.Point( 379, 106 );
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size( 60, 23 );
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "&Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler( this.btnBrowse_Click );
            // 
            // tboxPath
            // 
            this.tboxPath.Enabled = false;
            this.tboxPath.Location = new System.Drawing.Point( 71, 106 );
            this.tboxPath.Name = "tboxPath";
            this.tboxPath.Size = new System.Drawing.Size( 239, 20 );
            this.tboxPath.TabIndex = 2;
            // 
            // rbtnFileShare
            // 
            this.rbtnFileShare.AutoSize = true;
            this.rbtnFileShare.Location = new System.Drawing.Point( 71, 73 );
            this.rbtnFileShare.Name = "rbtnFileShare";
            this.rbtnFileShare.Size = new System.Drawing.Size( 119, 17 );
            this.rbtnFileShare.TabIndex = 1;
            this.rbtnFileShare.Text = "&Specify Shared File:";
            this.rbtnFileShare.UseVisualStyleBackColor = true;
            this.rbtnFileShare.CheckedChanged += new System.EventHandler( this.rbtnFileShare_CheckedChanged );
            // 
            // rbtnFileLocal
            // 
            this.rbtnFileLocal.AutoSize = true;
            this.rbtnFileLocal.Location = new System.Drawing.Point( 71, 32 );
            this.rbtnFileLocal.Name = "rbtnFileLocal";
            this.rbtnFileLocal.Size = new System.Drawing.Size( 115, 17 );
            this.rbtnFileLocal.TabIndex = 0;
            this.rbtnFileLocal.Text = "&Use Default  (User)";
            this.rbtnFileLocal.UseVisualStyleBackColor = true;
            this.rbtnFileLocal.CheckedChanged += new System.EventHandler( this.rbtnFileLocal_CheckedChanged );
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // TemplatePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.groupBox1 );
            this.Location = new System.Drawing.Point(3, 3);
            this.Name = "TemplatePage";
            this.Size = new System.Drawing.Size(570, 250);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton rbtnFileShare;
        public System.Windows.Forms.RadioButton rbtnFileLocal;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        public System.Windows.Forms.TextBox tboxPath;
        public System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
