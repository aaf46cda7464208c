namespace MultiLayoutTool
{
    partial class View4x4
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbCell1 = new System.Windows.Forms.ComboBox();
            this.cbCell2 = new System.Windows.Forms.ComboBox();
            this.cbCell3 = new System.Windows.Forms.ComboBox();
            this.cbCell4 = new System.Windows.Forms.ComboBox();
            this.cbCell9 = new System.Windows.Forms.ComboBox();
            this.cbCell10 = new System.Windows.Forms.ComboBox();
            this.cbCell11 = new System.Windows.Forms.ComboBox();
            this.cbCell12 = new System.Windows.Forms.ComboBox();
            this.cbCell5 = new System.Windows.Forms.ComboBox();
            this.cbCell6 = new System.Windows.Forms.ComboBox();
            this.cbCell7 = new System.Windows.Forms.ComboBox();
            this.cbCell8 = new System.Windows.Forms.ComboBox();
            this.cbCell13 = new System.Windows.Forms.ComboBox();
            this.cbCell14 = new System.Windows.Forms.ComboBox();
            this.cbCell15 = new System.Windows.Forms.ComboBox();
            this.cbCell16 = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbCell1
            // 
            this.cbCell1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell1.DropDownWidth = 71;
            this.cbCell1.FormattingEnabled = true;
            this.cbCell1.Location = new System.Drawing.Point(0, 0);
            this.cbCell1.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell1.Name = "cbCell1";
            this.cbCell1.Size = new System.Drawing.Size(62, 21);
            this.cbCell1.TabIndex = 0;
            this.cbCell1.MouseHover += new System.EventHandler(this.cbCell1_MouseHover);
            this.cbCell1.SelectedIndexChanged += new System.EventHandler(this.cbCell1_SelectedIndexChanged);
            // 
            // cbCell2
            // 
            this.cbCell2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell2.DropDownWidth = 71;
            this.cbCell2.FormattingEnabled = true;
            this.cbCell2.Location = new System.Drawing.Point(62, 0);
            this.cbCell2.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell2.Name = "cbCell2";
            this.cbCell2.Size = new System.Drawing.Size(62, 21);
            this.cbCell2.TabIndex = 1;
            this.cbCell2.MouseHover += new System.EventHandler(this.cbCell2_MouseHover);
            this.cbCell2.SelectedIndexChanged += new System.EventHandler(this.cbCell2_SelectedIndexChanged);
            // 
            // cbCell3
            // 
            this.cbCell3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell3.DropDownWidth = 71;
            this.cbCell3.FormattingEnabled = true;
            this.cbCell3.Location = new System.Drawing.Point(124, 0);
            this.cbCell3.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell3.Name = "cbCell3";
            this.cbCell3.Size = new System.Drawing.Size(62, 21);
            this.cbCell3.TabIndex = 2;
            this.cbCell3.MouseHover += new System.EventHandler(this.cbCell3_MouseHover);
            this.cbCell3.SelectedIndexChanged += new System.EventHandler(this.cbCell3_SelectedIndexChanged);
            // 
            // cbCell4
            // 
            this.cbCell4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell4.DropDownWidth = 71;
            this.cbCell4.FormattingEnabled = true;
            this.cbCell4.Location = new System.Drawing.Point(186, 0);
            this.cbCell4.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell4.Name = "cbCell4";
            this.cbCell4.Size = new System.Drawing.Size(64, 21);
            this.cbCell4.TabIndex = 3;
            this.cbCell4.MouseHover += new System.EventHandler(this.cbCell4_MouseHover);
            this.cbCell4.SelectedIndexChanged += new System.EventHandler(this.cbCell4_SelectedIndexChanged);
            // 
            // cbCell9
            // 
            this.cbCell9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell9.DropDownWidth = 71;
            this.cbCell9.FormattingEnabled = true;
            this.cbCell9.Location = new System.Drawing.Point(0, 122);
            this.cbCell9.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell9.Name = "cbCell9";
            this.cbCell9.Size = new System.Drawing.Size(62, 21);
            this.cbCell9.TabIndex = 8;
            this.cbCell9.MouseHover += new System.EventHandler(this.cbCell9_MouseHover);
            this.cbCell9.SelectedIndexChanged += new System.EventHandler(this.cbCell9_SelectedIndexChanged);
            // 
            // cbCell10
            // 
            this.cbCell10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell10.DropDownWidth = 71;
            this.cbCell10.FormattingEnabled = true;
            this.cbCell10.Location = new System.Drawing.Point(62, 122);
            this.cbCell10.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell10.Name = "cbCell10";
            this.cbCell10.Size = new System.Drawing.Size(62, 21);
            this.cbCell10.TabIndex = 9;
            this.cbCell10.MouseHover += new System.EventHandler(this.cbCell10_MouseHover);
            this.cbCell10.SelectedIndexChanged += new System.EventHandler(this.cbCell10_SelectedIndexChanged);
            // 
            // cbCell11
            // 
            this.cbCell11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell11.DropDownWidth = 71;
            this.cbCell11.FormattingEnabled = true;
            this.cbCell11.Location = new System.Drawing.Point(124, 122);
            this.cbCell11.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell11.Name = "cbCell11";
            this.cbCell11.Size = new System.Drawing.Size(62, 21);
            this.cbCell11.TabIndex = 10;
            this.cbCell11.MouseHover += new System.EventHandler(this.cbCell11_MouseHover);
            this.cbCell11.SelectedIndexChanged += new System.EventHandler(this.cbCell11_SelectedIndexChanged);
            // 
            // cbCell12
            // 
            this.cbCell12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell12.DropDownWidth = 71;
            this.cbCell12.FormattingEnabled = true;
            this.cbCell12.Location = new System.Drawing.Point(186, 122);
            this.cbCell12.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell12.Name = "cbCell12";
            this.cbCell12.Size = new System.Drawing.Size(64, 21);
            this.cbCell12.TabIndex = 11;
            this.cbCell12.MouseHover += new System.EventHandler(this.cbCell12_MouseHover);
            this.cbCell12.SelectedIndexChanged += new System.EventHandler(this.cbCell12_SelectedIndexChanged);
            // 
            // cbCell5
            // 
            this.cbCell5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell5.DropDownWidth = 71;
            this.cbCell5.FormattingEnabled = true;
            this.cbCell5.Location = new System.Drawing.Point(0, 61);
            this.cbCell5.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell5.Name = "cbCell5";
            this.cbCell5.Size = new System.Drawing.Size(62, 21);
            this.cbCell5.TabIndex = 4;
            this.cbCell5.MouseHover += new System.EventHandler(this.cbCell5_MouseHover);
            this.cbCell5.SelectedIndexChanged += new System.EventHandler(this.cbCell5_SelectedIndexChanged);
            // 
            // cbCell6
            // 
            this.cbCell6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell6.DropDownWidth = 71;
            this.cbCell6.FormattingEnabled = true;
            this.cbCell6.Location = new System.Drawing.Point(62, 61);
            this.cbCell6.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell6.Name = "cbCell6";
            this.cbCell6.Size = new System.Drawing.Size(62, 21);
            this.cbCell6.TabIndex = 5;
            this.cbCell6.MouseHover += new System.EventHandler(this.cbCell6_MouseHover);
            this.cbCell6.SelectedIndexChanged += new System.EventHandler(this.cbCell6_SelectedIndexChanged);
            // 
            // cbCell7
            // 
            this.cbCell7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell7.DropDownWidth = 71;
            this.cbCell7.FormattingEnabled = true;
            this.cbCell7.Location = new System.Drawing.Point(124, 61);
            this.cbCell7.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell7.Name = "cbCell7";
            this.cbCell7.Size = new System.Drawing.Size(62, 21);
            this.cbCell7.TabIndex = 6;
            this.cbCell7.MouseHover += new System.EventHandler(this.cbCell7_MouseHover);
            this.cbCell7.SelectedIndexChanged += new System.EventHandler(this.cbCell7_SelectedIndexChanged);
            // 
            // cbCell8
            // 
            this.cbCell8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell8.DropDownWidth = 71;
            this.cbCell8.FormattingEnabled = true;
            this.cbCell8.Location = new System.Drawing.Point(186, 61);
            this.cbCell8.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell8.Name = "cbCell8";
            this.cbCell8.Size = new System.Drawing.Size(64, 21);
            this.cbCell8.TabIndex = 7;
            this.cbCell8.MouseHover += new System.EventHandler(this.cbCell8_MouseHover);
            this.cbCell8.SelectedIndexChanged += new System.EventHandler(this.cbCell8_SelectedIndexChanged);
            // 
            // cbCell13
            // 
            this.cbCell13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell13.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell13.DropDownWidth = 71;
            this.cbCell13.FormattingEnabled = true;
            this.cbCell13.Location = new System.Drawing.Point(0, 183);
            this.cbCell13.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell13.Name = "cbCell13";
            this.cbCell13.Size = new System.Drawing.Size(62, 21);
            this.cbCell13.TabIndex = 12;
            this.cbCell13.MouseHover += new System.EventHandler(this.cbCell13_MouseHover);
            this.cbCell13.SelectedIndexChanged += new System.EventHandler(this.cbCell13_SelectedIndexChanged);
            // 
            // cbCell14
            // 
            this.cbCell14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell14.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell14.DropDownWidth = 71;
            this.cbCell14.FormattingEnabled = true;
            this.cbCell14.Location = new System.Drawing.Point(62, 183);
            this.cbCell14.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell14.Name = "cbCell14";
            this.cbCell14.Size = new System.Drawing.Size(62, 21);
            this.cbCell14.TabIndex = 13;
            this.cbCell14.MouseHover += new System.EventHandler(this.cbCell14_MouseHover);
            this.cbCell14.SelectedIndexChanged += new System.EventHandler(this.cbCell14_SelectedIndexChanged);
            // 
            // cbCell15
            // 
            this.cbCell15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell15.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell15.DropDownWidth = 71;
            this.cbCell15.FormattingEnabled = true;
            this.cbCell15.Location = new System.Drawing.Point(124, 183);
            this.cbCell15.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell15.Name = "cbCell15";
            this.cbCell15.Size = new System.Drawing.Size(62, 21);
            this.cbCell15.TabIndex = 14;
            this.cbCell15.MouseHover += new System.EventHandler(this.cbCell15_MouseHover);
            this.cbCell15.SelectedIndexChanged += new System.EventHandler(this.cbCell15_SelectedIndexChanged);
            // 
            // cbCell16
            // 
            this.cbCell16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell16.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell16.DropDownWidth = 71;
            this.cbCell16.FormattingEnabled = true;
            this.cbCell16.Location = new System.Drawing.Point(186, 183);
            this.cbCell16.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell16.Name = "cbCell16";
            this.cbCell16.Size = new System.Drawing.Size(64, 21);
            this.cbCell16.TabIndex = 15;
            this.cbCell16.MouseHover += new System.EventHandler(this.cbCell16_MouseHover);
            this.cbCell16.SelectedIndexChanged += new System.EventHandler(this.cbCell16_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.cbCell13, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbCell1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbCell2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbCell3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbCell4, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbCell8, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbCell16, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbCell7, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbCell14, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbCell6, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbCell15, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbCell5, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbCell9, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbCell12, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbCell10, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbCell11, 2, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(250, 245);
            this.tableLayoutPanel1.TabIndex = 15;
            // 
            // View4x4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "View4x4";
            this.Size = new System.Drawing.Size(250, 245);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.ComboBox cbCell1;
        public System.Windows.Forms.ComboBox cbCell2;
        public System.Windows.Forms.ComboBox cbCell3;
        public System.Windows.Forms.ComboBox cbCell4;
        public System.Windows.Forms.ComboBox cbCell9;
        public System.Windows.Forms.ComboBox cbCell10;
        public System.Windows.Forms.ComboBox cbCell11;
        public System.Windows.Forms.ComboBox cbCell12;
        public System.Windows.Forms.ComboBox cbCell5;
        public System.Windows.Forms.ComboBox cbCell6;
        public System.Windows.Forms.ComboBox cbCell7;
        public System.Windows.Forms.ComboBox cbCell8;
        public System.Windows.Forms.ComboBox cbCell13;
        public System.Windows.Forms.ComboBox cbCell14;
        public System.Windows.Forms.ComboBox cbCell15;
        public System.Windows.Forms.ComboBox cbCell16;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
