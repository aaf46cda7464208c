namespace MultiLayoutTool
{
    partial class LayoutControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayoutControl));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsSplitButton1Cell = new System.Windows.Forms.ToolStripSplitButton();
            this.tsMenu1x1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSplitButton2Cell = new System.Windows.Forms.ToolStripSplitButton();
            this.tsMenu1x2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu1x2Hor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu1x2Flex = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSplitButton3Cell = new System.Windows.Forms.ToolStripSplitButton();
            this.tsMenu1and2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu1and2Up = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu1and2HorRFlex = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu1and2HorLFlex = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu1and2HorUpperRFlex = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu1and2HorUpperLFlex = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSplitButton4Cell = new System.Windows.Forms.ToolStripSplitButton();
            this.tsMenu2x2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu2x2UpperRFlex = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu2x2UpperLFlex = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu2x2DownRFlex = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu2x2DownLFlex = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu2x2RFlex = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu2x2LFlex = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSplitButton5Cell = new System.Windows.Forms.ToolStripSplitButton();
            this.tsMenu1and4hor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu1and4HorUp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu1and5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu1and7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSplitButton9Cell = new System.Windows.Forms.ToolStripSplitButton();
            this.tsMenu3x3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu1and8Up = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu1and8Center = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu1and8Lower = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSplitButton10Cell = new System.Windows.Forms.ToolStripSplitButton();
            this.tsMenu2and8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu4x4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu1and12 = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsSplitButton1Cell,
            this.tsSplitButton2Cell,
            this.tsSplitButton3Cell,
            this.tsSplitButton4Cell,
            this.tsSplitButton5Cell,
            this.tsSplitButton9Cell,
            this.tsSplitButton10Cell});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(249, 36);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.TabStop = true;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsSplitButton1Cell
            // 
            this.tsSplitButton1Cell.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenu1x1});
            this.tsSplitButton1Cell.Image = ((System.Drawing.Image)(resources.GetObject("tsSplitButton1Cell.Image")));
            this.tsSplitButton1Cell.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplitButton1Cell.Name = "tsSplitButton1Cell";
            this.tsSplitButton1Cell.Size = new System.Drawing.Size(32, 33);
            this.tsSplitButton1Cell.Text = "1";
            this.tsSplitButton1Cell.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsSplitButton1Cell.ToolTipText = "Layout Menu";
            this.tsSplitButton1Cell.ButtonClick += new System.EventHandler(this.tsSplitButton1Cell_ButtonClick);
            // 
            // tsMenu1x1
            // 
            this.tsMenu1x1.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1x1.Image")));
            this.tsMenu1x1.Name = "tsMenu1x1";
            this.tsMenu1x1.Size = new System.Drawing.Size(91, 22);
            this.tsMenu1x1.Text = "1x1";
            this.tsMenu1x1.Click += new System.EventHandler(this.tsMenu1x1_Click);
            // 
            // tsSplitButton2Cell
            // 
            this.tsSplitButton2Cell.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenu1x2,
            this.tsMenu1x2Hor,
            this.tsMenu1x2Flex});
            this.tsSplitButton2Cell.Image = ((System.Drawing.Image)(resources.GetObject("tsSplitButton2Cell.Image")));
            this.tsSplitButton2Cell.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplitButton2Cell.Name = "tsSplitButton2Cell";
            this.tsSplitButton2Cell.Size = new System.Drawing.Size(32, 33);
            this.tsSplitButton2Cell.Text = "2";
            this.tsSplitButton2Cell.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsSplitButton2Cell.ToolTipText = "Layout Menu";
            this.tsSplitButton2Cell.ButtonClick += new System.EventHandler(this.tsSplitButton2Cell_ButtonClick);
            // 
            // tsMenu1x2
            // 
            this.tsMenu1x2.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1x2.Image")));
            this.tsMenu1x2.Name = "tsMenu1x2";
            this.tsMenu1x2.Size = new System.Drawing.Size(111, 22);
            this.tsMenu1x2.Text = "1x2";
            this.tsMenu1x2.Click += new System.EventHandler(this.tsMenu1x2_Click);
            // 
            // tsMenu1x2Hor
            // 
            this.tsMenu1x2Hor.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1x2Hor.Image")));
            this.tsMenu1x2Hor.Name = "tsMenu1x2Hor";
            this.tsMenu1x2Hor.Size = new System.Drawing.Size(111, 22);
            this.tsMenu1x2Hor.Text = "1x2Hor";
            this.tsMenu1x2Hor.Click += new System.EventHandler(this.tsMenu1x2Hor_Click);
            // 
            // tsMenu1x2Flex
            // 
            this.tsMenu1x2Flex.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1x2Flex.Image")));
            this.tsMenu1x2Flex.Name = "tsMenu1x2Flex";
            this.tsMenu1x2Flex.Size = new System.Drawing.Size(111, 22);
            this.tsMenu1x2Flex.Text = "1x2Flex";
            this.tsMenu1x2Flex.Click += new System.EventHandler(this.tsMenu1x2Flex_Click);
            // 
            // tsSplitButton3Cell
            // 
            this.tsSplitButton3Cell.BackColor = System.Drawing.Color.Silver;
            this.tsSplitButton3Cell.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenu1and2,
            this.tsMenu1and2Up,
            this.tsMenu1and2HorRFlex,
            this.tsMenu1and2HorLFlex,
            this.tsMenu1and2HorUpperRFlex,
            this.tsMenu1and2HorUpperLFlex});
            this.tsSplitButton3Cell.Image = ((System.Drawing.Image)(resources.GetObject("tsSplitButton3Cell.Image")));
            this.tsSplitButton3Cell.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsSplitButton3Cell.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplitButton3Cell.Name = "tsSplitButton3Cell";
            this.tsSplitButton3Cell.Size = new System.Drawing.Size(32, 33);
            this.tsSplitButton3Cell.Text = "3";
            this.tsSplitButton3Cell.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsSplitButton3Cell.ToolTipText = "Layout Menu";
            this.tsSplitButton3Cell.ButtonClick += new System.EventHandler(this.tsSplitButton3Cell_ButtonClick);
            // 
            // tsMenu1and2
            // 
            this.tsMenu1and2.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1and2.Image")));
            this.tsMenu1and2.Name = "tsMenu1and2";
            this.tsMenu1and2.Size = new System.Drawing.Size(185, 22);
            this.tsMenu1and2.Text = "1and2Hor";
            this.tsMenu1and2.Click += new System.EventHandler(this.tsMenu1and2_Click);
            // 
            // tsMenu1and2Up
            // 
            this.tsMenu1and2Up.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1and2Up.Image")));
            this.tsMenu1and2Up.Name = "tsMenu1and2Up";
            this.tsMenu1and2Up.Size = new System.Drawing.Size(185, 22);
            this.tsMenu1and2Up.Text = "1and2HorUpper";
            this.tsMenu1and2Up.Click += new System.EventHandler(this.tsMenu1and2Up_Click);
            // 
            // tsMenu1and2HorRFlex
            // 
            this.tsMenu1and2HorRFlex.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1and2HorRFlex.Image")));
            this.tsMenu1and2HorRFlex.Name = "tsMenu1and2HorRFlex";
            this.tsMenu1and2HorRFlex.Size = new System.Drawing.Size(185, 22);
            this.tsMenu1and2HorRFlex.Text = "1and2HorRFlex";
            this.tsMenu1and2HorRFlex.Click += new System.EventHandler(this.tsMenu1and2HorRFlex_Click);
            // 
            // tsMenu1and2HorLFlex
            // 
            this.tsMenu1and2HorLFlex.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1and2HorLFlex.Image")));
            this.tsMenu1and2HorLFlex.Name = "tsMenu1and2HorLFlex";
            this.tsMenu1and2HorLFlex.Size = new System.Drawing.Size(185, 22);
            this.tsMenu1and2HorLFlex.Text = "1and2HorLFlex";
            this.tsMenu1and2HorLFlex.Click += new System.EventHandler(this.tsMenu1and2HorLFlex_Click);
            // 
            // tsMenu1and2HorUpperRFlex
            // 
            this.tsMenu1and2HorUpperRFlex.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1and2HorUpperRFlex.Image")));
            this.tsMenu1and2HorUpperRFlex.Name = "tsMenu1and2HorUpperRFlex";
            this.tsMenu1and2HorUpperRFlex.Size = new System.Drawing.Size(185, 22);
            this.tsMenu1and2HorUpperRFlex.Text = "1and2HorUpperRFlex";
            this.tsMenu1and2HorUpperRFlex.Click += new System.EventHandler(this.tsMenu1and2HorUpperRFlex_Click);
            // 
            // tsMenu1and2HorUpperLFlex
            // 
            this.tsMenu1and2HorUpperLFlex.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1and2HorUpperLFlex.Image")));
            this.tsMenu1and2HorUpperLFlex.Name = "tsMenu1and2HorUpperLFlex";
            this.tsMenu1and2HorUpperLFlex.Size = new System.Drawing.Size(185, 22);
            this.tsMenu1and2HorUpperLFlex.Text = "1and2HorUpperLFlex";
            this.tsMenu1and2HorUpperLFlex.Click += new System.EventHandler(this.tsMenu1and2HorUpperLFlex_Click);
            // 
            // tsSplitButton4Cell
            // 
            this.tsSplitButton4Cell.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenu2x2,
            this.tsMenu2x2UpperRFlex,
            this.tsMenu2x2UpperLFlex,
            this.tsMenu2x2DownRFlex,
            this.tsMenu2x2DownLFlex,
            this.tsMenu2x2RFlex,
            this.tsMenu2x2LFlex});
            this.tsSplitButton4Cell.Image = ((System.Drawing.Image)(resources.GetObject("tsSplitButton4Cell.Image")));
            this.tsSplitButton4Cell.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplitButton4Cell.Name = "tsSplitButton4Cell";
            this.tsSplitButton4Cell.Size = new System.Drawing.Size(32, 33);
            this.tsSplitButton4Cell.Text = "4";
            this.tsSplitButton4Cell.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsSplitButton4Cell.ToolTipText = "Layout Menu";
            this.tsSplitButton4Cell.ButtonClick += new System.EventHandler(this.tsSplitButton4Cell_ButtonClick);
            // 
            // tsMenu2x2
            // 
            this.tsMenu2x2.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu2x2.Image")));
            this.tsMenu2x2.Name = "tsMenu2x2";
            this.tsMenu2x2.Size = new System.Drawing.Size(150, 22);
            this.tsMenu2x2.Text = "2x2";
            this.tsMenu2x2.Click += new System.EventHandler(this.tsMenu2x2_Click);
            // 
            // tsMenu2x2UpperRFlex
            // 
            this.tsMenu2x2UpperRFlex.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu2x2UpperRFlex.Image")));
            this.tsMenu2x2UpperRFlex.Name = "tsMenu2x2UpperRFlex";
            this.tsMenu2x2UpperRFlex.Size = new System.Drawing.Size(150, 22);
            this.tsMenu2x2UpperRFlex.Text = "2x2UpperRFlex";
            this.tsMenu2x2UpperRFlex.Click += new System.EventHandler(this.tsMenu2x2UpperRFlex_Click);
            // 
            // tsMenu2x2UpperLFlex
            // 
            this.tsMenu2x2UpperLFlex.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu2x2UpperLFlex.Image")));
            this.tsMenu2x2UpperLFlex.Name = "tsMenu2x2UpperLFlex";
            this.tsMenu2x2UpperLFlex.Size = new System.Drawing.Size(150, 22);
            this.tsMenu2x2UpperLFlex.Text = "2x2UpperLFlex";
            this.tsMenu2x2UpperLFlex.Click += new System.EventHandler(this.tsMenu2x2UpperLFlex_Click);
            // 
            // tsMenu2x2DownRFlex
            // 
            this.tsMenu2x2DownRFlex.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu2x2DownRFlex.Image")));
            this.tsMenu2x2DownRFlex.Name = "tsMenu2x2DownRFlex";
            this.tsMenu2x2DownRFlex.Size = new System.Drawing.Size(150, 22);
            this.tsMenu2x2DownRFlex.Text = "2x2DownRFlex";
            this.tsMenu2x2DownRFlex.Click += new System.EventHandler(this.tsMenu2x2DownRFlex_Click);
            // 
            // tsMenu2x2DownLFlex
            // 
            this.tsMenu2x2DownLFlex.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu2x2DownLFlex.Image")));
            this.tsMenu2x2DownLFlex.Name = "tsMenu2x2DownLFlex";
            this.tsMenu2x2DownLFlex.Size = new System.Drawing.Size(150, 22);
            this.tsMenu2x2DownLFlex.Text = "2x2DownLFlex";
            this.tsMenu2x2DownLFlex.Click += new System.EventHandler(this.tsMenu2x2DownLFlex_Click);
            // 
            // tsMenu2x2RFlex
            // 
            this.tsMenu2x2RFlex.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu2x2RFlex.Image")));
            this.tsMenu2x2RFlex.Name = "tsMenu2x2RFlex";
            this.tsMenu2x2RFlex.Size = new System.Drawing.Size(150, 22);
            this.tsMenu2x2RFlex.Text = "2x2RFlex";
            this.tsMenu2x2RFlex.Click += new System.EventHandler(this.tsMenu2x2RFlex_Click);
            // 
            // tsMenu2x2LFlex
            // 
            this.tsMenu2x2LFlex.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu2x2LFlex.Image")));
            this.tsMenu2x2LFlex.Name = "tsMenu2x2LFlex";
            this.tsMenu2x2LFlex.Size = new System.Drawing.Size(150, 22);
            this.tsMenu2x2LFlex.Text = "2x2LFlex";
            this.tsMenu2x2LFlex.Click += new System.EventHandler(this.tsMenu2x2LFlex_Click);
            // 
            // tsSplitButton5Cell
            // 
            this.tsSplitButton5Cell.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenu1and4hor,
            this.tsMenu1and4HorUp,
            this.tsMenu1and5,
            this.tsMenu1and7});
            this.tsSplitButton5Cell.Image = ((System.Drawing.Image)(resources.GetObject("tsSplitButton5Cell.Image")));
            this.tsSplitButton5Cell.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplitButton5Cell.Name = "tsSplitButton5Cell";
            this.tsSplitButton5Cell.Size = new System.Drawing.Size(37, 33);
            this.tsSplitButton5Cell.Text = "5+";
            this.tsSplitButton5Cell.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsSplitButton5Cell.ToolTipText = "Layout Menu";
            this.tsSplitButton5Cell.ButtonClick += new System.EventHandler(this.tsSplitButton5Cell_ButtonClick);
            // 
            // tsMenu1and4hor
            // 
            this.tsMenu1and4hor.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1and4hor.Image")));
            this.tsMenu1and4hor.Name = "tsMenu1and4hor";
            this.tsMenu1and4hor.Size = new System.Drawing.Size(158, 22);
            this.tsMenu1and4hor.Text = "1and4Hor";
            this.tsMenu1and4hor.Click += new System.EventHandler(this.tsMenu1and4hor_Click);
            // 
            // tsMenu1and4HorUp
            // 
            this.tsMenu1and4HorUp.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1and4HorUp.Image")));
            this.tsMenu1and4HorUp.Name = "tsMenu1and4HorUp";
            this.tsMenu1and4HorUp.Size = new System.Drawing.Size(158, 22);
            this.tsMenu1and4HorUp.Text = "1and4HorUpper";
            this.tsMenu1and4HorUp.Click += new System.EventHandler(this.tsMenu1and4HorUp_Click);
            // 
            // tsMenu1and5
            // 
            this.tsMenu1and5.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1and5.Image")));
            this.tsMenu1and5.Name = "tsMenu1and5";
            this.tsMenu1and5.Size = new System.Drawing.Size(158, 22);
            this.tsMenu1and5.Text = "1and5";
            this.tsMenu1and5.Click += new System.EventHandler(this.tsMenu1and5_Click);
            // 
            // tsMenu1and7
            // 
            this.tsMenu1and7.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1and7.Image")));
            this.tsMenu1and7.Name = "tsMenu1and7";
            this.tsMenu1and7.Size = new System.Drawing.Size(158, 22);
            this.tsMenu1and7.Text = "1and7";
            this.tsMenu1and7.Click += new System.EventHandler(this.tsMenu1and7_Click);
            // 
            // tsSplitButton9Cell
            // 
            this.tsSplitButton9Cell.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenu3x3,
            this.tsMenu1and8Up,
            this.tsMenu1and8Center,
            this.tsMenu1and8Lower});
            this.tsSplitButton9Cell.Image = ((System.Drawing.Image)(resources.GetObject("tsSplitButton9Cell.Image")));
            this.tsSplitButton9Cell.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplitButton9Cell.Name = "tsSplitButton9Cell";
            this.tsSplitButton9Cell.Size = new System.Drawing.Size(32, 33);
            this.tsSplitButton9Cell.Text = "9";
            this.tsSplitButton9Cell.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsSplitButton9Cell.ToolTipText = "Layout Menu";
            this.tsSplitButton9Cell.ButtonClick += new System.EventHandler(this.tsSplitButton9Cell_ButtonClick);
            // 
            // tsMenu3x3
            // 
            this.tsMenu3x3.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu3x3.Image")));
            this.tsMenu3x3.Name = "tsMenu3x3";
            this.tsMenu3x3.Size = new System.Drawing.Size(141, 22);
            this.tsMenu3x3.Text = "3x3";
            this.tsMenu3x3.Click += new System.EventHandler(this.tsMenu3x3_Click);
            // 
            // tsMenu1and8Up
            // 
            this.tsMenu1and8Up.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1and8Up.Image")));
            this.tsMenu1and8Up.Name = "tsMenu1and8Up";
            this.tsMenu1and8Up.Size = new System.Drawing.Size(141, 22);
            this.tsMenu1and8Up.Text = "1and8Upper";
            this.tsMenu1and8Up.Click += new System.EventHandler(this.tsMenu1and8Up_Click);
            // 
            // tsMenu1and8Center
            // 
            this.tsMenu1and8Center.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1and8Center.Image")));
            this.tsMenu1and8Center.Name = "tsMenu1and8Center";
            this.tsMenu1and8Center.Size = new System.Drawing.Size(141, 22);
            this.tsMenu1and8Center.Text = "1and8Center";
            this.tsMenu1and8Center.Click += new System.EventHandler(this.tsMenu1and8Center_Click);
            // 
            // tsMenu1and8Lower
            // 
            this.tsMenu1and8Lower.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1and8Lower.Image")));
            this.tsMenu1and8Lower.Name = "tsMenu1and8Lower";
            this.tsMenu1and8Lower.Size = new System.Drawing.Size(141, 22);
            this.tsMenu1and8Lower.Text = "1and8Lower";
            this.tsMenu1and8Lower.Click += new System.EventHandler(this.tsMenu1and8Lower_Click);
            // 
            // tsSplitButton10Cell
            // 
            this.tsSplitButton10Cell.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenu2and8,
            this.tsMenu4x4,
            this.tsMenu1and12});
            this.tsSplitButton10Cell.Image = ((System.Drawing.Image)(resources.GetObject("tsSplitButton10Cell.Image")));
            this.tsSplitButton10Cell.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplitButton10Cell.Name = "tsSplitButton10Cell";
            this.tsSplitButton10Cell.Size = new System.Drawing.Size(43, 35);
            this.tsSplitButton10Cell.Text = "10+";
            this.tsSplitButton10Cell.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsSplitButton10Cell.ToolTipText = "Layout Menu";
            this.tsSplitButton10Cell.ButtonClick += new System.EventHandler(this.tsSplitButton10Cell_ButtonClick);
            // 
            // tsMenu2and8
            // 
            this.tsMenu2and8.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu2and8.Image")));
            this.tsMenu2and8.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tsMenu2and8.Name = "tsMenu2and8";
            this.tsMenu2and8.Size = new System.Drawing.Size(152, 22);
            this.tsMenu2and8.Text = "2and8";
            this.tsMenu2and8.Click += new System.EventHandler(this.tsMenu2and8_Click);
            // 
            // tsMenu4x4
            // 
            this.tsMenu4x4.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu4x4.Image")));
            this.tsMenu4x4.Name = "tsMenu4x4";
            this.tsMenu4x4.Size = new System.Drawing.Size(152, 22);
            this.tsMenu4x4.Text = "4x4";
            this.tsMenu4x4.Click += new System.EventHandler(this.tsMenu4x4_Click);
            // 
            // tsMenu1and12
            // 
            this.tsMenu1and12.Image = ((System.Drawing.Image)(resources.GetObject("tsMenu1and12.Image")));
            this.tsMenu1and12.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tsMenu1and12.Name = "tsMenu1and12";
            this.tsMenu1and12.Size = new System.Drawing.Size(152, 22);
            this.tsMenu1and12.Text = "1and12";
            this.tsMenu1and12.Click += new System.EventHandler(this.tsMenu1and12_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "sel_LO_One_Big.PNG");
            this.imageList2.Images.SetKeyName(1, "sel_LO_1X1_W.PNG");
            this.imageList2.Images.SetKeyName(2, "sel_LO_1and2_T.PNG");
            this.imageList2.Images.SetKeyName(3, "sel_LO_2X2.png");
            this.imageList2.Images.SetKeyName(4, "sel_LO_1and4_T.PNG");
            this.imageList2.Images.SetKeyName(5, "sel_LO_3X3.png");
            this.imageList2.Images.SetKeyName(6, "sel_LO_2and8.png");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "LO_One_Big.png");
            this.imageList1.Images.SetKeyName(1, "LO_1X1_W.PNG");
            this.imageList1.Images.SetKeyName(2, "LO_1and2_T.PNG");
            this.imageList1.Images.SetKeyName(3, "LO_2X2.png");
            this.imageList1.Images.SetKeyName(4, "LO_1and4_T.PNG");
            this.imageList1.Images.SetKeyName(5, "LO_3X3.png");
            this.imageList1.Images.SetKeyName(6, "LO_2and8.png");
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.toolStrip1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 13F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 87F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(249, 279);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // LayoutControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LayoutControl";
            this.Size = new System.Drawing.Size(249, 282);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSplitButton tsSplitButton1Cell;
        private System.Windows.Forms.ToolStripSplitButton tsSplitButton2Cell;
        private System.Windows.Forms.ToolStripSplitButton tsSplitButton3Cell;
        private System.Windows.Forms.ToolStripSplitButton tsSplitButton4Cell;
        private System.Windows.Forms.ToolStripSplitButton tsSplitButton5Cell;
        private System.Windows.Forms.ToolStripSplitButton tsSplitButton9Cell;
        private System.Windows.Forms.ToolStripSplitButton tsSplitButton10Cell;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1x1;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1x2;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1x2Hor;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1and2;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1and2Up;
        private System.Windows.Forms.ToolStripMenuItem tsMenu2x2;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1and4hor;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1and4HorUp;
        private System.Windows.Forms.ToolStripMenuItem tsMenu3x3;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1and8Center;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1and8Lower;
        private System.Windows.Forms.ToolStripMenuItem tsMenu4x4;
        private System.Windows.Forms.ToolStripMenuItem tsMenu2and8;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1and8Up;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1x2Flex;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1and2HorRFlex;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1and2HorLFlex;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1and2HorUpperRFlex;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1and2HorUpperLFlex;
        private System.Windows.Forms.ToolStripMenuItem tsMenu2x2UpperRFlex;
        private System.Windows.Forms.ToolStripMenuItem tsMenu2x2UpperLFlex;
        private System.Windows.Forms.ToolStripMenuItem tsMenu2x2DownRFlex;
        private System.Windows.Forms.ToolStripMenuItem tsMenu2x2DownLFlex;
        private System.Windows.Forms.ToolStripMenuItem tsMenu2x2RFlex;
        private System.Windows.Forms.ToolStripMenuItem tsMenu2x2LFlex;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1and5;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1and7;
        private System.Windows.Forms.ToolStripMenuItem tsMenu1and12;
    }
}
