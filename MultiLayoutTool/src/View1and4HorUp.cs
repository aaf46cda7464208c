using System;
using System.Windows.Forms;
using System.Drawing;

namespace MultiLayoutTool
{
    public partial class View1and4HorUp : UserControl
    {
        /// <summary>
        /// Indexed like cbCells, so slot 0 is cbCell1, the large top cell, and each index is the
        /// cell number minus one. An entry stays null until that cell's selection first changes.
        /// </summary>
        public string[] srcCells = new string[5];
        public ComboBox[] cbCells = new ComboBox[5];
        public View1and4HorUp()
        {
            InitializeComponent();
            //
            //Put all the ComboBoxes in cbCells[] for an easier access
            //
            cbCells[0] = this.cbCell1;
            cbCells[1] = this.cbCell2;
            cbCells[2] = this.cbCell3;
            cbCells[3] = this.cbCell4;
            cbCells[4] = this.cbCell5;
            //
            //add event Handler when combobox is created
            //to set the width of the combobox and the dropdown
            //
            foreach (ComboBox cb in cbCells)
            {
                // Items are measured only when the handle is created, so they must be added before
                // the control is first shown. Later additions are not measured.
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
            // Adds 50 px over the widest item. For example, 120.4 px becomes 170.4, rounded to
            // 170.
            maxWidth = maxWidth + 50;
            int round = (int)decimal.Round((Decimal)maxWidth, 0);
            // This only widens the drop-down. With no items the result is 50, below the small
            // cells' 71 px.
            if (round > comboBox.DropDownWidth)
            {
                //set the dropdown width to make sure no text is cut in the dropdown
                comboBox.DropDownWidth = round;
            }
            g.Dispose();
        }

        private void cbCell1_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[0] = this.cbCell1.Text;
            validateSource(this.cbCell1, this.cbCell1.Text);
        }

        private void cbCell2_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[1] = this.cbCell2.Text;
            validateSource(this.cbCell2, this.cbCell2.Text);
        }

        private void cbCell3_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[2] = this.cbCell3.Text;
            validateSource(this.cbCell3, this.cbCell3.Text);
        }

        private void cbCell4_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[3] = this.cbCell4.Text;
            validateSource(this.cbCell4, this.cbCell4.Text);
        }

        private void cbCell5_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[4] = this.cbCell5.Text;
            validateSource(this.cbCell5, this.cbCell5.Text);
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
            // "Auto" and "Blank" may repeat across cells. This guard also stops recursion: the
            // reset below raises the other cell's SelectedIndexChanged, which returns here with
            // "Auto".
            if (!text.Equals("Auto") && !text.Equals("Blank"))
            {
                foreach (ComboBox comboBox in cbCells)
                {
                    {
                        // Reference comparison skips the changed cell. A reset cell's own handler
                        // then stores "Auto" in srcCells.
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
            // Set on each hover so the tip follows the current selection.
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
    }
}
