/*
 * Shows three drop-down lists in a two-column table: two side by side on the top row and one
 * spanning the bottom row. Each selection is copied into srcCells and compared with the other
 * boxes, so that a choice other than "Auto" or "Blank" can't stay chosen in two boxes at once.
 * Each box also widens its drop-down list to fit its longest item once its handle exists, and
 * shows its own text as a tooltip on hover.
 */
namespace MultiLayoutTool
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class View1and2Hor : UserControl
    {
        public string[] srcCells;

        public ComboBox[] cbCells;

        public View1and2Hor()
        {
            InitializeComponent();
            
            srcCells = new string[3];

            // Index 0 is the bottom box (cbCell3), and indexes 1 and 2 are the top boxes. This
            // matches the srcCells slots that the change handlers write.
            cbCells = new ComboBox[3];
            cbCells[0] = cbCell3;
            cbCells[1] = cbCell1;
            cbCells[2] = cbCell2;

            foreach (ComboBox cb in cbCells)
            {
                cb.HandleCreated += new EventHandler(comboBox_HandleCreated);
            }        
        }

        

        /// <summary>
        /// Measures each item with the box's font and adds 50 pixels. For example, a widest item of
        /// 120.4 becomes 170.4 and rounds to 170, which replaces the designer's 143. Only items
        /// present when the handle is created count.
        /// </summary>
        private void comboBox_HandleCreated(Object sender, EventArgs e)
        {
            // Set format for combo box drop down list width.
            ComboBox senderComboBox = (ComboBox)sender;

            float maxWidth = 0;
            // Create a Graphics object to use when determining the size of the largest item in the ComboBox.
            Graphics g = senderComboBox.CreateGraphics();

            foreach (Object obj in senderComboBox.Items)
            {
                maxWidth = Math.Max(maxWidth, g.MeasureString(obj.ToString(), senderComboBox.Font).Width);
            }
            maxWidth += 50;
            
                int dropWidth = (int)decimal.Round((decimal)maxWidth, 0);
                // The width only grows and is never shrunk below its current value.
                if (dropWidth > senderComboBox.DropDownWidth)
                {
                    // If so, then resize the drop down list to display the entire string.
                    senderComboBox.DropDownWidth = dropWidth;
                }
                g.Dispose();
            
        }

        private void cbCell1_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[1] = cbCell1.Text;

            validateSource(cbCell1,cbCell1.Text);
        }


        private void cbCell2_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[2] = cbCell2.Text;

            validateSource(cbCell2, cbCell2.Text);
        }

        private void cbCell3_SelectedIndexChanged(object sender, EventArgs e)
        {
            srcCells[0] = cbCell3.Text;

            validateSource(cbCell3, cbCell3.Text);
        }

        private void validateSource(ComboBox cb, String text)
        {
            // "Auto" and "Blank" may be chosen in several boxes. Any other text clears a matching
            // selection elsewhere by setting that box to "Auto".
            if (!text.Equals("Auto") && !text.Equals("Blank"))
            {
                for (int i=0;i<cbCells.Length;i++)
                {
                    if (cbCells[i] != cb)
                    {
                        // Boxes with nothing selected are skipped.
                        if (cbCells[i].SelectedItem != null)
                        {
                            if (cbCells[i].SelectedItem.ToString().Equals(text))
                            {
                                cbCells[i].Text = "Auto";
                            }
                        }
                    }
                }
            }
        }

        private void cbCell1_MouseHover(object sender, EventArgs e)
        {
            // The tooltip is reset on every hover so it shows the current selection.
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
