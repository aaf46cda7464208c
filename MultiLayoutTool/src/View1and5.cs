/*
 * Turns six drop-down cells into a picker where each cell's chosen text is kept in srcCells at the
 * cell's index. The constructor collects the designer's combo boxes into cbCells so shared logic
 * can loop over them. Each drop-down is widened once its window handle exists. On every selection
 * change, the choice is recorded and then removed from any other cell that holds it. Hovering over
 * a cell shows its current text as a tooltip.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MultiLayoutTool
{
    public partial class View1and5 : UserControl
    {
        //Cell Drop-down options
        public string[] srcCells = new string[6];
        /// <summary>
        /// Index i here matches index i in srcCells; validateSource loops over every slot, so all
        /// six must be filled by the constructor.
        /// </summary>
        public ComboBox[] cbCells = new ComboBox[6];

        public View1and5()
        {
            InitializeComponent();

            cbCells[0] = cbCell1;
            cbCells[1] = cbCell2;
            cbCells[2] = cbCell3;
            cbCells[3] = cbCell4;
            cbCells[4] = cbCell5;
            cbCells[5] = cbCell6;

            // Widths are measured when each handle is created, so items added before then are
            // counted and items added later are not.
            foreach (ComboBox cb in cbCells)
                cb.HandleCreated +=new EventHandler(comboBox_HandleCreated);
        }

        private void comboBox_HandleCreated(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;

            //Calculate best DropDownWidth for items contained in each cell dropdown
            float maxW = 0;
            Graphics g = cb.CreateGraphics();

            foreach (Object item in cb.Items)
                maxW = Math.Max(maxW, g.MeasureString(item.ToString(), cb.Font).Width);

            // For example, a widest item measuring 120.4 px becomes 170.4 and rounds to 170.
            maxW += 50;     //Add some padding to cover drop-down scrollbar

            int newWidth = (int)decimal.Round((decimal)maxW, 0);
            // The width only ever grows, so the designer's DropDownWidth (95, or 196 for the first
            // cell) acts as a minimum.
            if (newWidth > cb.DropDownWidth)
                cb.DropDownWidth = newWidth;

            g.Dispose();
        }

        //Forcing cell dropdown to update everytime selection change occurs
        private void cbCell1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The slot is written before validation; any other cell reset by validateSource
            // updates its own slot through its own handler.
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

        private void validateSource(ComboBox cb, string text)
        { 
            //Make sure same image is not used in multiple cell
            if (!(text.Equals("Auto") || text.Equals("Blank")))
            {
                for (int i = 0; i < cbCells.Length; i++)
                {
                    if (cbCells[i] != cb)
                    {
                        if ((cbCells[i].SelectedItem != null) && (cbCells[i].SelectedItem.ToString().Equals(text)))
                        cbCells[i].Text = "Auto";
                    }
                }
            }
        }

        //mouseHover event to display information on the cell dropdown list
        private void cbCell1_MouseHover(object sender, EventArgs e)
        {
            // The tip is set again on every hover, so it always shows the current selection.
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

    }
}
