/*
 * A WinForms user control that lays out nine drop-down lists in a 3x3 table and records the text
 * chosen in each one. The constructor collects the designer's combo boxes into cbCells, so index 0
 * is the top-left cell and index 8 is the bottom-right. It also hooks each box's HandleCreated
 * event so the drop-down can be widened to fit its items. Each selection handler stores the new
 * text in srcCells at the same index and then calls validateSource. validateSource resets any
 * other cell showing the same value to "Auto". Hover handlers put the current text in a tooltip,
 * so a name cut off by a narrow cell can still be read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace MultiLayoutTool
{
    public class View3x3 : UserControl
    {
        /// <summary>
        /// Parallel to cbCells by index. An entry stays null until its cell first raises
        /// SelectedIndexChanged.
        /// </summary>
        public string[] srcCells = new string[9];
        /// <summary>
        /// Filled in the constructor with the same instances as the public cbCell1..cbCell9 fields,
        /// so validateSource can loop over the cells.
        /// </summary>
        public ComboBox[] cbCells = new ComboBox[9];

        public View3x3()
        {
            // Must come first, because the cbCell fields are null until InitializeComponent
            // creates them.
            InitializeComponent();
            
            cbCells[0] = cbCell1;
            cbCells[1] = cbCell2;
            cbCells[2] = cbCell3;
            cbCells[3] = cbCell4;
            cbCells[4] = cbCell5;
            cbCells[5] = cbCell6;
            cbCells[6] = cbCell7;
            cbCells[7] = cbCell8;
            cbCells[8] = cbCell9;

            foreach (var item in cbCells)
            {
                // The handler runs once per handle creation, so it measures only the items present
                // at that moment. Items added later are not measured.
                item.HandleCreated += comboBox_HandleCreated;
            }
        }


        /// <summary>
        /// Widens a drop-down list so its longest item fits. It reads the sender's font and items
        /// and only ever raises DropDownWidth, never lowers it.
        /// </summary>
        void comboBox_HandleCreated(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox)sender;
            float maxWidth = 0;
            Graphics g = combo.CreateGraphics();
            foreach (var item in combo.Items)
                maxWidth = Math.Max(maxWidth, g.MeasureString(item.ToString().ToUpper(), combo.Font).Width);
            // For example, a widest item of 120.4 px becomes 170.4, rounds to 170, and replaces
            // the designer default of 95.
            maxWidth += 50;
            // decimal.Round uses banker's rounding by default, so 170.5 becomes 170.
            int iWidth = (int)decimal.Round((decimal)maxWidth,0);
            if (iWidth > combo.DropDownWidth)
                combo.DropDownWidth = iWidth;
            g.Dispose();
        }

        private void cbCell1_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[0] = cbCell1.Text;
            validateSource(cbCell1, cbCell1.Text);
        }

        private void cbCell2_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[1] = cbCell2.Text;
            validateSource(cbCell2, cbCell2.Text);
        }

        private void cbCell3_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[2] = cbCell3.Text;
            validateSource(cbCell3, cbCell3.Text);
        }

        private void cbCell4_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[3] = cbCell4.Text;
            validateSource(cbCell4, cbCell4.Text);
        }

        private void cbCell5_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[4] = cbCell5.Text;
            validateSource(cbCell5, cbCell5.Text);
        }

        private void cbCell6_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[5] = cbCell6.Text;
            validateSource(cbCell6, cbCell6.Text);
        }

        private void cbCell7_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[6] = cbCell7.Text;
            validateSource(cbCell7, cbCell7.Text);
        }

        private void cbCell8_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[7] = cbCell8.Text;
            validateSource(cbCell8, cbCell8.Text);
        }

        private void cbCell9_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[8] = cbCell9.Text;
            validateSource(cbCell9, cbCell9.Text);
        }
        
        private void validateSource(ComboBox cb, string text)
        {
            // "Auto" and "Blank" may repeat across cells. Any other value is treated as one that
            // should not appear in two cells.
            if (!text.Equals("Auto") && !text.Equals("Blank"))
            {
                for (int i = 0; i < cbCells.Length; i++)
                {
                    // Skips the cell that made the selection, so it keeps its new value.
                    if (cbCells[i] != cb)
                    {
                        // SelectedItem is null for a cell with nothing chosen, so that case is
                        // checked before ToString.
                        if (cbCells[i].SelectedItem != null && cbCells[i].SelectedItem.ToString().Equals(text))
                        {
                            // In a DropDownList box, setting Text selects the matching item. This
                            // raises that cell's own handler, which updates its srcCells entry,
                            // and validateSource then returns early for "Auto".
                            cbCells[i].Text = "Auto";
                        }
                    }
                }
            }
        }

        private void cbCell1_MouseHover(object sender, EventArgs e)
        {
            // The tooltip is refreshed on each hover, so it always shows the current selection.
            toolTip1.SetToolTip(cbCell1, cbCell1.Text);
        }

        private void cbCell2_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbCell2, cbCell2.Text);
        }

        private void cbCell3_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbCell3, cbCell3.Text);
        }

        private void cbCell4_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbCell4, cbCell4.Text);
        }

        private void cbCell5_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbCell5, cbCell5.Text);
        }

        private void cbCell6_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbCell6, cbCell6.Text);
        }

        private void cbCell7_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbCell7, cbCell7.Text);
        }

        private void cbCell8_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbCell8, cbCell8.Text);
        }

        private void cbCell9_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbCell9, cbCell9.Text);
        }
        
        #region Windows Form Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container owns toolTip1, so toolTip1 is disposed along with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbCell1
            // 
            this.cbCell1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell1.DropDownWidth = 95;
            this.cbCell1.FormattingEnabled = true;
            this.cbCell1.Location = new System.Drawing.Point(0, 0);
            this.cbCell1.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell1.Name = "cbCell1";
            this.cbCell1.Size = new System.Drawing.Size(83, 21);
            this.cbCell1.TabIndex = 0;
            this.cbCell1.MouseHover += new System.EventHandler(this.cbCell1_MouseHover);
            this.cbCell1.SelectedIndexChanged += new System.EventHandler(this.cbCell1_SelectedIndexChanged);
            // 
            // cbCell2
            // 
            this.cbCell2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell2.DropDownWidth = 95;
            this.cbCell2.FormattingEnabled = true;
            this.cbCell2.Location = new System.Drawing.Point(83, 0);
            this.cbCell2.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell2.Name = "cbCell2";
            this.cbCell2.Size = new System.Drawing.Size(83, 21);
            this.cbCell2.TabIndex = 1;
            this.cbCell2.MouseHover += new System.EventHandler(this.cbCell2_MouseHover);
            this.cbCell2.SelectedIndexChanged += new System.EventHandler(this.cbCell2_SelectedIndexChanged);
            // 
            // cbCell3
            // 
            this.cbCell3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell3.DropDownWidth = 95;
            this.cbCell3.FormattingEnabled = true;
            this.cbCell3.Location = new System.Drawing.Point(166, 0);
            this.cbCell3.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell3.Name = "cbCell3";
            this.cbCell3.Size = new System.Drawing.Size(84, 21);
            this.cbCell3.TabIndex = 2;
            this.cbCell3.MouseHover += new System.EventHandler(this.cbCell3_MouseHover);
            this.cbCell3.SelectedIndexChanged += new System.EventHandler(this.cbCell3_SelectedIndexChanged);
            // 
            // cbCell4
            // 
            this.cbCell4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell4.DropDownWidth = 95;
            this.cbCell4.FormattingEnabled = true;
            this.cbCell4.Location = new System.Drawing.Point(0, 81);
            this.cbCell4.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell4.Name = "cbCell4";
            this.cbCell4.Size = new System.Drawing.Size(83, 21);
            this.cbCell4.TabIndex = 3;
            this.cbCell4.MouseHover += new System.EventHandler(this.cbCell4_MouseHover);
            this.cbCell4.SelectedIndexChanged += new System.EventHandler(this.cbCell4_SelectedIndexChanged);
            // 
            // cbCell5
            // 
            this.cbCell5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell5.DropDownWidth = 95;
            this.cbCell5.FormattingEnabled = true;
            this.cbCell5.Location = new System.Drawing.Point(83, 81);
            this.cbCell5.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell5.Name = "cbCell5";
            this.cbCell5.Size = new System.Drawing.Size(83, 21);
            this.cbCell5.TabIndex = 4;
            this.cbCell5.MouseHover += new System.EventHandler(this.cbCell5_MouseHover);
            this.cbCell5.SelectedIndexChanged += new System.EventHandler(this.cbCell5_SelectedIndexChanged);
            // 
            // cbCell6
            // 
            this.cbCell6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell6.DropDownWidth = 95;
            this.cbCell6.FormattingEnabled = true;
            this.cbCell6.Location = new System.Drawing.Point(166, 81);
            this.cbCell6.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell6.Name = "cbCell6";
            this.cbCell6.Size = new System.Drawing.Size(84, 21);
            this.cbCell6.TabIndex = 5;
            this.cbCell6.MouseHover += new System.EventHandler(this.cbCell6_MouseHover);
            this.cbCell6.SelectedIndexChanged += new System.EventHandler(this.cbCell6_SelectedIndexChanged);
            // 
            // cbCell7
            // 
            this.cbCell7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell7.DropDownWidth = 95;
            this.cbCell7.FormattingEnabled = true;
            this.cbCell7.Location = new System.Drawing.Point(0, 162);
            this.cbCell7.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell7.Name = "cbCell7";
            this.cbCell7.Size = new System.Drawing.Size(83, 21);
            this.cbCell7.TabIndex = 6;
            this.cbCell7.MouseHover += new System.EventHandler(this.cbCell7_MouseHover);
            this.cbCell7.SelectedIndexChanged += new System.EventHandler(this.cbCell7_SelectedIndexChanged);
            // 
            // cbCell8
            // 
            this.cbCell8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell8.DropDownWidth = 95;
            this.cbCell8.FormattingEnabled = true;
            this.cbCell8.Location = new System.Drawing.Point(83, 162);
            this.cbCell8.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell8.Name = "cbCell8";
            this.cbCell8.Size = new System.Drawing.Size(83, 21);
            this.cbCell8.TabIndex = 7;
            this.cbCell8.MouseHover += new System.EventHandler(this.cbCell8_MouseHover);
            this.cbCell8.SelectedIndexChanged += new System.EventHandler(this.cbCell8_SelectedIndexChanged);
            // 
            // cbCell9
            // 
            this.cbCell9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCell9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell9.DropDownWidth = 95;
            this.cbCell9.FormattingEnabled = true;
            this.cbCell9.Location = new System.Drawing.Point(166, 162);
            this.cbCell9.Margin = new System.Windows.Forms.Padding(0);
            this.cbCell9.Name = "cbCell9";
            this.cbCell9.Size = new System.Drawing.Size(84, 21);
            this.cbCell9.TabIndex = 8;
            this.cbCell9.MouseHover += new System.EventHandler(this.cbCell9_MouseHover);
            this.cbCell9.SelectedIndexChanged += new System.EventHandler(this.cbCell9_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.cbCell7, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbCell6, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbCell9, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbCell8, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbCell4, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbCell1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbCell3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbCell2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbCell5, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(250, 245);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // View3x3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "View3x3";
            this.Size = new System.Drawing.Size(250, 245);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TableLayoutPanel tableLayoutPanel1;
        private ToolTip toolTip1;
        /// <summary>
        /// Public, and the same objects that are stored in cbCells.
        /// </summary>
        public ComboBox cbCell1;
        public ComboBox cbCell2;
        public ComboBox cbCell3;
        public ComboBox cbCell4;
        public ComboBox cbCell5;
        public ComboBox cbCell6;
        public ComboBox cbCell7;
        public ComboBox cbCell8;
        public ComboBox cbCell9;


    }
}
