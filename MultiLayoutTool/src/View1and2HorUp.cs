/*
 * A user control with three drop-down lists, one spanning the top row and two side by side below,
 * each choosing a source for one cell. Choosing an entry stores the box's text in srcCells at that
 * box's index and resets any other box showing the same entry to "Auto"; "Auto" and "Blank" may
 * repeat. Each box widens its drop-down to fit its longest item once its handle exists, and
 * hovering shows its current text as a tooltip.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MultiLayoutTool
{
    public partial class View1and2HorUp : UserControl
    {
        /// <summary>
        /// Last chosen text per cell, indexed 0 to 2 in the same order as cbCells.
        /// </summary>
        public String[] srcCells = new String[3];
        public ComboBox[] cbCells = new ComboBox[3];

        public View1and2HorUp()
        {
            InitializeComponent();
            cbCells[0] = cbCell1;
            cbCells[1] = cbCell2;
            cbCells[2] = cbCell3;
            foreach (var cb in cbCells)
            {
                cb.HandleCreated += new EventHandler(comboBox_HandleCreated);
            }
        }
        /// <summary>
        /// Runs only when a box's handle is created, so items added after that are not measured
        /// here.
        /// </summary>
        private void comboBox_HandleCreated(object sender, EventArgs e)
        {
            var cb = (ComboBox)sender;
            float maxWidth = 0;
            Graphics g = cb.CreateGraphics();

            foreach (var item in cb.Items)
                maxWidth = Math.Max(maxWidth, g.MeasureString(item.ToString(), cb.Font).Width);

            // Adds 50 pixels of padding: a widest item of 100.4 gives 150 after rounding, which
            // replaces the designer's 143 only because it is larger.
            maxWidth += 50;
            int totalWidth = (int)decimal.Round((decimal)maxWidth, 0);
            if (totalWidth > cb.DropDownWidth)
                cb.DropDownWidth = totalWidth;
            g.Dispose();
        }

        private void cbCell1_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[0] = this.cbCell1.Text;
            validateSource(cbCell1, cbCell1.Text);
        }

        private void cbCell2_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[1] = this.cbCell2.Text;
            validateSource(cbCell2, cbCell2.Text);
        }

        private void cbCell3_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[2] = this.cbCell3.Text;
            validateSource(cbCell3, cbCell3.Text);
        }

        private void validateSource(ComboBox comboSelected, string text)
        {
            // "Auto" and "Blank" skip the duplicate check so several cells can hold them.
            if (!text.Equals("Auto") && !text.Equals("Blank"))
            {
                for (var i = 0; i < cbCells.Length; i++)
                {
                    if (cbCells[i] != comboSelected && cbCells[i].SelectedItem != null && cbCells[i].SelectedItem.ToString().Equals(text))
                    {
                        // Setting Text on a DropDownList box selects the matching item if one
                        // exists, raising that box's SelectedIndexChanged and updating its
                        // srcCells entry.
                        cbCells[i].Text = "Auto";
                    }
                }
            }
        }

        private void cbCell1_MouseHover(object sender, EventArgs e)
        {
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
    }
}
