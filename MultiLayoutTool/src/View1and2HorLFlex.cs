/*
 * A three-cell variant: two cells side by side on the upper row and one wide cell spanning the
 * bottom row. Per-cell source choice, duplicate clearing and drop-down widening work the same as
 * in the thirteen-cell view. The index order puts the wide bottom box first, ahead of the two
 * upper ones, so box numbers and array indices differ.
 */
using System.Windows.Forms;

namespace MultiLayoutTool
{
    public partial class View1and2HorLFlex : UserControl
    {
        /// <summary>
        /// Index 0 is the wide bottom cell (cbCell3); 1 and 2 are the upper cells left of the blank 2/8 strip.
        /// </summary>
        public string[] srcCells = new string[3];
        public ComboBox[] cbCells = new ComboBox[3];

        public View1and2HorLFlex()
        {
            InitializeComponent();
            // cbCell3 goes first to match srcCells index 0; the handlers below use the same
            // mapping, cbCell1 to 1 and cbCell2 to 2.
            cbCells[0] = cbCell3;
            cbCells[1] = cbCell1;
            cbCells[2] = cbCell2;

            foreach (ComboBox box in cbCells)
            {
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
            // With the designer's 143 default, a list whose longest item measures at most 93 px
            // leaves the width unchanged.
            longest += 50;
            int newWidth = (int)decimal.Round((decimal)longest, 0);
            if (newWidth > box.DropDownWidth)
                box.DropDownWidth = newWidth;
            graphics.Dispose();
        }

        private void cbCell1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            srcCells[1] = cbCell1.Text;
            validateSource(cbCell1, cbCell1.Text);
        }

        private void cbCell2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            srcCells[2] = cbCell2.Text;
            validateSource(cbCell2, cbCell2.Text);
        }

        private void cbCell3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The bottom box writes slot 0, not slot 2.
            srcCells[0] = cbCell3.Text;
            validateSource(cbCell3, cbCell3.Text);
        }

        private void validateSource(ComboBox cb, string text)
        {
            // Auto and Blank may sit in several cells, and a box reset to "Auto" ends the chain
            // here.
            if (!text.Equals("Auto") && !text.Equals("Blank"))
            {
                for (int i = 0; i < cbCells.Length; i++)
                {
                    if (cbCells[i] != cb)
                    {
                        if (cbCells[i].SelectedItem != null && cbCells[i].SelectedItem.ToString().Equals(text))
                        {
                            // Its handler then stores "Auto" in that box's slot, so srcCells stays
                            // in step.
                            cbCells[i].Text = "Auto";
                        }
                    }
                }
            }
        }

        // The tooltip shows the whole source name, which a narrow cell cuts off.
        private void cbCell1_MouseHover(object sender, System.EventArgs e)
        {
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
    }
}
