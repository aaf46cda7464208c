/*
 * Lets the user pick a source for each of 13 cells on a 4x4 grid, where the centre cell spans two
 * rows and two columns and the other twelve ring it. Each box's SelectedIndexChanged handler
 * copies its text into srcCells at that box's index, then calls validateSource, which resets any
 * other box holding the same choice so a source other than Auto or Blank is not left in two cells.
 * cbCells ties each index to its box for that scan. Each box also widens its drop-down to fit its
 * items once its handle is created.
 */
using System.Windows.Forms;

namespace MultiLayoutTool
{
    public partial class View1and12 : UserControl
    {
        /// <summary>
        /// Index 0 is the large centre cell; 1 to 12 are the cells around it in reading order.
        /// </summary>
        public string[] srcCells = new string[13];
        /// <summary>
        /// Holds the boxes in the same index order as srcCells, so cbCells[i] is the box whose
        /// selection is copied to srcCells[i]; validateSource walks this array to find duplicates.
        /// </summary>
        public ComboBox[] cbCells = new ComboBox[13];

        public View1and12()
        {
            InitializeComponent();
            // cbCell1, the centre cell, goes at index 0 and the ring follows at 1 to 12; changing
            // this order means also changing the slot each SelectedIndexChanged handler writes.
            cbCells[0] = cbCell1;
            cbCells[1] = cbCell2;
            cbCells[2] = cbCell3;
            cbCells[3] = cbCell4;
            cbCells[4] = cbCell5;
            cbCells[5] = cbCell6;
            cbCells[6] = cbCell7;
            cbCells[7] = cbCell8;
            cbCells[8] = cbCell9;
            cbCells[9] = cbCell10;
            cbCells[10] = cbCell11;
            cbCells[11] = cbCell12;
            cbCells[12] = cbCell13;

            foreach (ComboBox box in cbCells)
            {
                // Items are measured when the handle is created, so only items already in a box by
                // then count toward its drop-down width.
                box.HandleCreated += new System.EventHandler(this.comboBox_HandleCreated);
            }
        }

        private void comboBox_HandleCreated(object sender, System.EventArgs e)
        {
            ComboBox box = (ComboBox)sender;
            float longest = 0;
            System.Drawing.Graphics graphics = box.CreateGraphics();
            foreach (var item in box.Items)
            {
                longest = System.Math.Max(longest, graphics.MeasureString(item.ToString(), box.Font).Width);
            }
            // Example: a longest item of 120.4 px becomes 170.4, rounds to 170 and, being above
            // 143, sets DropDownWidth to 170; with no items, longest stays 0, 50 is below 143 and
            // nothing changes.
            longest += 50;
            // decimal.Round rounds halves to even by default, so 170.5 becomes 170.
            int newWidth = (int)decimal.Round((decimal)longest, 0);
            // The width only grows, never dropping below the designer's 143 or any larger value
            // already set.
            if (newWidth > box.DropDownWidth)
                box.DropDownWidth = newWidth;
            graphics.Dispose();
        }

        private void cbCell1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The displayed text is stored before validating; if validateSource resets another
            // box, that box's own handler runs in turn and overwrites its own slot.
            srcCells[0] = cbCell1.Text;
            validateSource(cbCell1, cbCell1.Text);
        }

        private void cbCell2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            srcCells[1] = cbCell2.Text;
            validateSource(cbCell2, cbCell2.Text);
        }

        private void cbCell3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            srcCells[2] = cbCell3.Text;
            validateSource(cbCell3, cbCell3.Text);
        }

        private void cbCell4_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            srcCells[3] = cbCell4.Text;
            validateSource(cbCell4, cbCell4.Text);
        }

        private void cbCell5_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            srcCells[4] = cbCell5.Text;
            validateSource(cbCell5, cbCell5.Text);
        }

        private void cbCell6_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            srcCells[5] = cbCell6.Text;
            validateSource(cbCell6, cbCell6.Text);
        }

        private void cbCell7_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            srcCells[6] = cbCell7.Text;
            validateSource(cbCell7, cbCell7.Text);
        }

        private void cbCell8_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            srcCells[7] = cbCell8.Text;
            validateSource(cbCell8, cbCell8.Text);
        }

        private void cbCell9_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            srcCells[8] = cbCell9.Text;
            validateSource(cbCell9, cbCell9.Text);
        }

        private void cbCell10_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            srcCells[9] = cbCell10.Text;
            validateSource(cbCell10, cbCell10.Text);
        }

        private void cbCell11_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            srcCells[10] = cbCell11.Text;
            validateSource(cbCell11, cbCell11.Text);
        }

        private void cbCell12_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            srcCells[11] = cbCell12.Text;
            validateSource(cbCell12, cbCell12.Text);
        }

        private void cbCell13_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            srcCells[12] = cbCell13.Text;
            validateSource(cbCell13, cbCell13.Text);
        }

        private void validateSource(ComboBox cb, string text)
        {
            // Auto and Blank may appear in any number of cells, so they skip the scan; this also
            // ends the chain when a reset box's handler reports "Auto".
            if (!text.Equals("Auto") && !text.Equals("Blank"))
            {
                for (int i = 0; i < cbCells.Length; i++)
                {
                    if (cbCells[i] != cb)
                    {
                        // Boxes with nothing selected are skipped; a match compares the item's
                        // string form with the chosen text.
                        if (cbCells[i].SelectedItem != null && cbCells[i].SelectedItem.ToString().Equals(text))
                        {
                            // On a drop-down list, setting Text selects the item with that text if
                            // the list has one, which raises this box's SelectedIndexChanged and
                            // records "Auto" in its srcCells slot.
                            cbCells[i].Text = "Auto";
                        }
                    }
                }
            }
        }

        // The tooltip shows the whole source name, which a narrow cell cuts off.
        private void cbCell1_MouseHover(object sender, System.EventArgs e)
        {
            // Set on every hover so the tip follows the current selection rather than the text at
            // the first hover.
            toolTip1.SetToolTip(cbCell1, cbCell1.Text);
        }

        private void cbCell2_MouseHover(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(cbCell2, cbCell2.Text);
        }

        private void cbCell3_MouseHover(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(cbCell3, cbCell3.Text);
        }

        private void cbCell4_MouseHover(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(cbCell4, cbCell4.Text);
        }

        private void cbCell5_MouseHover(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(cbCell5, cbCell5.Text);
        }

        private void cbCell6_MouseHover(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(cbCell6, cbCell6.Text);
        }

        private void cbCell7_MouseHover(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(cbCell7, cbCell7.Text);
        }

        private void cbCell8_MouseHover(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(cbCell8, cbCell8.Text);
        }

        private void cbCell9_MouseHover(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(cbCell9, cbCell9.Text);
        }

        private void cbCell10_MouseHover(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(cbCell10, cbCell10.Text);
        }

        private void cbCell11_MouseHover(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(cbCell11, cbCell11.Text);
        }

        private void cbCell12_MouseHover(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(cbCell12, cbCell12.Text);
        }

        private void cbCell13_MouseHover(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(cbCell13, cbCell13.Text);
        }
    }
}
