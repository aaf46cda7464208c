namespace MultiLayoutTool
{
    partial class View1and2HorUpRFlex
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ComboBox cbCell1;
        public System.Windows.Forms.ComboBox cbCell2;
        public System.Windows.Forms.ComboBox cbCell3;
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            this.tableLayoutPanel1.SetColumnSpan(this.cbCell1, 3);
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
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.5F));
            this.tableLayoutPanel1.Controls.Add(this.cbCell1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbCell2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbCell3, 2, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(250, 245);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // View1and2HorUpRFlex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "View1and2HorUpRFlex";
            this.Size = new System.Drawing.Size(250, 245);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
