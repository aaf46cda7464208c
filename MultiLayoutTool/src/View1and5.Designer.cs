namespace MultiLayoutTool
{
    partial class View1and5
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
    
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbCell4 = new System.Windows.Forms.ComboBox();
            this.cbCell3 = new System.Windows.Forms.ComboBox();
            this.cbCell6 = new System.Windows.Forms.ComboBox();
            this.cbCell5 = new System.Windows.Forms.ComboBox();
            this.cbCell2 = new System.Windows.Forms.ComboBox();
            this.cbCell1 = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.AliceBlue;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.cbCell4, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbCell3, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbCell6, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbCell5, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbCell2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbCell1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(250, 245);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // cbCell4
            //             
            this.cbCell4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell4.DropDownWidth = 95;
            this.cbCell4.FormattingEnabled = true;
            this.cbCell4.Location = new System.Drawing.Point(0, 162);
            this.cbCell4.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell4.Name = "cbCell4";
            this.cbCell4.Size = new System.Drawing.Size(83, 21);
            this.cbCell4.TabIndex = 3;
            this.cbCell4.SelectedIndexChanged += new System.EventHandler(this.cbCell4_SelectedIndexChanged);
            this.cbCell4.MouseHover += new System.EventHandler(this.cbCell4_MouseHover);
            // 
            // cbCell3
            // 
            this.cbCell3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell3.DropDownWidth = 95;
            this.cbCell3.FormattingEnabled = true;
            this.cbCell3.Location = new System.Drawing.Point(166, 81);
            this.cbCell3.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell3.Name = "cbCell3";
            this.cbCell3.Size = new System.Drawing.Size(84, 21);
            this.cbCell3.TabIndex = 2;
            this.cbCell3.SelectedIndexChanged += new System.EventHandler(this.cbCell3_SelectedIndexChanged);
            this.cbCell3.MouseHover += new System.EventHandler(this.cbCell3_MouseHover);
            // 
            // cbCell6
            // 
            this.cbCell6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell6.DropDownWidth = 95;
            this.cbCell6.FormattingEnabled = true;
            this.cbCell6.Location = new System.Drawing.Point(166, 162);
            this.cbCell6.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell6.Name = "cbCell6";
            this.cbCell6.Size = new System.Drawing.Size(84, 21);
            this.cbCell6.TabIndex = 5;
            this.cbCell6.SelectedIndexChanged += new System.EventHandler(this.cbCell6_SelectedIndexChanged);
            this.cbCell6.MouseHover += new System.EventHandler(this.cbCell6_MouseHover);
            // 
            // cbCell5
            // 
            this.cbCell5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell5.DropDownWidth = 95;
            this.cbCell5.FormattingEnabled = true;
            this.cbCell5.Location = new System.Drawing.Point(83, 162);
            this.cbCell5.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell5.Name = "cbCell5";
            this.cbCell5.Size = new System.Drawing.Size(83, 21);
            this.cbCell5.TabIndex = 4;
            this.cbCell5.SelectedIndexChanged += new System.EventHandler(this.cbCell5_SelectedIndexChanged);
            this.cbCell5.MouseHover += new System.EventHandler(this.cbCell5_MouseHover);
            // 
            // cbCell2
            // 
            this.cbCell2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell2.DropDownWidth = 95;
            this.cbCell2.FormattingEnabled = true;
            this.cbCell2.Location = new System.Drawing.Point(166, 0);
            this.cbCell2.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell2.Name = "cbCell2";
            this.cbCell2.Size = new System.Drawing.Size(84, 21);
            this.cbCell2.TabIndex = 1;
            this.cbCell2.SelectedIndexChanged += new System.EventHandler(this.cbCell2_SelectedIndexChanged);
            this.cbCell2.MouseHover += new System.EventHandler(this.cbCell2_MouseHover);
            // 
            // cbCell1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cbCell1, 2);
            this.cbCell1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell1.DropDownWidth = 196;
            this.cbCell1.FormattingEnabled = true;
            this.cbCell1.ItemHeight = 13;
            this.cbCell1.Location = new System.Drawing.Point(0, 0);
            this.cbCell1.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell1.Name = "cbCell1";
            this.cbCell1.Size = new System.Drawing.Size(166, 21);
            this.cbCell1.TabIndex = 0;
            this.cbCell1.SelectedIndexChanged += new System.EventHandler(this.cbCell1_SelectedIndexChanged);
            this.cbCell1.MouseHover += new System.EventHandler(this.cbCell1_MouseHover);
            // 
            // View1and5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "View1and5";
            this.Size = new System.Drawing.Size(250, 245);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.ComboBox cbCell2;
        public System.Windows.Forms.ComboBox cbCell6;
        public System.Windows.Forms.ComboBox cbCell3;
        public System.Windows.Forms.ComboBox cbCell4;
        public System.Windows.Forms.ComboBox cbCell5;
        private System.Windows.Forms.ComboBox cbCell1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

    }
}
