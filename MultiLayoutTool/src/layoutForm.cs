/*
 * Shows and edits the per-endpoint video layout of one site. Each endpoint gets a LayoutControl
 * whose combo-box cells pick video sources, and only one to four endpoints are laid out.
 * initialize must run first: it stores the action, the site's own party names and the list of
 * offered sources. CreateFormView then builds one control per endpoint and fills it from the
 * conference layout or from tempPartyList, or leaves it read-only for viewSiteLayout to fill from
 * a templates data set. Saving copies each control's arrangement and cells into tempPartyList, and
 * closing raises OnLayoutFormClosed with that list and whether it was saved.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Logging;


namespace MultiLayoutTool
{
    /// <summary>
    /// The public fields below are read by initialize and CreateFormView, so a caller sets them
    /// between construction and those calls. tempPartyList, autogenlayout and
    /// includedisconnectedsite all change which branch runs.
    /// </summary>
    public class layoutForm : Form
    {
        private const Int32 maxlayoutControls = 4;
        /// <summary>
        /// Set in initialize from the selected site's Type. It is reported in the close event args
        /// and keeps its default when no matching site, or no party of it, is seen.
        /// </summary>
        private RmxApi.Site.SiteType siteType;
        /// <summary>
        /// Holds "CreateTemplate" or "UpdateTemplate" for editing. Any other value takes the
        /// read-only branch in CreateFormView, and placement code tests "ViewTemplate" by name. It
        /// is compared with Equals on the stored string, so a null action throws in initialize.
        /// </summary>
        private string action;
        /// <summary>
        /// The selected site as found in confSiteList. It can stay null in the update path, and
        /// then setLayoutFormViewFromConfsite shows a blank 1x1 for every endpoint.
        /// </summary>
        private ConfSite destination = null;
        /// <summary>
        /// Created only by AddLayoutPanelAndPartyLabel, which runs for two to four endpoints. With
        /// a single endpoint it stays null, which is why viewSiteLayout checks it before writing
        /// labels.
        /// </summary>
        private Label[] partyLabels;
        private string selectedSite;

        /// <summary>
        /// Party names of the selected site. GetLayoutControlName reads it by endpoint index to
        /// label each column and to name each saved TempParty.
        /// </summary>
        private ArrayList selectedPartyList;
        /// <summary>
        /// Party names offered as video sources. The same list instance is handed to every
        /// control's VideoSourceList in the create and update paths.
        /// </summary>
        private ArrayList confPartyList;
        /// <summary>
        /// Sites searched for destination in initialize and for party IDs in loadSourceFromLayout.
        /// With a view action it is never set here and stays null.
        /// </summary>
        private ArrayList confSiteList = null;

        /// <summary>
        /// Endpoint count. It sizes layoutControls, the table's column blocks and the form width.
        /// It starts as nparties and is replaced by the destination's party count wherever a
        /// destination is found.
        /// </summary>
        private int numOfEndpoints;

        /// <summary>
        /// One control per endpoint, where index k is endpoint k, the k-th column block and the
        /// k-th entry of tempPartyList after a display-position sort. It is set to null when the
        /// form closes.
        /// </summary>
        public LayoutControl[] layoutControls = null;
        public Boolean formClosed = false;
        /// <summary>
        /// Set to true only by SaveEndpointLayout. CreateFormView's create path restores from
        /// tempPartyList only when this is true, and the close event reports it.
        /// </summary>
        public Boolean layoutSaved = false;
        /// <summary>
        /// The caller's working copy of each endpoint's arrangement and sources, handed back
        /// through the close event. In the update path CreateFormView reads its Count
        /// unconditionally, so it must be non-null before that call.
        /// </summary>
        public ArrayList tempPartyList = null;
        /// <summary>
        /// When true, initialize runs TemplateHandler.AutoBuildLayoutInfo over confSiteList, and
        /// CreateFormView fills controls from the destination's conference layout rather than from
        /// tempPartyList.
        /// </summary>
        public Boolean autogenlayout = false;
        public Boolean isGeneric = false;
        /// <summary>
        /// Not read by this form's logic. It is only passed out in the close event args, as is
        /// isGeneric.
        /// </summary>
        public int SID = -1;
        /// <summary>
        /// Read only in initialize's create path with a conference list. When true, parties of
        /// unconnected sites are offered as sources and the flag is passed to
        /// GetConfSiteListFromSelectedConf.
        /// </summary>
        public Boolean includedisconnectedsite = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        public System.Windows.Forms.Button btnSaveClose;
        private System.Windows.Forms.Button btnClose;


        public string SelectedSite
        {
            get { return selectedSite; }
            set { selectedSite = value; }
        }

        public ArrayList SelectedPartyList
        {
            get { return selectedPartyList; }
            set { selectedPartyList = value; }
        }

        public ArrayList ConfPartyList
        {
            get { return confPartyList; }
            set { confPartyList = value; }
        }

        public int NumberOfEndpoints
        {
            get { return numOfEndpoints; }
            set { numOfEndpoints = value; }
        }


        /// <summary>
        /// Snapshot of the form's state passed to OnLayoutFormClosed subscribers. It stores the
        /// list reference it is given, so sitePartyList is the form's tempPartyList object itself.
        /// </summary>
        public class layoutFormClosedEventArgs : System.EventArgs
        {
            private Boolean _saved;
            private string _action;
            private Boolean _isgeneric;
            private int _sid;
            private string _name;
            private RmxApi.Site.SiteType _type;
            private ArrayList _sitepartylist;

            public layoutFormClosedEventArgs(Boolean saved, string action, Boolean isgeneric, int sid, string name,
                RmxApi.Site.SiteType type, ArrayList sitepartylist)
            {
                _saved = saved;
                _sid = sid;
                _name = name;
                _type = type;
                _isgeneric = isgeneric;
                _action = action;
                _sitepartylist = sitepartylist;
            }
            public Boolean saved
            {
                get
                {
                    return _saved;
                }
            }
            public string action
            {
                get
                {
                    return _action;
                }
            }
            public int sid
            {
                get
                {
                    return _sid;
                }
            }
            public Boolean isGeneric
            {
                get
                {
                    return _isgeneric;
                }
            }
            public string siteName
            {
                get
                {
                    return _name;
                }
            }
            public RmxApi.Site.SiteType siteType
            {
                get
                {
                    return _type;
                }
            }
            public ArrayList sitePartyList
            {
                get
                {
                    return _sitepartylist;
                }
            }
        }

        /// <summary>
        /// Subscribers are kept in the private layoutFormClosed delegate through explicit add and
        /// remove accessors. The field is null when nobody subscribed, which layoutForm_FormClosed
        /// checks before invoking.
        /// </summary>
        public delegate void layoutFormClosedEvent(object sender, layoutFormClosedEventArgs e);
        private layoutFormClosedEvent layoutFormClosed;
        public event layoutFormClosedEvent OnLayoutFormClosed
        {
            add { layoutFormClosed += value; }
            remove { layoutFormClosed -= value; }
        }

        /// <summary>
        /// Builds only the empty one-cell table and the form's handlers. initialize and then
        /// CreateFormView must run before the form holds any controls.
        /// </summary>
        public layoutForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// initialize the layout form. Either construct a new window or open window to update existing layout
        /// if it's a new conf
        /// don't care if endpoint is disconn
        /// if default template, use this site.
        /// otherwise, check for site layout.
        /// </summary>
        /// <param name="action"></param>
        /// <param name="confname"></param>
        /// <param name="plist"></param>
        /// <param name="siteList"></param>
        /// <param name="selectedsite"></param>
        public void initialize(string action, string confname, List<ConfSite> plist,
            ArrayList siteList, string selectedsite, Boolean isGeneric, int nparties)
        {
            // New lists on each call, so a second initialize starts from empty lists instead of
            // appending to the previous site's names.
            selectedPartyList = new ArrayList();
            confPartyList = new ArrayList();
            this.action = action;
            SelectedSite = selectedsite;
            this.isGeneric = isGeneric;
            this.numOfEndpoints = nparties;

            // The create path has two sources of data. With a conference list (plist) it filters
            // by conference name. Without one it relies on siteList, the same way the update path
            // does.
            if (action.Equals("CreateTemplate"))
            {
                if (plist != null)
                {
                    // FindConf's predicate keeps the ConfSite entries of the conference named
                    // confname, and every later loop in this branch runs only over those.
                    FindConf findconf = new FindConf(confname);
                    List<ConfSite> confsites = plist.FindAll(findconf.confPredicate);
                    foreach (ConfSite cs in confsites)
                    {
                        if (cs.Site.Equals(SelectedSite))
                        {
                            for (int i = 0; i < cs.Numofparties; i++)
                            {
                                string partyName, partyId;
                                //if we're adding this to a list of circuits, we want to include technos
                                //that are TRANS to allow multiple equipment types.
                                cs.GetNameID(i, out partyName, out partyId);
                                // Only the site whose name equals SelectedSite adds its own
                                // parties here, one name per party index. siteType is assigned
                                // inside the party loop, so a matching site with zero parties
                                // leaves siteType unchanged.
                                selectedPartyList.Add(partyName);
                                siteType = SiteLayoutHelper.GetEnumValueFromSiteType(cs.Type);
                            }
                        }

                        //for building the rest of the party dropdown list, 
                        //we only want circuit endpoints for equipment that 
                        //is not TRANS (such as AVC, VSW, DMA, etc.)
                        //not that we're excluding disconnected endpoints
                        //from the list of sources
                        for (int i = 0; i < cs.Numofparties; i++)
                        {
                            string partyName, partyId;
                            // Every site of the conference, the selected one included, offers its
                            // parties as sources unless it is audio-only. The two tests are
                            // exclusive because they check the flag for true and false. Example: a
                            // site with 3 parties that is neither audio-only nor connected adds 3
                            // names when includedisconnectedsite is true and none when it is
                            // false.
                            if ((includedisconnectedsite == true) && (!cs.AudioOnly()))
                            {
                                cs.GetNameID(i, out partyName, out partyId);
                                confPartyList.Add(partyName);
                            }
                            if ((includedisconnectedsite == false) && (!cs.AudioOnly()) && cs.IsConnected())
                            {
                                cs.GetNameID(i, out partyName, out partyId);
                                confPartyList.Add(partyName);
                            }

                        }
                    }

                    // The site list is rebuilt through the helper with the same flag, and
                    // destination is looked up in that result rather than in plist. If the helper
                    // leaves the selected site out, destination stays null and each control later
                    // shows a blank 1x1.
                    confSiteList = ConfHelper.GetConfSiteListFromSelectedConf(confname, plist, includedisconnectedsite, true);
                    //confSiteList now has a *filtered* list of sites.
                    //(at least in underscore-free mode)
                    destination = ConfHelper.FindSiteInList(selectedsite, confSiteList);
                }
                else
                {
                    // Without a conference list the caller's site list is used. The selected site
                    // must be in it, since destination is dereferenced right away, and its party
                    // count replaces nparties.
                    confSiteList = siteList;
                    destination = ConfHelper.FindSiteInList(selectedsite, confSiteList);
                    numOfEndpoints = destination.Numofparties;
                    selectedPartyList = SiteLayoutHelper.BuildPartySelectionList(selectedsite, destination.Numofparties);
                    siteType = SiteLayoutHelper.GetEnumValueFromSiteType(destination.Type);

                    // Here every party of every listed site becomes a source, with no audio-only
                    // or connection test, unlike the branch that filters plist.
                    foreach (ConfSite cs in confSiteList)
                    {
                        for (int i = 0; i < cs.Numofparties; i++)
                        {
                            string partyName, partyId;
                            cs.GetNameID(i, out partyName, out partyId);
                            confPartyList.Add(partyName);                           
                        }
                    }

                }
            }


            // A separate if rather than else-if. An action matching neither branch, such as a
            // view, leaves both lists empty and confSiteList unset.
            if (action.Equals("UpdateTemplate"))
            {
                //displaytemplate without conf
                //in the updatetemplate path, possible that confSite is null because
                //user's template is showing a site that doesn't appear in a conf
                confSiteList = siteList;
                destination = ConfHelper.FindSiteInList(SelectedSite, confSiteList);
                // As in the create path without a list, the site's party count overrides nparties;
                // a site missing from the list keeps nparties and the site type.
                numOfEndpoints = (destination != null) ? destination.Numofparties : nparties;
                // Builds the selected site's party names from its name and numOfEndpoints. These
                // names label the columns and name the saved entries.
                selectedPartyList = SiteLayoutHelper.BuildPartySelectionList(SelectedSite, numOfEndpoints);
                if (destination != null)
                {
                    siteType = SiteLayoutHelper.GetEnumValueFromSiteType(destination.Type);
                }
                foreach (ConfSite cs in confSiteList)
                {
                    for (int i = 0; i < cs.Numofparties; i++)
                    {
                        string partyName, partyId;
                        cs.GetNameID(i, out partyName, out partyId);
                        confPartyList.Add(partyName);
                    }
                }
            }

            // Runs after either branch has set confSiteList, so the helper sees the list just
            // chosen. With a view action confSiteList is still null at this point. Both template
            // data sets come from TemplateDataAccess instances.
            if (this.autogenlayout == true)
            {
                Int32 control_count;
                templatesDataSet usertemplates = TemplateDataAccess.getUserTemplateInstance().getDataset();
                templatesDataSet generictemplates = TemplateDataAccess.getGenericTemplateInstance().getDataset();
                TemplateHandler.AutoBuildLayoutInfo(usertemplates, generictemplates, this.confSiteList, out control_count);
            }
        }

        /// <summary>
        /// This method create Layout controls and endpoint labels for creating or updating layout
        /// </summary>
        /// <param name="numberOfParties"></param>
        public void CreateFormView(int numberOfParties)
        {
            // The array is sized by NumberOfEndpoints while the loop runs to numberOfParties. A
            // caller passes the same count, because the placement code later reads every entry up
            // to numOfEndpoints.
            layoutControls = new LayoutControl[NumberOfEndpoints];

            // Each endpoint gets a fresh control with its views initialised and docked to fill its
            // table cell. How its cells are filled depends on the action.
            for (int k = 0; k < numberOfParties; k++)
            {
                layoutControls[k] = new LayoutControl();
                layoutControls[k].InitLayoutViews();
                layoutControls[k].Dock = DockStyle.Fill;//the cell fill the grid

                //a new endpoint template has not been applied
                if (action.Equals("CreateTemplate"))
                {
                    // All controls share the one confPartyList instance as their source list.
                    layoutControls[k].VideoSourceList = this.confPartyList;
                    //this is a new endpoint template with the arragement select and try back
                    //another site
                    if (layoutSaved == true && autogenlayout == false && this.tempPartyList.Count == this.NumberOfEndpoints)
                    {
                        restoreCellSelection(k);
                    }
                    else
                    {
                        this.setLayoutFormViewFromConfsite(k, destination);
                    }
                }
                //updating an existing endpoint layout template
                else if (action.Equals("UpdateTemplate"))
                {
                    layoutControls[k].VideoSourceList = this.confPartyList;
                    // Padding runs whenever the list is still short, whatever k is, so that
                    // restoreCellSelection(k) has an entry at index k. Example: a list with 1
                    // entry and 3 endpoints gains "site1" at k = 0 and "site2" at k = 1 and then
                    // holds 3. Each new entry is a 1x1 holding the fresh control's view1x1 cells,
                    // and k is its display position.
                    if (this.tempPartyList.Count < this.NumberOfEndpoints)
                    {
                        this.tempPartyList.Add(new TempParty(SelectedSite + (k + 1).ToString(), (k + 1).ToString(),
                        "1x1", this.layoutControls[k].view1x1.srcCells, k));
                    }

                    //layout has been auto generated
                    if (autogenlayout == true)
                    {
                        this.setLayoutFormViewFromConfsite(k, destination);
                    }
                    else
                    {
                        restoreCellSelection(k);
                    }

                }
                else // ViewTemplate
                {
                    // In view mode the controls get no sources and their toolStrip is disabled.
                    // Their cells are filled afterwards by viewSiteLayout.
                    this.layoutControls[k].VideoSourceList = null;
                    this.layoutControls[k].toolStrip1.Enabled = false;
                }
            }

            if ((this.layoutControls == null) || (this.layoutControls.Length == 0))
            {
                return;
            }

            /* This group of buttons are common to all of the above situations, so
             * do this stuff only once. */
            this.btnSaveClose = new System.Windows.Forms.Button();
            // The buttons are created here, not in InitializeComponent, so they exist only after
            // CreateFormView. Each call creates new instances, and only one of the two is placed:
            // Close for a view, Save and Close otherwise.
            this.btnSaveClose.Name = "btnSaveClose";
            this.btnSaveClose.TabIndex = 6;
            this.btnSaveClose.Text = "&Save and Close";
            this.btnSaveClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaveClose.UseVisualStyleBackColor = true;
            btnSaveClose.Size = new Size(200, 23);
            btnSaveClose.FlatStyle = FlatStyle.System;
            this.btnSaveClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnSaveClose.AutoSize = true;
            this.btnSaveClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.btnSaveClose.Click += new System.EventHandler(this.btnSaveClose_Click);


            // DialogResult Cancel and the click handler both end in closing the form. layoutSaved
            // stays false, so the close event reports an unsaved layout.
            this.btnClose = new System.Windows.Forms.Button();
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "&Close";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.UseVisualStyleBackColor = true;
            btnClose.Size = new Size(200, 23);
            btnClose.FlatStyle = FlatStyle.System;
            btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //layoutForm appropriately resized
            int cellwidth = layoutControls[0].Width + 10;
            // Each endpoint gets the first control's width plus 10 pixels, and the height is kept.
            // Example: a 300-pixel control with 3 endpoints gives a form 930 pixels wide.
            this.Size = new Size(cellwidth * numOfEndpoints, this.Height); // changes form width indicated by endpoints numbers
            this.tableLayoutPanel.Size = new Size(this.Width, this.Height);
            this.tableLayoutPanel.Location = new Point(0, 0);

            // The window title is the selected site's name.
            this.Text = selectedSite;

            // Every case builds 4 columns per endpoint and 6 rows, then puts the button in row 4.
            // The button's column and span centre it on the table. For 1 endpoint (4 columns) it
            // spans columns 1-2, for 2 (8 columns) columns 3-4, for 3 (12 columns) columns 5-6,
            // and for 4 (16 columns) columns 6-9. Other counts add no styles, controls or button.
            switch (numOfEndpoints)
            {
                case 1:
                    AddTableColumns();
                    AddTableRows();
                    if (action.Equals("ViewTemplate"))
                    {
                        // A single endpoint gets no party label. In view mode its column comes
                        // from GetLayoutControlDisplayColumn. In edit mode it sits at column 0 and
                        // spans all four columns through the SetColumnSpan call below.
                        this.tableLayoutPanel.Controls.Add(layoutControls[0], SiteLayoutHelper.GetLayoutControlDisplayColumn(0, 1), 2);
                        this.tableLayoutPanel.Controls.Add(btnClose, 1, 4);
                        this.tableLayoutPanel.SetColumnSpan(btnClose, 2);
                    }
                    else
                    {
                        this.tableLayoutPanel.Controls.Add(layoutControls[0], 0, 2);
                        this.tableLayoutPanel.Controls.Add(btnSaveClose, 1, 4);
                        this.tableLayoutPanel.SetColumnSpan(btnSaveClose, 2);
                    }
                    this.tableLayoutPanel.SetColumnSpan(layoutControls[0], 4);

                    break;

                case 2:

                    AddTableColumns();
                    AddTableRows();
                    // Adds the label in row 1 and the control in row 2 for every endpoint. It
                    // reads layoutControls up to numOfEndpoints, so the array must be fully
                    // filled.
                    AddLayoutPanelAndPartyLabel();

                    if (action.Equals("ViewTemplate"))
                    {
                        this.tableLayoutPanel.Controls.Add(btnClose, 3, 4);
                        this.tableLayoutPanel.SetColumnSpan(btnClose, 2);
                    }
                    else
                    {
                        this.tableLayoutPanel.Controls.Add(btnSaveClose, 3, 4);
                        this.tableLayoutPanel.SetColumnSpan(btnSaveClose, 2);
                    }

                    break;

                case 3:

                    AddTableColumns();
                    AddTableRows();
                    AddLayoutPanelAndPartyLabel();

                    if (action.Equals("ViewTemplate"))
                    {
                        this.tableLayoutPanel.Controls.Add(btnClose, 5, 4);
                        this.tableLayoutPanel.SetColumnSpan(btnClose, 2);
                    }
                    else
                    {
                        this.tableLayoutPanel.Controls.Add(btnSaveClose, 5, 4);
                        this.tableLayoutPanel.SetColumnSpan(btnSaveClose, 2);
                    }

                    break;

                case 4:

                    AddTableColumns();
                    AddTableRows();
                    AddLayoutPanelAndPartyLabel();
                    if (action.Equals("ViewTemplate"))
                    {
                        this.tableLayoutPanel.Controls.Add(btnClose, 6, 4);
                        this.tableLayoutPanel.SetColumnSpan(btnClose, 4);
                    }
                    else
                    {
                        this.tableLayoutPanel.Controls.Add(btnSaveClose, 6, 4);
                        this.tableLayoutPanel.SetColumnSpan(btnSaveClose, 4);
                    }

                    break;

            }

            this.Controls.Add(tableLayoutPanel);
        }

        /// <summary>
        /// Clears the designer's single column, then gives each endpoint a block of four 25%
        /// columns. Percent sizes share the width in proportion, so all columns come out equal.
        /// Example: 3 endpoints give 12 equal columns.
        /// </summary>
        private void AddTableColumns()
        {
            tableLayoutPanel.ColumnStyles.Clear();
            tableLayoutPanel.ColumnCount = numOfEndpoints * 4;

            // The loop runs once per endpoint. Its direction does not matter, because each pass
            // adds the same four styles.
            for (int j = numOfEndpoints; j > 0; j--)
            {
                tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
                tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
                tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
                tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
            }
        }

        private void AddTableRows()
        {
            //6 Rows contains one empty row for top, party label, layout control panel, one empty row, button panel, one empty row at the buttom
            tableLayoutPanel.RowStyles.Clear();
            // The six percentages sum to 100 (4+6+70+2+14+4). Row 1 holds labels, row 2 controls
            // and row 4 buttons, which matches the row indexes used in the placement calls.
            tableLayoutPanel.RowCount = 6;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 4));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 6));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 70));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 2));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 14));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 4));

            // Docking to the top replaces the Fill docking set in InitializeComponent, so the
            // table keeps the size set in CreateFormView.
            tableLayoutPanel.Dock = DockStyle.Top;
        }

        /// <summary>
        /// Creates one label per endpoint and places it with that endpoint's control in the same
        /// four-column block. Label text comes from GetLayoutControlName for the selected site and
        /// index.
        /// </summary>
        private void AddLayoutPanelAndPartyLabel()
        {

            partyLabels = new Label[numOfEndpoints];
            for (int k = 0; k < numOfEndpoints; ++k)
            {
                Label tempLbl = new Label();
                tempLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                tempLbl.AutoEllipsis = true; //truncate long text and put up ...
                tempLbl.Dock = DockStyle.Fill;
                partyLabels[k] = tempLbl;

                partyLabels[k].Text = SiteLayoutHelper.GetLayoutControlName(selectedSite, SelectedPartyList, k);


                if (action.Equals("ViewTemplate"))
                {

                    // View mode asks the helper for the display column of endpoint k out of
                    // numOfEndpoints, and the label and the control share that column.
                    this.tableLayoutPanel.Controls.Add(partyLabels[k], SiteLayoutHelper.GetLayoutControlDisplayColumn(k, numOfEndpoints), 1);
                    this.tableLayoutPanel.Controls.Add(layoutControls[k], SiteLayoutHelper.GetLayoutControlDisplayColumn(k, numOfEndpoints), 2);
                }
                else
                {

                    // Edit mode puts endpoint k at the start of its own block. Example: k = 2 goes
                    // to column 8 and, with the span of 4, covers columns 8-11.
                    this.tableLayoutPanel.Controls.Add(partyLabels[k], k * 4, 1);
                    this.tableLayoutPanel.Controls.Add(layoutControls[k], k * 4, 2);
                }

                this.tableLayoutPanel.SetColumnSpan(partyLabels[k], 4);
                this.tableLayoutPanel.SetColumnSpan(layoutControls[k], 4);
            }
        }

        /// <summary>
        /// For the call to some cell in a cell array in order to see
        /// if the cell is equal to nothing or not. If it is equal to
        /// nothing, change the cell to blank
        /// </summary>
        /// <param name="selectionCells"></param>
        private void validateSourceCellSelection(ComboBox[] selectionCells)
        {
            // Runs on a view's combo cells just before SaveEndpointLayout passes that view's
            // srcCells to TempParty. A cell left with empty text is shown as "Blank" rather than
            // empty.
            foreach (ComboBox cell in selectionCells)
            {
                if (cell.Text.Equals(""))
                {
                    cell.Text = "Blank";
                }
            }
        }

        /// <summary>
        /// Saving must come first. It sets layoutSaved and refills tempPartyList, which
        /// layoutForm_FormClosed then reports in the event raised by Close.
        /// </summary>
        private void btnSaveClose_Click(object sender, EventArgs e)
        {
            SaveEndpointLayout();
            this.Close();
        }

        /// <summary>
        /// Rebuilds tempPartyList from the controls, one TempParty per endpoint in index order.
        /// Each entry holds the party name, its codec, the control's arrangement and the cells of
        /// the view that matches it. The finished list is sorted by codec.
        /// </summary>
        private void SaveEndpointLayout()
        {
            string arrangement = null;
            TempParty temp = null;

            layoutSaved = true;
            // A non-empty list is cleared in place, so the caller's list object receives the new
            // entries. A list that is null or already empty is replaced by a new instance, which
            // the caller sees only through the public field or the close event.
            if ((this.tempPartyList != null) && (this.tempPartyList.Count != 0))
            {
                this.tempPartyList.Clear();
            }
            else
            {
                this.tempPartyList = new ArrayList();
            }
            // Reads every index up to NumberOfEndpoints, so each of those controls must exist.
            for (int i = 0; i < this.NumberOfEndpoints; i++)
            {
                //this is the layout arrangement for each site's endpoints layout
                arrangement = layoutControls[i].LayoutType;

                // A control that was never given an arrangement is saved as 1x1.
                if (arrangement == null)
                {
                    arrangement = "1x1";
                }

                // The name is built from the site and the selected party list at the same index
                // used for the label. The codec is derived from that name.
                string partyName = SiteLayoutHelper.GetLayoutControlName(SelectedSite, SelectedPartyList, i);
                string codec = SiteLayoutHelper.GetWhichCodec(partyName);

                // The arrangement string picks the view whose cells are read, and the case labels
                // must match the LayoutType strings set by the loaders. Several strings map to
                // shortened view names, such as "1and2HorUpper" to view1and2HorUp.
                switch (arrangement)
                {
                    case "1x1":
                    {
                        validateSourceCellSelection(layoutControls[i].view1x1.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1x1.srcCells, i);
                        break;
                    }

                    case "1x2":
                    {
                        validateSourceCellSelection(layoutControls[i].view1x2.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1x2.srcCells, i);
                        break;
                    }
                    case "1x2Hor":
                    {
                        validateSourceCellSelection(layoutControls[i].view1x2Hor.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1x2Hor.srcCells, i);
                        break;
                    }
                    case "1x2Flex":
                    {
                        validateSourceCellSelection(layoutControls[i].view1x2Flex.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1x2Flex.srcCells, i);

                        break;
                    }

                    case "1and2Hor":
                    {
                        validateSourceCellSelection(layoutControls[i].view1and2Hor.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1and2Hor.srcCells, i);
                        break;
                    }
                    case "1and2HorUpper":
                    {
                        validateSourceCellSelection(layoutControls[i].view1and2HorUp.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1and2HorUp.srcCells, i);
                        break;
                    }
                    case "1and2HorLFlex":
                    {
                        validateSourceCellSelection(layoutControls[i].view1and2HorLFlex.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1and2HorLFlex.srcCells, i);
                        break;
                    }
                    case "1and2HorRFlex":
                    {
                        validateSourceCellSelection(layoutControls[i].view1and2HorRFlex.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1and2HorRFlex.srcCells, i);

                        break;
                    }

                    case "1and2HorUpperLFlex":
                    {
                        validateSourceCellSelection(layoutControls[i].view1and2HorUpLFlex.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1and2HorUpLFlex.srcCells, i);
                        break;
                    }
                    case "1and2HorUpperRFlex":
                    {
                        validateSourceCellSelection(layoutControls[i].view1and2HorUpRFlex.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1and2HorUpRFlex.srcCells, i);
                        break;
                    }
                    case "2x2":
                    {
                        validateSourceCellSelection(layoutControls[i].view2x2.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view2x2.srcCells, i);

                        break;
                    }
                    case "2x2UpperLFlex":
                    {
                        validateSourceCellSelection(layoutControls[i].view2x2UpperLFlex.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view2x2UpperLFlex.srcCells, i);

                        break;
                    }
                    case "2x2UpperRFlex":
                    {
                        validateSourceCellSelection(layoutControls[i].view2x2UpperRFlex.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view2x2UpperRFlex.srcCells, i);

                        break;
                    }
                    case "2x2LFlex":
                    {
                        validateSourceCellSelection(layoutControls[i].view2x2LFlex.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view2x2LFlex.srcCells, i);

                        break;
                    }
                    case "2x2RFlex":
                    {
                        validateSourceCellSelection(layoutControls[i].view2x2RFlex.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view2x2RFlex.srcCells, i);

                        break;
                    }
                    case "2x2DownRFlex":
                    {
                        validateSourceCellSelection(layoutControls[i].view2x2DownRFlex.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view2x2DownRFlex.srcCells, i);

                        break;
                    }
                    case "2x2DownLFlex":
                    {
                        validateSourceCellSelection(layoutControls[i].view2x2DownLFlex.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view2x2DownLFlex.srcCells, i);

                        break;
                    }
                    case "1and4Hor":
                    {
                        validateSourceCellSelection(layoutControls[i].view1and4Hor.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1and4Hor.srcCells, i);
                        break;
                    }
                    case "1and4HorUpper":
                    {
                        validateSourceCellSelection(layoutControls[i].view1and4HorUp.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1and4HorUp.srcCells, i);
                        break;
                    }
                    case "1and5":
                    {
                        validateSourceCellSelection(layoutControls[i].view1and5.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1and5.srcCells, i); break;
                    }
                    case "1and7":
                    {
                        validateSourceCellSelection(layoutControls[i].view1and7.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1and7.srcCells, i);

                        break;
                    }
                    case "3x3":
                    {
                        validateSourceCellSelection(layoutControls[i].view3x3.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view3x3.srcCells, i);

                        break;
                    }
                    case "1and8Upper":
                    {
                        validateSourceCellSelection(layoutControls[i].view1and8Up.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1and8Up.srcCells, i);
                        break;
                    }
                    case "1and8Lower":
                    {
                        validateSourceCellSelection(layoutControls[i].view1and8Low.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1and8Low.srcCells, i);
                        break;
                    }
                    case "1and8Central":
                    {
                        validateSourceCellSelection(layoutControls[i].view1and8Cen.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1and8Cen.srcCells, i);
                        break;
                    }
                    case "2and8":
                    {
                        validateSourceCellSelection(layoutControls[i].view2and8.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view2and8.srcCells, i);

                        break;
                    }
                    case "4x4":
                    {
                        validateSourceCellSelection(layoutControls[i].view4x4.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view4x4.srcCells, i);

                        break;
                    }

                    case "1and12":
                    {
                        validateSourceCellSelection(layoutControls[i].view1and12.cbCells);
                        temp = new TempParty(partyName, codec, arrangement, layoutControls[i].view1and12.srcCells, i);

                        break;
                    }

                    default:
                    {
                        // An arrangement that no view shows is saved as a blank 1x1, as a
                        // control without a destination site shows it.
                        temp = new TempParty(partyName, codec, "1x1", new string[] { "Blank" }, i);
                        break;
                    }
                }
                this.tempPartyList.Add(temp);
            }
            TempParty.SortBy = TempParty.eSortBy.CODEC;//set the sorting rule by methods defined
            // Sort uses the comparison chosen by the static TempParty.SortBy. Setting it here
            // affects every later TempParty sort until it is changed again, and
            // restoreCellSelection sets it back to display position before indexing.
            this.tempPartyList.Sort();
        }

        /// <summary>
        /// Fills control i from the conference layout of the party at index i of the destination
        /// site, then records the arrangement as the control's LayoutType. With no destination, the
        /// control gets a single blank 1x1 cell instead.
        /// </summary>
        private void setLayoutFormViewFromConfsite(int i, ConfSite destination)
        {
            string arrangement;

            //scenario: new template based on layout only from users. 
            //scenario: new template based on layout only from generic templates.
            //src cells will _not_ be relative from where it currently is but
            //absolute, given the conf.

            if (destination != null)
            {
                // PartyNumFromIndex converts the endpoint index to the party number getLayout
                // expects. The adjustments below are made on the object getLayout returns.
                RmxApi.LayoutInfo pli = destination.getLayout(ConfHelper.PartyNumFromIndex(this.numOfEndpoints, i));

                /* unknown means unknown to mlt which doesn't have anything
                 * on REST to get the layout: auto:// assumes the layout, but the layout is
                 * "unknown". take this as a 1x1. */
                if (pli.layoutArrangement.Equals("unknown"))
                    pli.layoutArrangement = "1x1";

                /* make sure forceIDs is initialized. A work around for old servers
                 * has us call initForce later, when we request layout. */
                if (pli.forceIDs == null)
                    pli.initForce(SiteLayoutHelper.CellCountInArrangement(pli.layoutArrangement));

                // After the adjustments above, an "unknown" arrangement reads as "1x1", and
                // forceIDs has one entry per cell of the arrangement.
                arrangement = pli.layoutArrangement;

                // Each case passes the view, its combo cells, how many cells to fill and a
                // position. Example: "1and7" fills 8 cells and "1and12" fills 13. An arrangement
                // with no case shows no view, but LayoutType is still set to it, and saving then
                // takes the default blank 1x1.
                switch (arrangement)
                {
                    case ("1x1"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1x1,
                                this.layoutControls[i].view1x1.cbCells, pli, 1, 0, 37);
                            break;
                        }

                    case ("1x2"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1x2,
                                this.layoutControls[i].view1x2.cbCells, pli, 2, 0, 75);
                            break;
                        }

                    case ("1x2Hor"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1x2Hor,
                                this.layoutControls[i].view1x2Hor.cbCells, pli, 2, 0, 37);

                            break;
                        }

                    case ("1x2Flex"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1x2Flex,
                                this.layoutControls[i].view1x2Flex.cbCells, pli, 2, 0, 75);
                            break;
                        }

                    case ("1and2Hor"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1and2Hor,
                                this.layoutControls[i].view1and2Hor.cbCells, pli, 3, 0, 37);

                            break;
                        }

                    case ("1and2HorUpper"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1and2HorUp,
                                this.layoutControls[i].view1and2HorUp.cbCells, pli, 3, 0, 37);

                            break;
                        }

                    case ("1and2HorLFlex"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1and2HorLFlex,
                                this.layoutControls[i].view1and2HorLFlex.cbCells, pli, 3, 0, 37);
                            break;
                        }

                    case ("1and2HorRFlex"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1and2HorRFlex,
                                this.layoutControls[i].view1and2HorRFlex.cbCells, pli, 3, 0, 37);
                            break;
                        }

                    case ("1and2HorUpperLFlex"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1and2HorUpLFlex,
                                this.layoutControls[i].view1and2HorUpLFlex.cbCells, pli, 3, 0, 37);

                            break;
                        }

                    case ("1and2HorUpperRFlex"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1and2HorUpRFlex,
                                this.layoutControls[i].view1and2HorUpRFlex.cbCells, pli, 3, 0, 37);

                            break;
                        }

                    case ("2x2"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view2x2,
                                this.layoutControls[i].view2x2.cbCells, pli, 4, 0, 37);
                            break;
                        }

                    case ("2x2UpperLFlex"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view2x2UpperLFlex,
                                this.layoutControls[i].view2x2UpperLFlex.cbCells, pli, 4, 0, 37);

                            break;
                        }

                    case ("2x2UpperRFlex"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view2x2UpperRFlex,
                                this.layoutControls[i].view2x2UpperRFlex.cbCells, pli, 4, 0, 37);

                            break;
                        }

                    case ("2x2LFlex"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view2x2LFlex,
                                this.layoutControls[i].view2x2LFlex.cbCells, pli, 4, 0, 37);
                            break;
                        }

                    case ("2x2RFlex"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view2x2RFlex,
                                this.layoutControls[i].view2x2RFlex.cbCells, pli, 4, 0, 37);
                            break;
                        }

                    case ("2x2DownRFlex"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view2x2DownRFlex,
                                this.layoutControls[i].view2x2DownRFlex.cbCells, pli, 4, 0, 37);
                            break;
                        }

                    case ("2x2DownLFlex"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view2x2DownLFlex,
                                this.layoutControls[i].view2x2DownLFlex.cbCells, pli, 4, 0, 37);
                            break;
                        }

                    case ("1and4Hor"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1and4Hor,
                                this.layoutControls[i].view1and4Hor.cbCells, pli, 5, 0, 37);
                            break;
                        }

                    case ("1and4HorUpper"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1and4HorUp,
                                this.layoutControls[i].view1and4HorUp.cbCells, pli, 5, 0, 37);

                            break;
                        }

                    case ("1and5"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1and5,
                                this.layoutControls[i].view1and5.cbCells, pli, 6, 0, 37);
                            break;
                        }

                    case ("1and7"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1and7,
                                this.layoutControls[i].view1and7.cbCells, pli, 8, 0, 37);
                            break;
                        }

                    case ("3x3"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view3x3,
                                this.layoutControls[i].view3x3.cbCells, pli, 9, 0, 37);
                            break;
                        }

                    case ("1and8Upper"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1and8Up,
                                this.layoutControls[i].view1and8Up.cbCells, pli, 9, 0, 37);
                            break;
                        }

                    case ("1and8Central"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1and8Cen,
                                this.layoutControls[i].view1and8Cen.cbCells, pli, 9, 0, 37);
                            break;
                        }

                    case ("1and8Lower"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1and8Low,
                                this.layoutControls[i].view1and8Low.cbCells, pli, 9, 0, 37);
                            break;
                        }

                    case ("2and8"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view2and8,
                                this.layoutControls[i].view2and8.cbCells, pli, 10, 0, 37);
                            break;
                        }

                    case ("4x4"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view4x4,
                                this.layoutControls[i].view4x4.cbCells, pli, 16, 0, 37);
                            break;
                        }

                    case ("1and12"):
                        {
                            loadSourceFromLayout(i, this.layoutControls[i].view1and12,
                                this.layoutControls[i].view1and12.cbCells, pli, 13, 0, 37);
                            break;
                        }
                }
            }
            else
            {
                // Fallback for a missing destination: item lists for one cell, text "Blank", and
                // view1x1 shown at the same position the 1x1 case uses.
                this.layoutControls[i].loadComboBoxItems(this.layoutControls[i].view1x1.cbCells, 1);
                arrangement = "1x1";
                this.layoutControls[i].view1x1.cbCells[0].Text = "Blank";
                this.layoutControls[i].view1x1.Location = new Point(0, 37);
                this.layoutControls[i].view1x1.Show();
            }

            // Set last so LayoutType names the view just shown. SaveEndpointLayout reads it to
            // choose which cells to save.
            this.layoutControls[i].LayoutType = arrangement;
        }

        /// <summary>
        /// Fill the cells of a layout view with the sources forced in the
        /// given layout: CELL_BLANK is blank, CELL_AUTO is auto, anything else is a party ID.
        /// </summary>
        private void loadSourceFromLayout(int i, UserControl ctrl, ComboBox[] cells, RmxApi.LayoutInfo layout,
            int count, int x, int y)
        {
            // Item lists are loaded before any Text is set, and layout.forceIDs must hold at least
            // count entries.
            this.layoutControls[i].loadComboBoxItems(cells, count);
            for (int j = 0; j < count; j++)
            {
                ConfSite site = null;
                int partyIndex = -1;
                string source = "unknown";
                // CELL_BLANK and CELL_AUTO are fixed markers. Any other value is a party ID, looked up across
                // confSiteList, and the lookup supplies the name shown in the cell.
                int forceID = layout.forceIDs[j];

                // Example: with 3 cells whose IDs are CELL_BLANK, CELL_AUTO and a party ID, the
                // cells read "Blank", "Auto" and the name FindPartyFromID returns for that ID from
                // confSiteList.
                if (forceID == RmxApi.LayoutInfo.CELL_BLANK)
                {
                    source = "Blank";
                }
                else if (forceID == RmxApi.LayoutInfo.CELL_AUTO)
                {
                    source = "Auto";
                }
                else
                {
                    ConfHelper.FindPartyFromID(this.confSiteList, forceID, out site, out partyIndex, out source);
                }

                cells[j].Text = source;
            }

            // The view is moved to the given position before being shown, and x is 0 at every call
            // site.
            ctrl.Location = new Point(x, y);
            ctrl.Show();
        }

        /// <summary>
        /// Fills existing controls from a stored template. It finds the one site row for
        /// SelectedSite and tempID, takes that site's party rows, and for party p reads the
        /// arrangement and cell sources of its parent partylayout row into control p.
        /// CreateFormView must have created at least as many controls as there are party rows.
        /// </summary>
        public void viewSiteLayout(templatesDataSet dataSet, int tempID)
        {

            string selectionExpression;
            string innerjoinExpression;
            templatesDataSet.partyRow[] partyRows;
            templatesDataSet.partylayoutRow partylayoutRow;

            // Any exception below, including an index beyond layoutControls or a missing parent
            // row, is shown in a message box and logged. The method then returns with the controls
            // partly filled.
            try
            {
                //site names containing a ' break the selection expression,
                //so the ' is replaced with ''.
                string escapedSite = SelectedSite.Replace("'", "''");

                // Example: site A'B and template 7 give the filter "Site = 'A''B' AND TemplateID =
                // 7". tempID is an int, so it needs no quoting.
                selectionExpression = "Site = '" + escapedSite + "' AND TemplateID = " + tempID;

                templatesDataSet.siteRow[] siteRows = (templatesDataSet.siteRow[])dataSet.site.Select(selectionExpression);

                // Both no match and more than one match stop here with an error box, before any
                // control is touched.
                if (siteRows.Length != 1)
                {
                    //error, shouldn't be here...
                    MessageBox.Show("Should never be here", "Multipoint Layout Applicaton Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                int siteID = siteRows[0].SiteID;

                // The site's numeric ID selects its party rows from the party table.
                innerjoinExpression = "SiteID = " + siteID;

                // Party row p fills control p and label p, so the order of the rows returned by
                // Select decides which column each party lands in.
                partyRows = (templatesDataSet.partyRow[])dataSet.party.Select(innerjoinExpression);

                string compstring;
                for (int p = 0; p < partyRows.Length; p++)
                {
                    compstring = partyRows[p].Party;

                    //get party layout info.
                    //given party/codec, get arrangement via layout table
                    partylayoutRow = (templatesDataSet.partylayoutRow)partyRows[p].GetParentRow("partylayout_party");
                    // Follows the "partylayout_party" relation to the party's layout row.
                    // GetParentRow returns null when there is no parent, and reading
                    // ArrangementType then throws into the catch below.
                    string layoutarrangement = partylayoutRow.ArrangementType;
                    // LayoutType is set before the switch, so an arrangement with no case still
                    // records its name on the control.
                    this.layoutControls[p].LayoutType = partylayoutRow.ArrangementType;

                    // Labels exist only when two or more endpoints were laid out, and the stored
                    // party name replaces the generated label text.
                    if ((partyLabels != null) && (partyLabels[p] != null))
                    {
                        this.partyLabels[p].Text = partyRows[p].Party;
                    }

                    switch (layoutarrangement)
                    {
                        case ("1x1"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1x1,
                                    this.layoutControls[p].view1x1.cbCells, partylayoutRow, 1, 0, 37);
                                break;
                            }
                        case ("1x2"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1x2,
                                    this.layoutControls[p].view1x2.cbCells, partylayoutRow, 2, 0, 75);
                                break;
                            }
                        case ("1x2Hor"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1x2Hor,
                                    this.layoutControls[p].view1x2Hor.cbCells, partylayoutRow, 2, 0, 37);
                                break;
                            }
                        case ("1x2Flex"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1x2Flex,
                                    this.layoutControls[p].view1x2Flex.cbCells, partylayoutRow, 2, 0, 75);
                                break;
                            }
                        case ("1and2Hor"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1and2Hor,
                                    this.layoutControls[p].view1and2Hor.cbCells, partylayoutRow, 3, 0, 37);
                                break;
                            }
                        case ("1and2HorUpper"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1and2HorUp,
                                    this.layoutControls[p].view1and2HorUp.cbCells, partylayoutRow, 3, 0, 37);

                                break;
                            }

                        case ("1and2HorLFlex"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1and2HorLFlex,
                                    this.layoutControls[p].view1and2HorLFlex.cbCells, partylayoutRow, 3, 0, 37);
                                break;
                            }

                        case ("1and2HorRFlex"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1and2HorRFlex,
                                    this.layoutControls[p].view1and2HorRFlex.cbCells, partylayoutRow, 3, 0, 37);
                                break;
                            }

                        case ("1and2HorUpperLFlex"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1and2HorUpLFlex,
                                    this.layoutControls[p].view1and2HorUpLFlex.cbCells, partylayoutRow, 3, 0, 37);

                                break;
                            }
                        case ("1and2HorUpperRFlex"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1and2HorUpRFlex,
                                    this.layoutControls[p].view1and2HorUpRFlex.cbCells, partylayoutRow, 3, 0, 37);
                                break;
                            }

                        case ("2x2"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view2x2,
                                    this.layoutControls[p].view2x2.cbCells, partylayoutRow, 4, 0, 37);
                                break;
                            }

                        case ("2x2UpperLFlex"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view2x2UpperLFlex,
                                    this.layoutControls[p].view2x2UpperLFlex.cbCells, partylayoutRow, 4, 0, 37);
                                break;
                            }

                        case ("2x2UpperRFlex"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view2x2UpperRFlex,
                                    this.layoutControls[p].view2x2UpperRFlex.cbCells, partylayoutRow, 4, 0, 37);
                                break;
                            }

                        case ("2x2LFlex"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view2x2LFlex,
                                    this.layoutControls[p].view2x2LFlex.cbCells, partylayoutRow, 4, 0, 37);

                                break;
                            }

                        case ("2x2RFlex"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view2x2RFlex,
                                    this.layoutControls[p].view2x2RFlex.cbCells, partylayoutRow, 4, 0, 37);
                                break;
                            }

                        case ("2x2DownRFlex"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view2x2DownRFlex,
                                    this.layoutControls[p].view2x2DownRFlex.cbCells, partylayoutRow, 4, 0, 37);
                                break;
                            }

                        case ("2x2DownLFlex"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view2x2DownLFlex,
                                    this.layoutControls[p].view2x2DownLFlex.cbCells, partylayoutRow, 4, 0, 37);

                                break;
                            }

                        case ("1and4Hor"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1and4Hor,
                                    this.layoutControls[p].view1and4Hor.cbCells, partylayoutRow, 5, 0, 37);

                                break;
                            }

                        case ("1and4HorUpper"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1and4HorUp,
                                    this.layoutControls[p].view1and4HorUp.cbCells, partylayoutRow, 5, 0, 37);

                                break;
                            }

                        case ("1and5"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1and5,
                                    this.layoutControls[p].view1and5.cbCells, partylayoutRow, 6, 0, 37);
                                break;
                            }

                        case ("1and7"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1and7,
                                    this.layoutControls[p].view1and7.cbCells, partylayoutRow, 8, 0, 37);

                                break;
                            }

                        case ("3x3"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view3x3,
                                    this.layoutControls[p].view3x3.cbCells, partylayoutRow, 9, 0, 37);
                                break;
                            }

                        case ("1and8Upper"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1and8Up,
                                    this.layoutControls[p].view1and8Up.cbCells, partylayoutRow, 9, 0, 37);

                                break;
                            }
                        case ("1and8Lower"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1and8Low,
                                    this.layoutControls[p].view1and8Low.cbCells, partylayoutRow, 9, 0, 37);

                                break;
                            }
                        case ("1and8Central"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1and8Cen,
                                    this.layoutControls[p].view1and8Cen.cbCells, partylayoutRow, 9, 0, 37);

                                break;
                            }
                        case ("2and8"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view2and8,
                                    this.layoutControls[p].view2and8.cbCells, partylayoutRow, 10, 0, 37);

                                break;
                            }
                        case ("4x4"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view4x4,
                                    this.layoutControls[p].view4x4.cbCells, partylayoutRow, 16, 0, 37);

                                break;
                            }

                        case ("1and12"):
                            {
                                loadSourcesFromLayoutRow(p, this.layoutControls[p].view1and12,
                                    this.layoutControls[p].view1and12.cbCells, partylayoutRow, 13, 0, 37);

                                break;
                            }

                        // An unlisted arrangement leaves control p with no view shown.
                        default:
                            {
                                break;
                            }
                    }
                }
            }

            catch (Exception ex)
            {
                // The user sees only the message, while the log also gets the stack trace.
                MessageBox.Show(ex.Message, "Multipoint Layout Applicaton Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Write("viewSiteLayout exception: " + ex.Message);
                Logger.Write("stack trace: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads columns CellSource1 to CellSourceN of the layout row. Example: nLayoutCells 4
        /// reads CellSource1 to CellSource4. Unlike the other loaders it never calls
        /// loadComboBoxItems, so each cell gets only the stored value added to its items.
        /// </summary>
        private void loadSourcesFromLayoutRow(int i, UserControl ctrl, ComboBox[] cells, templatesDataSet.partylayoutRow layoutrow,
            int nLayoutCells, int x, int y)
        {
            for (int j = 0; j < nLayoutCells; j++)
            {
                // A DBNull column turns into an empty string through ToString, so the cell shows
                // empty text.
                string source = layoutrow["CellSource" + (j + 1)].ToString();
                // The stored value is added as an item and also set as the text, so the cell
                // displays it and it can be chosen again.
                cells[j].Items.Add(source);
                cells[j].Text = source;//defaultly assign the first one to the cell
            }

            ctrl.Location = new Point(x, y);
            ctrl.Show();
        }

        /// <summary>
        /// Fetch the source from the temporary layout list and assign it to
        /// (statistic) cell to that the statistics cell can be loaded from
        /// storage for site.
        /// </summary>
        /// <param name="i">which site is being checked</param>
        public void restoreCellSelection(int i)
        {
            // A bad index or a bad entry is caught below, logged and shown in a message box, which
            // leaves control i empty.
            try
            {
                //first sort the temporary layout list
                TempParty.SortBy = TempParty.eSortBy.DISPLAYPOSITION;
                // The sort runs on each call, once per control, so index i is always read after
                // ordering by display position. Example: entries with positions 2, 0, 1 become 0,
                // 1, 2, and control 1 gets the entry with position 1.
                this.tempPartyList.Sort();

                // The list must hold more than i entries. The update path pads it in
                // CreateFormView, and the create path restores only when the counts match.
                TempParty temp = (TempParty)this.tempPartyList[i];
                this.layoutControls[i].LayoutType = temp.layout;

                // An arrangement with no case leaves the control empty while LayoutType keeps the
                // stored name.
                switch (temp.layout)
                {
                    case ("1x1"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1x1, this.layoutControls[i].view1x1.cbCells,
                                temp.sources, 1, 0, 37);
                            break;
                        }

                    case ("1x2"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1x2, this.layoutControls[i].view1x2.cbCells,
                                temp.sources, 2, 0, 75);
                            break;
                        }

                    case ("1x2Hor"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1x2Hor, this.layoutControls[i].view1x2Hor.cbCells,
                                temp.sources, 2, 0, 37);
                            break;
                        }

                    case ("1x2Flex"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1x2Flex, this.layoutControls[i].view1x2Flex.cbCells,
                                temp.sources, 2, 0, 75);
                            break;
                        }

                    case ("1and2Hor"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1and2Hor, this.layoutControls[i].view1and2Hor.cbCells,
                                temp.sources, 3, 0, 37);
                            break;
                        }

                    case ("1and2HorUpper"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1and2HorUp, this.layoutControls[i].view1and2HorUp.cbCells,
                                temp.sources, 3, 0, 37);

                            break;
                        }

                    case ("1and2HorLFlex"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1and2HorLFlex, this.layoutControls[i].view1and2HorLFlex.cbCells,
                                temp.sources, 3, 0, 37);
                            break;
                        }

                    case ("1and2HorRFlex"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1and2HorRFlex, this.layoutControls[i].view1and2HorRFlex.cbCells,
                                temp.sources, 3, 0, 37);
                            break;
                        }

                    case ("1and2HorUpperLFlex"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1and2HorUpLFlex, this.layoutControls[i].view1and2HorUpLFlex.cbCells,
                                temp.sources, 3, 0, 37);

                            break;
                        }

                    case ("1and2HorUpperRFlex"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1and2HorUpRFlex, this.layoutControls[i].view1and2HorUpRFlex.cbCells,
                                temp.sources, 3, 0, 37);

                            break;
                        }

                    case ("2x2"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view2x2, this.layoutControls[i].view2x2.cbCells,
                                temp.sources, 4, 0, 37);
                            break;
                        }

                    case ("2x2UpperLFlex"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view2x2UpperLFlex, this.layoutControls[i].view2x2UpperLFlex.cbCells,
                                temp.sources, 4, 0, 37);

                            break;
                        }
                    case ("2x2UpperRFlex"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view2x2UpperRFlex, this.layoutControls[i].view2x2UpperRFlex.cbCells,
                                temp.sources, 4, 0, 37);

                            break;
                        }
                    case ("2x2LFlex"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view2x2LFlex, this.layoutControls[i].view2x2LFlex.cbCells,
                                temp.sources, 4, 0, 37);

                            break;
                        }
                    case ("2x2RFlex"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view2x2RFlex, this.layoutControls[i].view2x2RFlex.cbCells,
                                temp.sources, 4, 0, 37);
                            break;
                        }

                    case ("2x2DownRFlex"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view2x2DownRFlex, this.layoutControls[i].view2x2DownRFlex.cbCells,
                                temp.sources, 4, 0, 37);
                            break;
                        }

                    case ("2x2DownLFlex"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view2x2DownLFlex, this.layoutControls[i].view2x2DownLFlex.cbCells,
                                temp.sources, 4, 0, 37);

                            break;
                        }

                    case ("1and4Hor"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1and4Hor, this.layoutControls[i].view1and4Hor.cbCells,
                                temp.sources, 5, 0, 37);

                            break;
                        }

                    case ("1and4HorUpper"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1and4HorUp, this.layoutControls[i].view1and4HorUp.cbCells,
                                temp.sources, 5, 0, 37);

                            break;
                        }

                    case ("1and5"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1and5, this.layoutControls[i].view1and5.cbCells,
                                temp.sources, 6, 0, 37);
                            break;
                        }

                    case ("1and7"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1and7, this.layoutControls[i].view1and7.cbCells,
                                temp.sources, 8, 0, 37);

                            break;
                        }

                    case ("3x3"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view3x3, this.layoutControls[i].view3x3.cbCells,
                                temp.sources, 9, 0, 37);
                            break;
                        }

                    case ("1and8Upper"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1and8Up, this.layoutControls[i].view1and8Up.cbCells,
                                temp.sources, 9, 0, 37);
                            break;
                        }

                    case ("1and8Lower"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1and8Low, this.layoutControls[i].view1and8Low.cbCells,
                                temp.sources, 9, 0, 37);
                            break;
                        }

                    case ("1and8Central"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1and8Cen, this.layoutControls[i].view1and8Cen.cbCells,
                                temp.sources, 9, 0, 37);
                            break;
                        }

                    case ("2and8"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view2and8, this.layoutControls[i].view2and8.cbCells,
                                temp.sources, 10, 0, 37);

                            break;
                        }
                    case ("4x4"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view4x4, this.layoutControls[i].view4x4.cbCells,
                                temp.sources, 16, 0, 37);
                            break;
                        }

                    case ("1and12"):
                        {
                            loadSourcesFromTempParty(i, this.layoutControls[i].view1and12, this.layoutControls[i].view1and12.cbCells,
                                temp.sources, 13, 0, 37);

                            break;
                        }
                }
            }

            catch (Exception e)
            {
                // The exception is logged, including its stack trace, before the message box is
                // shown.
                Logger.Write("restore site layout caught exception: " + e.Message);
                Logger.Write("stack trace: " + e.StackTrace);
                MessageBox.Show(e.Message, "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads item lists for nLayoutCells cells, then copies the saved sources in order. sources
        /// must not be longer than cells. When it is shorter, the remaining cells keep whatever
        /// loadComboBoxItems left.
        /// </summary>
        private void loadSourcesFromTempParty(int i, UserControl ctrl, ComboBox[] cells, string[] sources, int nLayoutCells, int x, int y)
        {
            this.layoutControls[i].loadComboBoxItems(cells, nLayoutCells);
            // Runs over the saved sources rather than nLayoutCells, so a saved entry decides how
            // many cells get text.
            for (int j = 0; j < sources.Length; j++)
            {
                cells[j].Text = sources[j];
            }

            ctrl.Location = new Point(x, y);
            ctrl.Show();
        }

        /// <summary>
        /// Runs on every close, whether by a button, Escape or the window frame. It marks the form
        /// closed, raises the event and drops the control array.
        /// </summary>
        private void layoutForm_FormClosed(object sender, FormClosedEventArgs e)
        {

            this.formClosed = true;

            // When nothing was saved, the caller's list is still sorted by codec. Subscribers get
            // codec order whether or not the user saved, since SaveEndpointLayout also ends with a
            // codec sort.
            if (this.layoutSaved == false)
            {
                if (this.tempPartyList != null)
                {
                    TempParty.SortBy = TempParty.eSortBy.CODEC;//set the sorting rule by methods defined
                    this.tempPartyList.Sort();
                }
            }

            // Invoked only when someone subscribed. The args carry this very tempPartyList along
            // with layoutSaved, action, isGeneric, SID, the site name and siteType.
            if (this.layoutFormClosed != null)
            {
                this.layoutFormClosed(this, new layoutFormClosedEventArgs(this.layoutSaved, this.action,
                    this.isGeneric, this.SID, this.selectedSite, this.siteType, this.tempPartyList));
            }

            // Dropped after the event, so subscribers can still read the controls during it.
            // Afterwards CreateFormView must run again before any method that indexes
            // layoutControls. An empty array is kept as it is.
            if (layoutControls != null)
            {
                if (layoutControls.Length > 0)
                {
                    layoutControls = null;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void layoutForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so Escape reaches the form even while a
            // combo cell has focus.
            if (e.KeyCode == Keys.Escape)
                this.Close();//using original method to close 'esc' function can be changed to just 'hiden' the frame
        }

        /// <summary>
        /// Disposes the designer container when asked to. The base class handles the form's child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a one-row, one-column table docked to fill a 537 by 348 form. It turns on
        /// KeyPreview for Escape and hooks the close and key handlers. CreateFormView later
        /// replaces the table's styles, docking and size.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(layoutForm));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(537, 348);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // layoutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(537, 348);
            this.Controls.Add(this.tableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "layoutForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.layoutForm_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.layoutForm_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
