/*
 * A user control whose eight selectors sit around the border of a 4x4 grid, each storing its
 * chosen text in srcCells. cbCells and srcCells share one index order, running clockwise from the
 * wide top-left box down the right column and then leftward along the bottom row. Each selection
 * change records the text, then resets any other box showing the same choice to "Auto". Drop-down
 * lists widen to fit their items once each handle exists, and hovering shows the current text as a
 * tooltip.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace MultiLayoutTool
{
    public partial class View1and7 : UserControl
    {
        public View1and7()
        {
            InitializeComponent();
            // The array order follows grid position clockwise, not the numbers in the field names,
            // so cbCell8 (bottom-right) is index 4 and cbCell5 (bottom-left) is index 7.
            cbCells[0] = cbCell1;
            cbCells[1] = cbCell2;
            cbCells[2] = cbCell3;
            cbCells[3] = cbCell4;
            cbCells[4] = cbCell8;
            cbCells[5] = cbCell7;
            cbCells[6] = cbCell6;
            cbCells[7] = cbCell5;
            // Subscribing here, before any handle exists, lets every box run the width check when
            // it is first shown; items added after that are not measured.
            foreach (ComboBox cb in cbCells)
            {
                cb.HandleCreated += this.comboBox_HandleCreated;
            }
        }

        private void comboBox_HandleCreated(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            float width = 0;
            System.Drawing.Graphics g = comboBox.CreateGraphics();
            foreach (object item in comboBox.Items) width = Math.Max(width, g.MeasureString(item.ToString(), comboBox.Font).Width);
            // Example: a widest item of 120.4 px gives 170.4, rounded to 170, which beats the
            // designer width of 95 and becomes the new DropDownWidth.
            width += 50;
            int newWidth = (int)decimal.Round((decimal)width, 0);
            // The width only ever grows. An empty Items list yields 50, which is below every
            // designer width, so nothing changes.
            if (newWidth > comboBox.DropDownWidth)
            {
                comboBox.DropDownWidth = newWidth;
            }
            g.Dispose();
        }

        private void cbCell1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each handler writes to the srcCells slot matching the box's cbCells index.
            srcCells[0] = cbCell1.Text;
            validateSource(cbCell1, cbCell1.Text);
        }

        private void cbCell2_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[1] = cbCell2.Text;
            validateSource(cbCell2, cbCell2.Text);
        }

        /// <summary>
        /// "Auto" and "Blank" may appear in any number of boxes. Any other value may appear in only
        /// one box, and the box just changed keeps it.
        /// </summary>
        private void validateSource(ComboBox cb, String text)
        {
            // logic to reset to Auto in case something is selected twice.
            if (!text.Equals("Auto") && !text.Equals("Blank"))
            {
                // we reset the selection, if we find a match for the same selection everywhere.
                for (int i = 0; i < this.cbCells.Length; i++)
                {
                    // Boxes with nothing selected are skipped.
                    if (this.cbCells[i] != cb && this.cbCells[i].SelectedItem != null && this.cbCells[i].SelectedItem.ToString().Equals(text))
                    {
                        this.cbCells[i].Text = "Auto";
                    }
                }
            }
        }

        private void cbCell1_MouseHover(object sender, EventArgs e)
        {
            // The cells are only about 62 to 64 px wide, so the tooltip shows text that may be cut
            // off.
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
            // cbCell5 is the bottom-left cell and the last one clockwise, so it uses slot 7.
            srcCells[7] = cbCell5.Text;
            validateSource(cbCell5, cbCell5.Text);
        }

        private void cbCell6_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[6] = cbCell6.Text;
            validateSource(cbCell6, cbCell6.Text);
        }

        private void cbCell7_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[5] = cbCell7.Text;
            validateSource(cbCell7, cbCell7.Text);
        }

        private void cbCell8_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[4] = cbCell8.Text;
            validateSource(cbCell8, cbCell8.Text);
        }
    }
}
