using System;
using System.Windows.Forms;
using System.Drawing;

namespace MultiLayoutTool
{
    public partial class View1and8Cen : UserControl
    {
        /// <summary>
        /// Indexed like cbCells, so srcCells[0] holds the large cell's source. An entry stays null
        /// until that cell's selection first changes.
        /// </summary>
        public string[] srcCells = new string[9];
        public ComboBox[] cbCells = new ComboBox[9];
        public View1and8Cen()
        {
            InitializeComponent();
            //
            //Put all the ComboBoxes in cbCells[] for an easier access
            //
            cbCells[0] = this.cbCell5;
            // Index 0 holds cbCell5, the large cell spanning all four columns of the middle row.
            // cbCell1 to cbCell4 and cbCell6 to cbCell9 fill indices 1 to 8.
            cbCells[1] = this.cbCell1;
            cbCells[2] = this.cbCell2;
            cbCells[3] = this.cbCell3;
            cbCells[4] = this.cbCell4;
            cbCells[5] = this.cbCell6;
            cbCells[6] = this.cbCell7;
            cbCells[7] = this.cbCell8;
            cbCells[8] = this.cbCell9;
            //
            //add event Handler when combobox is created
            //to set the width of the combobox and the dropdown
            //
            foreach (ComboBox cb in cbCells)
            {
                // Items are measured only when the handle is created, so they must be added before
                // the control is first shown. Items added later are not measured unless the handle
                // is recreated.
                cb.HandleCreated += this.comboBox_HandleCreated;
            }
        }

        /// <summary>
        /// when each combobox is created, set the combobox width 
        /// according to the items to make sure no text is cut
        /// </summary>
        /// <param name="sender">the combobox</param>
        private void comboBox_HandleCreated(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            float maxWidth = 0.0f;
            Graphics g = comboBox.CreateGraphics();
            foreach (object obj in comboBox.Items)
            {
                //calculate the width of each item in the combobox and find the maximum of them
                maxWidth = Math.Max(maxWidth, g.MeasureString(obj.ToString(), comboBox.Font).Width);
            }
            // Adds 50 px over the widest item. For example, a widest item of 120.4 px gives 170.4,
            // rounded to 170.
            maxWidth = maxWidth + 50;
            int round = (int)decimal.Round((Decimal)maxWidth, 0);
            // This only widens the drop-down. For the small cells the designer's 71 px stays
            // whenever items need less, and with no items the result of 50 never exceeds it.
            if (round > comboBox.DropDownWidth)
            {
                //set the dropdown width to make sure no text is cut in the dropdown
                comboBox.DropDownWidth = round;
            }
            g.Dispose();
        }

        private void cbCell1_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[1] = this.cbCell1.Text;
            validateSource(this.cbCell1, this.cbCell1.Text);
        }

        private void cbCell2_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[2] = this.cbCell2.Text;
            validateSource(this.cbCell2, this.cbCell2.Text);
        }

        private void cbCell3_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells [3] = this.cbCell3.Text;
            validateSource(this.cbCell3, this.cbCell3.Text);
        }

        private void cbCell4_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells [4] = this.cbCell4.Text;
            validateSource(this.cbCell4, this.cbCell4.Text);
        }

        private void cbCell5_SelectedIndexChanged(object sender, EventArgs e)
        {
            // cbCell5 writes slot 0 to match its place in cbCells.
            srcCells [0] = this.cbCell5.Text;
            validateSource(this.cbCell5, this.cbCell5.Text);
        }

        private void cbCell6_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells [5] = this.cbCell6.Text;
            validateSource(this.cbCell6, this.cbCell6.Text);
        }

        private void cbCell7_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells [6] = this.cbCell7.Text;
            validateSource(this.cbCell7, this.cbCell7.Text);
        }

        private void cbCell8_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells [7] = this.cbCell8.Text;
            validateSource(this.cbCell8, this.cbCell8.Text);
        }

        private void cbCell9_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells [8] = this.cbCell9.Text;
            validateSource(this.cbCell9, this.cbCell9.Text);
        }

        /// <summary>
        /// checking the duplicate sources
        /// make sure that different combobox does not have 
        /// duplicate source selection
        /// </summary>
        /// <param name="cb">the combobox that is changed</param>
        /// <param name="text">the changed source</param>
        private void validateSource(ComboBox cb, string text)
        {
            // "Auto" and "Blank" may appear in several cells at once. This guard also ends the
            // chain: resetting another cell to "Auto" (when that is one of its items) raises that
            // cell's SelectedIndexChanged, which comes back here with "Auto" and stops.
            if (!text.Equals("Auto") && !text.Equals("Blank"))
            {
                foreach (ComboBox comboBox in cbCells)
                {
                    {
                        // Reference comparison skips the cell just changed. A cell that is reset
                        // records "Auto" in srcCells through its own handler.
                        if (!comboBox.Equals(cb))
                        if (comboBox.SelectedItem != null && comboBox.SelectedItem.ToString().Equals(text))
                        {
                            //set to auto if selected the same source as another cell
                            comboBox.Text = "Auto";

                        }
                    }
                }
            }
        }

        //mouse hover event to show tooltip
        
        private void cbCell1_MouseHover(object sender, EventArgs e)
        {
            
            // Set on each hover so the tip shows the current selection, which a narrow cell may
            // cut off.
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
    }
} 
