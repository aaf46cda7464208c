/*
 * Presents a 4x4 grid of drop-down lists and keeps a per-cell record of what each one shows. Every
 * cell's selection change writes its text into srcCells by index and then calls validateSource,
 * which resets any other cell holding the same choice to "Auto". "Auto" and "Blank" are exempt and
 * may appear in many cells. When each list's handle is created, its drop-down is widened to fit
 * its longest item, and hovering a cell shows its current text as a tooltip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MultiLayoutTool
{
    public partial class View4x4 : UserControl
    {
        /// <summary>
        /// Text of each cell's current choice, indexed from 0 in row order, so cell n is at index
        /// n-1. An entry stays null until that cell's selection first changes.
        /// </summary>
        public String[] srcCells = new String[16];

        /// <summary>
        /// Cell lists in reading order, four per row. For example, index 5 is row 1, column 1,
        /// which is cbCell6. validateSource scans this array.
        /// </summary>
        public ComboBox[] cbCells = new ComboBox[16];

        #region initialization stuff

        public View4x4()
        {
            // Must run before the array is filled, because it creates the cbCell controls; until
            // then those fields are null.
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
            cbCells[9] = cbCell10;
            cbCells[10] = cbCell11;
            cbCells[11] = cbCell12;
            cbCells[12] = cbCell13;
            cbCells[13] = cbCell14;
            cbCells[14] = cbCell15;
            cbCells[15] = cbCell16;

            // Each list is measured once its window handle exists, using the items it holds at
            // that moment. Items added later are not measured.
            foreach (ComboBox cb in cbCells)
            {
                cb.HandleCreated += new EventHandler(comboBox_HandleCreated);
            }

        }

        /// <summary>
        /// Widens a list's drop-down to its widest item plus 50 pixels. It never narrows it below
        /// the designer's 71. For example, a widest item of 80.4 gives 130.4, rounded to 130, which
        /// is above 71, so DropDownWidth becomes 130. An empty list gives 50, so the width stays
        /// 71.
        /// </summary>
        private void comboBox_HandleCreated(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            float maxwidth = 0;

            Graphics g = comboBox.CreateGraphics();

            foreach (Object item in comboBox.Items)
            {
                maxwidth = Math.Max(maxwidth, g.MeasureString(item.ToString(), comboBox.Font).Width);
            }
            maxwidth += 50;

            // decimal.Round with no mode rounds halves to even, so 130.5 becomes 130.
            int computedWidth = (int)decimal.Round((decimal)maxwidth, 0);
            if (computedWidth > comboBox.DropDownWidth)
            {
                comboBox.DropDownWidth = computedWidth;
            }
            // The Graphics from CreateGraphics holds a native device context, so it is released
            // here.
            g.Dispose();
        }
        #endregion

        #region events

        /// <summary>
        /// Each cell handler follows the same order: record the text at index cell number minus
        /// one, then clear duplicates. The record comes first, so srcCells holds the new value even
        /// while other cells are being reset.
        /// </summary>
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

        private void cbCell10_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[9] = cbCell10.Text;
            validateSource(cbCell10, cbCell10.Text);
        }

        private void cbCell11_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[10] = cbCell11.Text;
            validateSource(cbCell11, cbCell11.Text);
        }

        private void cbCell12_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[11] = cbCell12.Text;
            validateSource(cbCell12, cbCell12.Text);
        }

        private void cbCell13_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[12] = cbCell13.Text;
            validateSource(cbCell13, cbCell13.Text);
        }

        private void cbCell14_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[13] = cbCell14.Text;
            validateSource(cbCell14, cbCell14.Text);
        }

        private void cbCell15_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[14] = cbCell15.Text;
            validateSource(cbCell15, cbCell15.Text);
        }

        private void cbCell16_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[15] = cbCell16.Text;
            validateSource(cbCell16, cbCell16.Text);
        }

        /// <summary>
        /// Keeps each choice other than "Auto" and "Blank" in at most one cell, the one just
        /// changed. Resetting another cell's Text can change its selection and fire that cell's own
        /// handler. That handler records "Auto" in srcCells and calls back here with "Auto", which
        /// returns at once, so the nesting stops after one level.
        /// </summary>
        private void validateSource(ComboBox cb, String text)
        {
            if(!text.Equals("Auto") && !text.Equals("Blank"))
            {
                for (int i = 0; i < cbCells.Length; i++)
                {
                    // Compares control references so the cell that was just changed is never
                    // reset.
                    if (!cbCells[i].Equals(cb))
                    {
                        // Cells with no selection have a null SelectedItem and are skipped, so
                        // they are never reset.
                        if (cbCells[i].SelectedItem != null && cbCells[i].SelectedItem.ToString().Equals(text))
                        {
                            //hack to make auto the default
                            cbCells[i].Text = "Auto";
                        }
                    }
                }
            }                    
        }
        
        /// <summary>
        /// Cells are only 62 to 64 pixels wide at the designer's size, so the tooltip shows the
        /// full selected text. It is set again on each hover so that it follows the latest choice.
        /// </summary>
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

        private void cbCell10_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbCell10, cbCell10.Text);
        }

        private void cbCell11_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbCell11, cbCell11.Text);
        }

        private void cbCell12_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbCell12, cbCell12.Text);
        }

        private void cbCell13_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbCell13, cbCell13.Text);
        }

        private void cbCell14_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbCell14, cbCell14.Text);
        }

        private void cbCell15_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbCell15, cbCell15.Text);
        }

        private void cbCell16_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbCell16, cbCell16.Text);
        }
        #endregion
    }
}
