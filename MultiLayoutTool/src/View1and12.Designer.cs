namespace MultiLayoutTool
{
    partial class View1and12
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ComboBox cbCell1;
        public System.Windows.Forms.ComboBox cbCell2;
        public System.Windows.Forms.ComboBox cbCell3;
        public System.Windows.Forms.ComboBox cbCell4;
        public System.Windows.Forms.ComboBox cbCell5;
        public System.Windows.Forms.ComboBox cbCell6;
        public System.Windows.Forms.ComboBox cbCell7;
        public System.Windows.Forms.ComboBox cbCell8;
        public System.Windows.Forms.ComboBox cbCell9;
        public System.Windows.Forms.ComboBox cbCell10;
        public System.Windows.Forms.ComboBox cbCell11;
        public System.Windows.Forms.ComboBox cbCell12;
        public System.Windows.Forms.ComboBox cbCell13;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolTip toolTip1;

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
            this.components = new System.ComponentModel.Container();
            this.cbCell1 = new System.Windows.Forms.ComboBox();
            this.cbCell2 = new System.Windows.Forms.ComboBox();
            this.cbCell3 = new System.Windows.Forms.ComboBox();
            this.cbCell4 = new System.Windows.Forms.ComboBox();
            this.cbCell5 = new System.Windows.Forms.ComboBox();
            this.cbCell6 = new System.Windows.Forms.ComboBox();
            this.cbCell7 = new System.Windows.Forms.ComboBox();
            this.cbCell8 = new System.Windows.Forms.ComboBox();
            this.cbCell9 = new System.Windows.Forms.ComboBox();
            this.cbCell10 = new System.Windows.Forms.ComboBox();
            this.cbCell11 = new System.Windows.Forms.ComboBox();
            this.cbCell12 = new System.Windows.Forms.ComboBox();
            this.cbCell13 = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            this.tableLayoutPanel1.SetColumnSpan(this.cbCell1, 2);
            this.tableLayoutPanel1.SetRowSpan(this.cbCell1, 2);
            this.cbCell1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell1.DropDownWidth = 143;
            this.cbCell1.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell1.Name = "cbCell1";
            this.cbCell1.TabIndex = 0;
            this.cbCell1.MouseHover += new System.EventHandler(this.cbCell1_MouseHover);
            this.cbCell1.SelectedIndexChanged += new System.EventHandler(this.cbCell1_SelectedIndexChanged);
            this.cbCell2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell2.DropDownWidth = 143;
            this.cbCell2.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell2.Name = "cbCell2";
            this.cbCell2.TabIndex = 1;
            this.cbCell2.MouseHover += new System.EventHandler(this.cbCell2_MouseHover);
            this.cbCell2.SelectedIndexChanged += new System.EventHandler(this.cbCell2_SelectedIndexChanged);
            this.cbCell3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell3.DropDownWidth = 143;
            this.cbCell3.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell3.Name = "cbCell3";
            this.cbCell3.TabIndex = 2;
            this.cbCell3.MouseHover += new System.EventHandler(this.cbCell3_MouseHover);
            this.cbCell3.SelectedIndexChanged += new System.EventHandler(this.cbCell3_SelectedIndexChanged);
            this.cbCell4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell4.DropDownWidth = 143;
            this.cbCell4.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell4.Name = "cbCell4";
            this.cbCell4.TabIndex = 3;
            this.cbCell4.MouseHover += new System.EventHandler(this.cbCell4_MouseHover);
            this.cbCell4.SelectedIndexChanged += new System.EventHandler(this.cbCell4_SelectedIndexChanged);
            this.cbCell5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell5.DropDownWidth = 143;
            this.cbCell5.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell5.Name = "cbCell5";
            this.cbCell5.TabIndex = 4;
            this.cbCell5.MouseHover += new System.EventHandler(this.cbCell5_MouseHover);
            this.cbCell5.SelectedIndexChanged += new System.EventHandler(this.cbCell5_SelectedIndexChanged);
            this.cbCell6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell6.DropDownWidth = 143;
            this.cbCell6.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell6.Name = "cbCell6";
            this.cbCell6.TabIndex = 5;
            this.cbCell6.MouseHover += new System.EventHandler(this.cbCell6_MouseHover);
            this.cbCell6.SelectedIndexChanged += new System.EventHandler(this.cbCell6_SelectedIndexChanged);
            this.cbCell7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell7.DropDownWidth = 143;
            this.cbCell7.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell7.Name = "cbCell7";
            this.cbCell7.TabIndex = 6;
            this.cbCell7.MouseHover += new System.EventHandler(this.cbCell7_MouseHover);
            this.cbCell7.SelectedIndexChanged += new System.EventHandler(this.cbCell7_SelectedIndexChanged);
            this.cbCell8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell8.DropDownWidth = 143;
            this.cbCell8.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell8.Name = "cbCell8";
            this.cbCell8.TabIndex = 7;
            this.cbCell8.MouseHover += new System.EventHandler(this.cbCell8_MouseHover);
            this.cbCell8.SelectedIndexChanged += new System.EventHandler(this.cbCell8_SelectedIndexChanged);
            this.cbCell9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell9.DropDownWidth = 143;
            this.cbCell9.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell9.Name = "cbCell9";
            this.cbCell9.TabIndex = 8;
            this.cbCell9.MouseHover += new System.EventHandler(this.cbCell9_MouseHover);
            this.cbCell9.SelectedIndexChanged += new System.EventHandler(this.cbCell9_SelectedIndexChanged);
            this.cbCell10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell10.DropDownWidth = 143;
            this.cbCell10.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell10.Name = "cbCell10";
            this.cbCell10.TabIndex = 9;
            this.cbCell10.MouseHover += new System.EventHandler(this.cbCell10_MouseHover);
            this.cbCell10.SelectedIndexChanged += new System.EventHandler(this.cbCell10_SelectedIndexChanged);
            this.cbCell11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell11.DropDownWidth = 143;
            this.cbCell11.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell11.Name = "cbCell11";
            this.cbCell11.TabIndex = 10;
            this.cbCell11.MouseHover += new System.EventHandler(this.cbCell11_MouseHover);
            this.cbCell11.SelectedIndexChanged += new System.EventHandler(this.cbCell11_SelectedIndexChanged);
            this.cbCell12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell12.DropDownWidth = 143;
            this.cbCell12.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell12.Name = "cbCell12";
            this.cbCell12.TabIndex = 11;
            this.cbCell12.MouseHover += new System.EventHandler(this.cbCell12_MouseHover);
            this.cbCell12.SelectedIndexChanged += new System.EventHandler(this.cbCell12_SelectedIndexChanged);
            this.cbCell13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell13.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell13.DropDownWidth = 143;
            this.cbCell13.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell13.Name = "cbCell13";
            this.cbCell13.TabIndex = 12;
            this.cbCell13.MouseHover += new System.EventHandler(this.cbCell13_MouseHover);
            this.cbCell13.SelectedIndexChanged += new System.EventHandler(this.cbCell13_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.cbCell1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbCell2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbCell3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbCell4, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbCell5, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbCell6, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbCell7, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbCell8, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbCell9, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbCell10, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbCell11, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbCell12, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbCell13, 3, 3);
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
            this.tableLayoutPanel1.TabIndex = 13;
            // 
            // View1and12
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "View1and12";
            this.Size = new System.Drawing.Size(250, 245);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
