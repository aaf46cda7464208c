/*
 * A 2x2 grid of drop-down lists, one per cell, each choosing a source for that cell. Each
 * selection's text is stored in srcCells at the cell's index, and choosing a source already
 * selected in another cell sets that other cell's Text to "Auto". Each drop-down widens to fit its
 * longest item once its handle is created, and hovering shows the full selected text as a tooltip.
 */
using System.Windows.Forms;

namespace MultiLayoutTool
{
    public partial class View2x2 : UserControl
    {
        /// <summary>
        /// Index order matches cbCells: 0 top-left, 1 top-right, 2 bottom-left, 3 bottom-right. An
        /// entry stays null until that cell's selection first changes.
        /// </summary>
        public string[] srcCells = new string[4];
        public ComboBox[] cbCells = new ComboBox[4];

        public View2x2()
        {
            InitializeComponent();
            // Filled only after InitializeComponent, since the combo box fields are null before it
            // runs.
            cbCells[0] = cbCell1;
            cbCells[1] = cbCell2;
            cbCells[2] = cbCell3;
            cbCells[3] = cbCell4;

            foreach (ComboBox box in cbCells)
            {
                box.HandleCreated += new System.EventHandler(this.comboBox_HandleCreated);
            }
        }

        /// <summary>
        /// Only items present when the handle is created are measured. For example, a longest item
        /// of 180.4 plus 50 gives 230.4, which rounds to 230; that is above the designer's 143, so
        /// the width becomes 230. The width is never reduced.
        /// </summary>
        private void comboBox_HandleCreated(object sender, System.EventArgs e)
        {
            ComboBox box = (ComboBox)sender;
            float longest = 0;
            System.Drawing.Graphics graphics = box.CreateGraphics();
            foreach (var item in box.Items)
            {
                longest = System.Math.Max(longest, graphics.MeasureString(item.ToString(), box.Font).Width);
            }
            longest += 50;
            int newWidth = (int)decimal.Round((decimal)longest, 0);
            if (newWidth > box.DropDownWidth)
                box.DropDownWidth = newWidth;
            graphics.Dispose();
        }

        private void cbCell1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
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

        private void validateSource(ComboBox cb, string text)
        {
            // "Auto" and "Blank" may repeat across cells; every other source is kept to one cell.
            if (!text.Equals("Auto") && !text.Equals("Blank"))
            {
                for (int i = 0; i < cbCells.Length; i++)
                {
                    if (cbCells[i] != cb)
                    {
                        if (cbCells[i].SelectedItem != null && cbCells[i].SelectedItem.ToString().Equals(text))
                        {
                            cbCells[i].Text = "Auto";
                        }
                    }
                }
            }
        }

        // These functions are nessecary as the text within each comboboxe is cut off if too long.
        // This way it gives users a hint as to which source they have selected. 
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

        private void cbCell4_MouseHover(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(cbCell4, cbCell4.Text);
        }
    }
}
