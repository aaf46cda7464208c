namespace MultiLayoutTool
{
    partial class mainForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mcuMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.addMcuMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMcuMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeMcuMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.confMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.siteLayoutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveTemplateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.applyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.templateMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.newTemplateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editTemplateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSiteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteTemplateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeMcu = new System.Windows.Forms.TreeView();
            this.treeTemplates = new System.Windows.Forms.TreeView();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mcuMenu,
            this.confMenu,
            this.templateMenu,
            this.aboutMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // mcuMenu
            // 
            this.mcuMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addMcuMenuItem,
            this.editMcuMenuItem,
            this.removeMcuMenuItem,
            this.settingsMenuItem});
            this.mcuMenu.Name = "mcuMenu";
            this.mcuMenu.Text = "&MCU";
            // 
            // addMcuMenuItem
            // 
            this.addMcuMenuItem.Name = "addMcuMenuItem";
            this.addMcuMenuItem.Text = "&Add MCU...";
            this.addMcuMenuItem.Click += new System.EventHandler(this.addMcuMenuItem_Click);
            // 
            // editMcuMenuItem
            // 
            this.editMcuMenuItem.Name = "editMcuMenuItem";
            this.editMcuMenuItem.Text = "&Edit MCU...";
            this.editMcuMenuItem.Click += new System.EventHandler(this.editMcuMenuItem_Click);
            // 
            // removeMcuMenuItem
            // 
            this.removeMcuMenuItem.Name = "removeMcuMenuItem";
            this.removeMcuMenuItem.Text = "&Remove MCU";
            this.removeMcuMenuItem.Click += new System.EventHandler(this.removeMcuMenuItem_Click);
            // 
            // settingsMenuItem
            // 
            this.settingsMenuItem.Name = "settingsMenuItem";
            this.settingsMenuItem.Text = "&Settings...";
            this.settingsMenuItem.Click += new System.EventHandler(this.settingsMenuItem_Click);
            // 
            // confMenu
            // 
            this.confMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.siteLayoutMenuItem,
            this.saveTemplateMenuItem,
            this.applyMenuItem});
            this.confMenu.Name = "confMenu";
            this.confMenu.Text = "&Conference";
            // 
            // siteLayoutMenuItem
            // 
            this.siteLayoutMenuItem.Name = "siteLayoutMenuItem";
            this.siteLayoutMenuItem.Text = "&Site Layout...";
            this.siteLayoutMenuItem.Click += new System.EventHandler(this.siteLayoutMenuItem_Click);
            // 
            // saveTemplateMenuItem
            // 
            this.saveTemplateMenuItem.Name = "saveTemplateMenuItem";
            this.saveTemplateMenuItem.Text = "Save as &Template...";
            this.saveTemplateMenuItem.Click += new System.EventHandler(this.saveTemplateMenuItem_Click);
            // 
            // applyMenuItem
            // 
            this.applyMenuItem.Name = "applyMenuItem";
            this.applyMenuItem.Text = "&Apply Layouts";
            this.applyMenuItem.Click += new System.EventHandler(this.applyMenuItem_Click);
            // 
            // templateMenu
            // 
            this.templateMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newTemplateMenuItem,
            this.editTemplateMenuItem,
            this.viewSiteMenuItem,
            this.deleteTemplateMenuItem});
            this.templateMenu.Name = "templateMenu";
            this.templateMenu.Text = "&Template";
            // 
            // newTemplateMenuItem
            // 
            this.newTemplateMenuItem.Name = "newTemplateMenuItem";
            this.newTemplateMenuItem.Text = "&New...";
            this.newTemplateMenuItem.Click += new System.EventHandler(this.newTemplateMenuItem_Click);
            // 
            // editTemplateMenuItem
            // 
            this.editTemplateMenuItem.Name = "editTemplateMenuItem";
            this.editTemplateMenuItem.Text = "&Edit...";
            this.editTemplateMenuItem.Click += new System.EventHandler(this.editTemplateMenuItem_Click);
            // 
            // viewSiteMenuItem
            // 
            this.viewSiteMenuItem.Name = "viewSiteMenuItem";
            this.viewSiteMenuItem.Text = "&View Site Layout...";
            this.viewSiteMenuItem.Click += new System.EventHandler(this.viewSiteMenuItem_Click);
            // 
            // deleteTemplateMenuItem
            // 
            this.deleteTemplateMenuItem.Name = "deleteTemplateMenuItem";
            this.deleteTemplateMenuItem.Text = "&Delete";
            this.deleteTemplateMenuItem.Click += new System.EventHandler(this.deleteTemplateMenuItem_Click);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Text = "&About";
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.treeMcu);
            this.splitContainer1.Panel2.Controls.Add(this.treeTemplates);
            this.splitContainer1.Size = new System.Drawing.Size(784, 438);
            this.splitContainer1.SplitterDistance = 420;
            this.splitContainer1.TabIndex = 1;
            // 
            // treeMcu
            // 
            this.treeMcu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeMcu.HideSelection = false;
            this.treeMcu.Name = "treeMcu";
            this.treeMcu.TabIndex = 0;
            // 
            // treeTemplates
            // 
            this.treeTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeTemplates.HideSelection = false;
            this.treeTemplates.Name = "treeTemplates";
            this.treeTemplates.TabIndex = 0;
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 462);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "mainForm";
            this.Text = StringTable.mainFormTitle;
            this.Load += new System.EventHandler(this.mainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mcuMenu;
        private System.Windows.Forms.ToolStripMenuItem addMcuMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMcuMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeMcuMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem confMenu;
        private System.Windows.Forms.ToolStripMenuItem siteLayoutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveTemplateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem applyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem templateMenu;
        private System.Windows.Forms.ToolStripMenuItem newTemplateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editTemplateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewSiteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteTemplateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeMcu;
        private System.Windows.Forms.TreeView treeTemplates;
    }
}
