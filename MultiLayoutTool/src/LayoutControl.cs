/*
 * A user control that lets the user pick a screen layout from a toolbar of split buttons and shows
 * a matching view whose combo boxes list the available video sources plus "Auto" and "Blank".
 * After construction the caller must run InitLayoutViews, which creates the 28 view controls,
 * stacks them all in cell (0, 1) of the table panel under the toolbar, hooks VisibleChanged so a
 * shown view comes to the front, and hides them. Each button or menu handler then hides every
 * view, restores the plain toolbar images, fills the chosen view's first N combo boxes from
 * VideoSourceList, shows that view, records its name in LayoutType and swaps in the highlighted
 * image for its button. The source list, the layout name and the view fields are state shared with
 * callers through public properties and fields.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
namespace MultiLayoutTool
{
    public partial class LayoutControl : UserControl
    {
        #region Class Member Declaration

        // Store all the available VideoSources
        ArrayList videosourcelist; 

        // Store the Layout Name
        string layoutarrangement;

        // Store the control name
        string name;

        // All the possible Layout views
        public View1x1  view1x1;
        /// <summary>
        /// Each view field stays null until InitLayoutViews assigns it, so hideAll, setDefaultView
        /// and every click handler throw NullReferenceException if they run before that call.
        /// </summary>
        public View1x2  view1x2;
        public View1x2Hor view1x2Hor;
        public View1and2Hor view1and2Hor;
        public View1and2HorUp view1and2HorUp;
        public View2x2  view2x2;
        public View1and4Hor view1and4Hor;
        public View1and4HorUp view1and4HorUp;
        public View3x3 view3x3;
        public View1and8Up view1and8Up;
        public View1and8Cen view1and8Cen;
        public View1and8Low view1and8Low;
        public View4x4 view4x4;
        public View2and8 view2and8;
        public View1x2Flex  view1x2Flex;
        public View1and2HorRFlex view1and2HorRFlex;
        public View1and2HorLFlex view1and2HorLFlex;
        public View1and2HorUpRFlex view1and2HorUpRFlex;
        public View1and2HorUpLFlex view1and2HorUpLFlex;
        public View2x2UpperRFlex view2x2UpperRFlex;
        public View2x2UpperLFlex view2x2UpperLFlex;
        public View2x2DownRFlex view2x2DownRFlex;
        public View2x2DownLFlex view2x2DownLFlex;
        public View2x2RFlex view2x2RFlex;
        public View2x2LFlex view2x2LFlex;
        /// <summary>
        /// The handlers fill 6, 8 and 13 combo boxes for view1and5, view1and7 and view1and12, one
        /// more than the second number in each name, so their cbCells arrays must hold at least
        /// that many entries.
        /// </summary>
        public View1and5 view1and5;
        public View1and7 view1and7;
        public View1and12 view1and12;
        #endregion

        #region Properties

        /// <summary>
        /// The getter returns the same ArrayList object the caller assigned, and loadComboBoxItems
        /// sorts that object in place, so the caller's own list is reordered too. Null is allowed
        /// and makes loadComboBoxItems leave the combo boxes untouched.
        /// </summary>
        public ArrayList VideoSourceList
        {
            get
            {
                return videosourcelist;
            }
            set
            {
                videosourcelist = value;
            }

        }
        /// <summary>
        /// Setting this only stores the string; it does not switch the visible view. The handlers
        /// overwrite it with their own strings, which do not always match the menu text, so code
        /// comparing LayoutType must use the exact strings assigned below.
        /// </summary>
        public string LayoutType
        {
            get
            {
                return layoutarrangement;
            }
            set
            {
                layoutarrangement = value;
            }
        }
        /// <summary>
        /// Only stores and returns the string; no other member of LayoutControl reads it.
        /// </summary>
        public string LayoutControlName
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        #endregion
                      
        public LayoutControl()
        {
            // This must run first: tableLayoutPanel1, the split buttons and both image lists are
            // null until the designer code creates them, and InitLayoutViews and ResetImages use
            // them.
            InitializeComponent();
        }

        #region Class Specific

        /// <summary>
        /// Function to create and add all Different View controls to the tablelayout panel.
        /// </summary>
        public void InitLayoutViews()
        {
             //Creates the view1x1
            view1x1 = new View1x1();
            // Setting Dock to Fill below takes over from this Anchor, since WinForms treats Dock
            // and Anchor as exclusive, so the cell, not the anchor, sizes view1x1.
            view1x1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // tablelayoutpanel is used because because it resizes the controls
            // when the parent control is resized
            tableLayoutPanel1.Controls.Add(view1x1, 0, 1);
            // Docks the view to fit the tablelayoutpanel
            view1x1.Dock = DockStyle.Fill;
 
            //Creates viewx1x2
            view1x2 = new View1x2();
            view1x2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // Every view is placed in the same cell (0, 1), the 87% row under the tool strip in
            // row 0; the views overlap there and only visibility decides which one the user sees.
            tableLayoutPanel1.Controls.Add(view1x2, 0, 1);

           //Creates viewx1x2Hor
            view1x2Hor = new View1x2Hor();
            view1x2Hor.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view1x2Hor, 0, 1);
            view1x2Hor.Dock = DockStyle.Fill;

           //Creates viewx1x2Flex
            view1x2Flex = new View1x2Flex();
            view1x2Flex.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view1x2Flex, 0, 1);

            //Creates 1and2Hor
            view1and2Hor = new View1and2Hor();
            view1and2Hor.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view1and2Hor, 0, 1);
            view1and2Hor.Dock = DockStyle.Fill;

            //Creates 1and2HorUp
            view1and2HorUp = new View1and2HorUp();
            view1and2HorUp.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view1and2HorUp, 0, 1);
            view1and2HorUp.Dock = DockStyle.Fill;

          //Creates 1and2HorRFlex
            view1and2HorRFlex = new View1and2HorRFlex();
            view1and2HorRFlex.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view1and2HorRFlex, 0, 1);
            view1and2HorRFlex.Dock = DockStyle.Fill;

         //Creates 1and2HorLFlex
            view1and2HorLFlex = new View1and2HorLFlex();
            view1and2HorLFlex.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view1and2HorLFlex, 0, 1);
            view1and2HorLFlex.Dock = DockStyle.Fill;

            //Creates view1and2HorUpRFlex
            view1and2HorUpRFlex = new View1and2HorUpRFlex();
            view1and2HorUpRFlex.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view1and2HorUpRFlex, 0, 1);
            view1and2HorUpRFlex.Dock = DockStyle.Fill;

          //Creates view1and2HorUpLFlex
            view1and2HorUpLFlex = new View1and2HorUpLFlex();
            view1and2HorUpLFlex.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view1and2HorUpLFlex, 0, 1);
            view1and2HorUpLFlex.Dock = DockStyle.Fill;

          //Creates view2x2UpperRFlex
            view2x2UpperRFlex = new View2x2UpperRFlex();
            view2x2UpperRFlex.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view2x2UpperRFlex, 0, 1);
            view2x2UpperRFlex.Dock = DockStyle.Fill;

         //Creates view2x2UpperLFlex
            view2x2UpperLFlex = new View2x2UpperLFlex();
            view2x2UpperLFlex.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view2x2UpperLFlex, 0, 1);
            view2x2UpperLFlex.Dock = DockStyle.Fill;

           //Creates view2x2DownRFlex
            view2x2DownRFlex = new View2x2DownRFlex();
            view2x2DownRFlex.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view2x2DownRFlex, 0, 1);
            view2x2DownRFlex.Dock = DockStyle.Fill;

         //Creates view2x2DownLFlex
            view2x2DownLFlex = new View2x2DownLFlex();
            view2x2DownLFlex.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view2x2DownLFlex, 0, 1);
            view2x2DownLFlex.Dock = DockStyle.Fill;

           //Creates view2x2RFlex
            view2x2RFlex = new View2x2RFlex();
            view2x2RFlex.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view2x2RFlex, 0, 1);
            view2x2RFlex.Dock = DockStyle.Fill;

         //Creates view2x2LFlex
            view2x2LFlex = new View2x2LFlex();
            view2x2LFlex.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view2x2LFlex, 0, 1);
            view2x2LFlex.Dock = DockStyle.Fill;

            //Creates view2x2
            view2x2 = new View2x2();
            view2x2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view2x2, 0, 1);
            view2x2.Dock = DockStyle.Fill;

            //Creates view1and4Hor
            view1and4Hor = new View1and4Hor();
            view1and4Hor.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view1and4Hor, 0, 1);
            view1and4Hor.Dock = DockStyle.Fill;

            //Creates view1and4HorUp
            view1and4HorUp = new View1and4HorUp();
            view1and4HorUp.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view1and4HorUp, 0, 1);
            view1and4HorUp.Dock = DockStyle.Fill;

            //Creates view1and5
            view1and5 = new View1and5();
            view1and5.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view1and5, 0, 1);
            view1and5.Dock = DockStyle.Fill;

           //Creates view1and7
           view1and7 = new View1and7();
           view1and7.Anchor = AnchorStyles.Left | AnchorStyles.Right;
           tableLayoutPanel1.Controls.Add(view1and7, 0, 1);
           view1and7.Dock = DockStyle.Fill;

            //Creates view3x3
            view3x3 = new View3x3();
            view3x3.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view3x3, 0, 1);
            view3x3.Dock = DockStyle.Fill;

            //Creates view1and8Low
            view1and8Low = new View1and8Low();
            view1and8Low.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view1and8Low, 0, 1);
            view1and8Low.Dock = DockStyle.Fill;

            //Creates view1and8Cen
            view1and8Cen = new View1and8Cen();
            view1and8Cen.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view1and8Cen, 0, 1);
            view1and8Cen.Dock = DockStyle.Fill;

            //Creates view1and8Up
            view1and8Up = new View1and8Up();
            view1and8Up.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view1and8Up, 0, 1);
            view1and8Up.Dock = DockStyle.Fill;

            //Creates view4x4
            view4x4 = new View4x4();
            view4x4.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view4x4, 0, 1);
            view4x4.Dock = DockStyle.Fill;

            //Creates view2and8
            view2and8 = new View2and8();
            view2and8.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view2and8, 0, 1);
            view2and8.Dock = DockStyle.Fill;

			//Creates view1and12
            view1and12 = new View1and12();
            view1and12.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.Controls.Add(view1and12, 0, 1);
            view1and12.Dock = DockStyle.Fill;
            
            // Mono's TableLayoutPanel gives hidden controls a cell as well, so the views that share
            // cell (0, 1) would spill into new rows and squeeze the tool strip: the view being
            // shown is moved first, which gives it that cell.
            foreach (Control view in tableLayoutPanel1.Controls)
            {
                // The loop also visits toolStrip1, which sits in cell (0, 0) of the same panel, so
                // it receives the handler as well. Each call of InitLayoutViews adds 28 new views
                // without removing earlier ones and attaches the handler again to every control
                // already in the panel.
                view.VisibleChanged += new EventHandler(view_VisibleChanged);
            }

            //Hides all the views initially
            hideAll();
        }

        /// <summary>
        /// Reacts only to a control becoming visible; hiding one does nothing. Because every
        /// handler calls Show after hideAll, the view that was just shown is the one moved forward
        /// in the panel's collection.
        /// </summary>
        private void view_VisibleChanged(object sender, EventArgs e)
        {
            // The cast holds because the handler is attached only to members of
            // tableLayoutPanel1.Controls, all of which are controls.
            if (((Control)sender).Visible)
            {
                ((Control)sender).BringToFront();
            }
        }
        #endregion
        /// <summary>
        /// Function to hide all the layout views.
        /// </summary>
        public void hideAll()
        {
            // Hides the 28 views one by one; views that were visible raise VisibleChanged, which
            // view_VisibleChanged ignores for hiding. The toolbar and button images are left
            // alone, which is why handlers call ResetImages separately.
            view1x1.Hide();
            view1x2.Hide();
            view1x2Hor.Hide();
            view1and2Hor.Hide();
            view1and2HorUp.Hide();
            view2x2.Hide();
            view1and4Hor.Hide();
            view1and4HorUp.Hide();
            view3x3.Hide();
            view1and8Low.Hide();
            view1and8Cen.Hide();
            view1and8Up.Hide();
            view4x4.Hide();
            view2and8.Hide();
            view1x2Flex.Hide();
            view1and2HorRFlex.Hide();
            view1and2HorLFlex.Hide();
            view1and2HorUpRFlex.Hide();
            view1and2HorUpLFlex.Hide();
            view2x2UpperRFlex.Hide();
            view2x2UpperLFlex.Hide();
            view2x2DownRFlex.Hide();
            view2x2DownLFlex.Hide();
            view2x2RFlex.Hide();
            view2x2LFlex.Hide();
            view1and5.Hide();
            view1and7.Hide();
            // A new view must be hidden here as well as created in InitLayoutViews, or it would
            // stay on screen underneath whichever layout is picked next.
            view1and12.Hide();
        }

        /// <summary>
        /// Function to reset the Layout button Images to the original form.
        /// </summary>
        private void ResetImages()
        {
            // Index i of imageList1 holds the plain image for the i-th toolbar button, and the
            // same index in imageList2 holds its "sel_" highlighted version. Handlers call this
            // before highlighting one button so only the chosen group stays marked; picking 3x3,
            // for example, resets all seven and then sets tsSplitButton9Cell to
            // imageList2.Images[5].
            tsSplitButton1Cell.Image = imageList1.Images[0];
            tsSplitButton2Cell.Image = imageList1.Images[1];
            tsSplitButton3Cell.Image = imageList1.Images[2];
            tsSplitButton4Cell.Image = imageList1.Images[3];
            tsSplitButton5Cell.Image = imageList1.Images[4];
            tsSplitButton9Cell.Image = imageList1.Images[5];
            tsSplitButton10Cell.Image = imageList1.Images[6];
        }

        /// <summary>
        /// Clicking the main part of a split button runs the same steps as the first item in its
        /// drop-down menu; for this button that is view1x1 with one combo box filled.
        /// </summary>
        private void tsSplitButton1Cell_ButtonClick(object sender, EventArgs e)
        {
            // The order matters: hideAll first so only one view stays visible, ResetImages before
            // the highlight so the previous group's image is cleared, and the combo boxes are
            // filled before Show so the view appears with its items.
            hideAll();
            ResetImages();
            loadComboBoxItems(view1x1.cbCells, 1);
            view1x1.Show();
            layoutarrangement = "1x1";
            tsSplitButton1Cell.Image = imageList2.Images[0];
        }

        private void tsSplitButton2Cell_ButtonClick(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view1x2.cbCells, 2);
            view1x2.Show();
            layoutarrangement = "1x2";
            tsSplitButton2Cell.Image = imageList2.Images[1];
        }

        private void tsSplitButton3Cell_ButtonClick(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view1and2Hor.cbCells, 3);
            view1and2Hor.Show();
            layoutarrangement = "1and2Hor";
            tsSplitButton3Cell.Image = imageList2.Images[2];
        }

        private void tsSplitButton4Cell_ButtonClick(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view2x2.cbCells, 4);
            view2x2.Show();
            layoutarrangement = "2x2";
            tsSplitButton4Cell.Image = imageList2.Images[3];
        }

        private void tsSplitButton5Cell_ButtonClick(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            // The "5+" button defaults to 1and4Hor with five combo boxes; 1and5 and 1and7 in its
            // menu fill 6 and 8 instead.
            loadComboBoxItems(view1and4Hor.cbCells, 5);
            view1and4Hor.Show();
            layoutarrangement = "1and4Hor";
            tsSplitButton5Cell.Image = imageList2.Images[4];
        }

        private void tsSplitButton9Cell_ButtonClick(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view3x3.cbCells, 9);
            view3x3.Show();
            layoutarrangement = "3x3";
            tsSplitButton9Cell.Image = imageList2.Images[5];
        }

        private void tsSplitButton10Cell_ButtonClick(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            // The "10+" button defaults to the 10-cell 2and8 layout; 4x4 and 1and12 are reached
            // only through its drop-down menu.
            loadComboBoxItems(view2and8.cbCells, 10);
            view2and8.Show();
            layoutarrangement = "2and8";
            tsSplitButton10Cell.Image = imageList2.Images[6];
        }

        /// <summary>
        /// Same steps as tsSplitButton1Cell_ButtonClick, so a change to one of the two should be
        /// made to the other too.
        /// </summary>
        private void tsMenu1x1_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view1x1.cbCells, 1);
            view1x1.Show();
            layoutarrangement = "1x1";
            tsSplitButton1Cell.Image = imageList2.Images[0];
        }

        private void tsMenu1x2_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view1x2.cbCells, 2);
            view1x2.Show();
            layoutarrangement = "1x2";
            tsSplitButton2Cell.Image = imageList2.Images[1];
        }

        private void tsMenu1x2Hor_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            // Every layout in the 2-cell group fills two combo boxes and reuses button 2's
            // highlight at imageList2 index 1; they differ only in the view shown and the
            // LayoutType string.
            loadComboBoxItems(view1x2Hor.cbCells, 2);
            view1x2Hor.Show();
            layoutarrangement = "1x2Hor";
            tsSplitButton2Cell.Image = imageList2.Images[1];
        }

        private void tsMenu1x2Flex_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view1x2Flex.cbCells, 2);
            view1x2Flex.Show();
            layoutarrangement = "1x2Flex";
            tsSplitButton2Cell.Image = imageList2.Images[1];
        }

        private void tsMenu1and2_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view1and2Hor.cbCells, 3);
            view1and2Hor.Show();
            layoutarrangement = "1and2Hor";
            tsSplitButton3Cell.Image = imageList2.Images[2];
        }

        private void tsMenu1and2Up_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            // All six 3-cell variants fill three combo boxes and highlight button 3 with
            // imageList2 index 2.
            loadComboBoxItems(view1and2HorUp.cbCells, 3);
            view1and2HorUp.Show();
            // Stores "1and2HorUpper", the menu text, rather than a string built from the field
            // name view1and2HorUp.
            layoutarrangement = "1and2HorUpper";
            tsSplitButton3Cell.Image = imageList2.Images[2];
        }

        private void tsMenu1and2HorRFlex_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view1and2HorRFlex.cbCells, 3);
            view1and2HorRFlex.Show();
            layoutarrangement = "1and2HorRFlex";
            tsSplitButton3Cell.Image = imageList2.Images[2];
        }

        private void tsMenu1and2HorLFlex_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view1and2HorLFlex.cbCells, 3);
            view1and2HorLFlex.Show();
            layoutarrangement = "1and2HorLFlex";
            tsSplitButton3Cell.Image = imageList2.Images[2];
        }

        private void tsMenu1and2HorUpperLFlex_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view1and2HorUpLFlex.cbCells, 3);
            view1and2HorUpLFlex.Show();
            layoutarrangement = "1and2HorUpperLFlex";
            tsSplitButton3Cell.Image = imageList2.Images[2];
        }

        private void tsMenu1and2HorUpperRFlex_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view1and2HorUpRFlex.cbCells, 3);
            view1and2HorUpRFlex.Show();
            layoutarrangement = "1and2HorUpperRFlex";
            tsSplitButton3Cell.Image = imageList2.Images[2];
        }
             
        private void tsMenu2x2_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view2x2.cbCells, 4);
            view2x2.Show();
            layoutarrangement = "2x2";
            tsSplitButton4Cell.Image = imageList2.Images[3];
        }

        private void tsMenu1and4hor_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view1and4Hor.cbCells, 5);
            view1and4Hor.Show();
            layoutarrangement = "1and4Hor";
            tsSplitButton5Cell.Image = imageList2.Images[4];
        }

        private void tsMenu1and4HorUp_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view1and4HorUp.cbCells, 5);
            view1and4HorUp.Show();
            layoutarrangement = "1and4HorUpper";
            tsSplitButton5Cell.Image = imageList2.Images[4];
        }

        private void tsMenu1and5_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            // Passes 6, so view1and5.cbCells must have at least six entries or loadComboBoxItems
            // throws IndexOutOfRangeException.
            loadComboBoxItems(view1and5.cbCells, 6);
            view1and5.Show();
            layoutarrangement = "1and5";
            tsSplitButton5Cell.Image = imageList2.Images[4];
        }

         private void tsMenu1and7_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            // Passes 8 for the 1and7 layout, filling boxes 0 to 7; it still highlights the "5+"
            // button at imageList2 index 4.
            loadComboBoxItems(view1and7.cbCells, 8);
            view1and7.Show();
            layoutarrangement = "1and7";
            tsSplitButton5Cell.Image = imageList2.Images[4];
        }

        private void tsMenu3x3_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view3x3.cbCells, 9);
            view3x3.Show();
            layoutarrangement = "3x3";
            tsSplitButton9Cell.Image = imageList2.Images[5];
        }

        private void tsMenu1and8Center_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            // All four 9-cell layouts fill nine combo boxes and reuse imageList2 index 5 on the
            // "9" button.
            loadComboBoxItems(view1and8Cen.cbCells, 9);
            view1and8Cen.Show();
            // Stores "1and8Central", not the "1and8Center" shown on the menu item, so code that
            // compares LayoutType must use this spelling.
            layoutarrangement = "1and8Central";
            tsSplitButton9Cell.Image = imageList2.Images[5];
        }

        private void tsMenu1and8Up_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view1and8Up.cbCells, 9);
            view1and8Up.Show();
            layoutarrangement = "1and8Upper";
            tsSplitButton9Cell.Image = imageList2.Images[5];
        }

        private void tsMenu1and8Lower_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view1and8Low.cbCells, 9);
            view1and8Low.Show();
            layoutarrangement = "1and8Lower";
            tsSplitButton9Cell.Image = imageList2.Images[5];
        }

        private void tsMenu2and8_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view2and8.cbCells, 10);
            view2and8.Show();
            layoutarrangement = "2and8";
            tsSplitButton10Cell.Image = imageList2.Images[6];
        }

        private void tsMenu4x4_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            // 4x4 fills 16 combo boxes yet highlights the "10+" button with imageList2 index 6,
            // because its menu item sits in that button's drop-down.
            loadComboBoxItems(view4x4.cbCells, 16);
            view4x4.Show();
            layoutarrangement = "4x4";
            tsSplitButton10Cell.Image = imageList2.Images[6];
        }

        private void tsMenu1and12_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            // 1and12 fills 13 combo boxes, also under the "10+" button's highlight.
            loadComboBoxItems(view1and12.cbCells, 13);
            view1and12.Show();
            layoutarrangement = "1and12";
            tsSplitButton10Cell.Image = imageList2.Images[6];
        }

        private void tsMenu2x2UpperRFlex_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            // Each 2x2 flex variant fills four combo boxes and highlights button 4 with imageList2
            // index 3, the same as tsMenu2x2_Click.
            loadComboBoxItems(view2x2UpperRFlex.cbCells, 4);
            view2x2UpperRFlex.Show();
            layoutarrangement = "2x2UpperRFlex";
            tsSplitButton4Cell.Image = imageList2.Images[3];
        }

        private void tsMenu2x2UpperLFlex_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view2x2UpperLFlex.cbCells, 4);
            view2x2UpperLFlex.Show();
            layoutarrangement = "2x2UpperLFlex";
            tsSplitButton4Cell.Image = imageList2.Images[3];
        }

        private void tsMenu2x2RFlex_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view2x2RFlex.cbCells, 4);
            view2x2RFlex.Show();
            layoutarrangement = "2x2RFlex";
            tsSplitButton4Cell.Image = imageList2.Images[3];
        }

        private void tsMenu2x2LFlex_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view2x2LFlex.cbCells, 4);
            view2x2LFlex.Show();
            layoutarrangement = "2x2LFlex";
            tsSplitButton4Cell.Image = imageList2.Images[3];
        }

        private void tsMenu2x2DownLFlex_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view2x2DownLFlex.cbCells, 4);
            view2x2DownLFlex.Show();
            layoutarrangement = "2x2DownLFlex";
            tsSplitButton4Cell.Image = imageList2.Images[3];
        }

        private void tsMenu2x2DownRFlex_Click(object sender, EventArgs e)
        {
            hideAll();
            ResetImages();
            loadComboBoxItems(view2x2DownRFlex.cbCells, 4);
            view2x2DownRFlex.Show();
            layoutarrangement = "2x2DownRFlex";
            tsSplitButton4Cell.Image = imageList2.Images[3];
        }

        /// <summary>
        /// Shows view1x1 without calling hideAll or ResetImages and without changing any toolbar
        /// image, so any view already visible stays visible; it fits the state right after
        /// InitLayoutViews, when every view is hidden.
        /// </summary>
        public void setDefaultView()
        {
            loadComboBoxItems(view1x1.cbCells, 1);
            view1x1.Show();
            layoutarrangement = "1x1";
        }

        /// <summary>
        /// Function to load the items to the combo boxes in the views.
        /// </summary>
        /// <param name="cbcells">Indcates which views (e.g. view1x2, view2x2, view1x1) combo boxes to fill in .</param>
        /// <param name="NumberOfCell">Indicates how many cells are in that view, it is the number of items that the combo box should have.</param>
        public void loadComboBoxItems( ComboBox[]  cbcells , int NumberOfCell)
        {
          // With a null list the method returns without touching the combo boxes, so they keep
          // whatever items they held before. Otherwise Sort reorders the shared list in place with
          // the default comparer, which every later reader of VideoSourceList also sees.
          if (videosourcelist != null)
          {
            // Sorts the list  
              videosourcelist.Sort();
              // Loads all the cells, so that the user cane assign each cell with a videosource or Blank or else AUTO allocation.
              for (int a = 0; a < NumberOfCell; a++)
              {
                  // Clearing first means showing the same layout again does not duplicate entries.
                  // NumberOfCell must not exceed cbcells.Length or cbcells[a] throws
                  // IndexOutOfRangeException; zero fills nothing, and boxes past NumberOfCell keep
                  // their old items.
                  cbcells[a].Items.Clear();
                  // The foreach casts each element to string, so a non-string entry throws
                  // InvalidCastException; duplicate names in the list are added as duplicates.
                  foreach (string source in videosourcelist)
                  {
                      cbcells[a].Items.Add(source);
                  }
                  // The two fixed entries are inserted after the sources so they land at indexes 0
                  // and 1 ahead of the sorted names. Example: sources {"Cam2", "Cam1"} sort to
                  // {"Cam1", "Cam2"}, and the box ends up Auto, Blank, Cam1, Cam2.
                  cbcells[a].Items.Insert(0, "Auto");
                  cbcells[a].Items.Insert(1, "Blank");

              }
          }
        }
    }
}
