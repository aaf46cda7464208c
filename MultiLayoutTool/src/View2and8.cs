/*
 * Lays out ten drop-down cells (four across the top, two wide in the middle, four across the
 * bottom), records each cell's chosen text in srcCells, and keeps choices unique. Each cell's
 * SelectedIndexChanged handler writes its text into srcCells at that cell's index in cbCells, then
 * calls validateSource, which resets any other cell showing the same choice to "Auto"; "Auto" and
 * "Blank" may repeat. Drop-down lists are widened to their longest item when their handles are
 * created, and hovering a cell shows its full text as a tooltip.
 */
using System;
using System.Windows.Forms;

namespace MultiLayoutTool
{
    public partial class View2and8 : UserControl
    {
        /// <summary>
        /// srcCells[i] holds the text of cbCells[i]; an entry stays null until that cell's
        /// selection first changes.
        /// </summary>
        public string[] srcCells = new string[10];
        public ComboBox[] cbCells = new ComboBox[10];

        public View2and8()
        {
            InitializeComponent();

            // This order (two middle cells, then top row, then bottom row) must match the srcCells
            // index each SelectedIndexChanged handler writes, so change both together.
            cbCells[0] = cbCell5;
            cbCells[1] = cbCell6;
            cbCells[2] = cbCell1;
            cbCells[3] = cbCell2;
            cbCells[4] = cbCell3;
            cbCells[5] = cbCell4;
            cbCells[6] = cbCell7;
            cbCells[7] = cbCell8;
            cbCells[8] = cbCell9;
            cbCells[9] = cbCell10;
            foreach (ComboBox cb in cbCells)
            {
                // Only items already in the list when the native handle is created are measured;
                // items added later don't widen the drop-down.
                cb.HandleCreated += comboBox_HandleCreated;
            }
        }

        private void comboBox_HandleCreated(object sender, EventArgs e)
        {

            ComboBox senderComboBox = (ComboBox)sender;

            float width = 0.0f;
            System.Drawing.Graphics g = senderComboBox.CreateGraphics();

            foreach (Object obj in senderComboBox.Items)
            {
                width = Math.Max(width, g.MeasureString(obj.ToString(), senderComboBox.Font).Width);
            }
            // For example, a widest item measuring 80.4 px gives 130.4, rounded to 130, which
            // replaces a DropDownWidth of 71 but not the 143 of the wide middle cells, since the
            // width is only ever raised.
            width += 50;  //buffer
            int newWidth = (int)Math.Round((decimal)width, 0);
            if (newWidth > senderComboBox.DropDownWidth)
            {
                senderComboBox.DropDownWidth = newWidth;
            }
            g.Dispose();
        }

        private void cbCell1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The choice is recorded before validating, so srcCells holds it even when it
            // displaces the same choice from another cell.
            srcCells[2] = cbCell1.Text;
            validateSource(cbCell1, cbCell1.Text);            
        }

        private void cbCell2_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[3] = cbCell2.Text;
            validateSource(cbCell2, cbCell2.Text);            
        }

        private void cbCell3_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[4] = cbCell3.Text;
            validateSource(cbCell3, cbCell3.Text);            
        }

        private void cbCell4_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[5] = cbCell4.Text;
            validateSource(cbCell4, cbCell4.Text);            
        }

        private void cbCell5_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[0] = cbCell5.Text;
            validateSource(cbCell5, cbCell5.Text);
        }

        private void cbCell6_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[1] = cbCell6.Text;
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

        private void cbCell10_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[9] = cbCell10.Text;
            validateSource(cbCell10, cbCell10.Text);
        }

        /// <summary>
        /// Compares the new text against every other cell's selected item; cells with nothing
        /// selected are skipped.
        /// </summary>
        private void validateSource(ComboBox cb, string text)
        {
            if (!text.Equals("Auto") && !text.Equals("Blank"))
            {
                for (int i = 0; i < cbCells.Length; i++)
                {
                    if(cbCells[i] != cb)
                    {
                        if (cbCells[i].SelectedItem != null)
                        {
                            if (cbCells[i].SelectedItem.ToString().Equals(text))
                            {
                                // When "Auto" is among that cell's items, this selects it and
                                // raises that cell's own SelectedIndexChanged, which updates its
                                // srcCells entry; the nested validateSource returns at once
                                // because "Auto" is exempt.
                                cbCells[i].Text = "Auto";
                            }                                
                        }
                    }
                }
            }            
        }

        private void cbCell1_MouseHover(object sender, EventArgs e)
        {
            // The tooltip is refreshed on every hover, so it always shows the current choice,
            // which may be cut off in the narrow cells.
            this.toolTip1.SetToolTip(this.cbCell1, this.cbCell1.Text);
        }

        private void cbCell2_MouseHover(object sender, EventArgs e)
        {
            this.toolTip1.SetToolTip(this.cbCell2, this.cbCell2.Text);
        }

        private void cbCell3_MouseHover(object sender, EventArgs e)
        {
            this.toolTip1.SetToolTip(this.cbCell3, this.cbCell3.Text);
        }

        private void cbCell4_MouseHover(object sender, EventArgs e)
        {
            this.toolTip1.SetToolTip(this.cbCell4, this.cbCell4.Text);
        }

        private void cbCell5_MouseHover(object sender, EventArgs e)
        {
            this.toolTip1.SetToolTip(this.cbCell5, this.cbCell5.Text);
        }

        private void cbCell6_MouseHover(object sender, EventArgs e)
        {
            this.toolTip1.SetToolTip(this.cbCell6, this.cbCell6.Text);
        }

        private void cbCell7_MouseHover(object sender, EventArgs e)
        {
            this.toolTip1.SetToolTip(this.cbCell7, this.cbCell7.Text);
        }

        private void cbCell8_MouseHover(object sender, EventArgs e)
        {
            this.toolTip1.SetToolTip(this.cbCell8, this.cbCell8.Text);
        }

        private void cbCell9_MouseHover(object sender, EventArgs e)
        {
            this.toolTip1.SetToolTip(this.cbCell9, this.cbCell9.Text);
        }

        private void cbCell10_MouseHover(object sender, EventArgs e)
        {
            this.toolTip1.SetToolTip(this.cbCell10, this.cbCell10.Text);
        }
    }
}
