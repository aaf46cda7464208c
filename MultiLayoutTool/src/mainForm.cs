/*
 * The main window links saved MCUs, their live telepresence conferences and stored layout
 * templates. At load it either exports the algorithm layouts and closes, or restores the settings,
 * creates and connects one RmxApi per saved MCU, and lists the templates. The APIs' events are
 * queued onto the UI thread, where they update the conference and site tree and, for MCUs marked
 * for automatic layout, build and push layouts. Templates are made from a conference or edited in
 * a site grid, and both paths use layoutForm windows whose close events feed KeepSite. mcuList
 * must stay index-aligned with treeMcu.Nodes. While a template is edited, editSites must stay
 * index-aligned with the grid rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MultiLayoutTool
{
    /// <summary>
    /// Main window. The left tree holds the saved MCUs (one RmxApi each), their conferences and
    /// the conferences' sites; the right tree holds the user and generic templates with their
    /// sites. Site layouts are edited in layoutForm.
    /// </summary>
    public partial class mainForm : Form
    {
        /// <summary>
        /// Set only by the constructor; when true, mainForm_Load exports and closes without
        /// touching settings or MCUs.
        /// </summary>
        private Boolean isDumpLayouts;
        private MCULoginSettings settings;
        /// <summary>
        /// McuInfo per MCU, saved through SaveMcu; entry i belongs to treeMcu.Nodes[i], whose Tag
        /// is the MCU's RmxApi.
        /// </summary>
        private ArrayList mcuList;
        /// <summary>
        /// Sites set with layoutForm "CreateTemplate", as TempSite lists keyed by conference name.
        /// </summary>
        private Hashtable confTempSites = new Hashtable();
        /// <summary>
        /// TempSite per grid row of the template being edited.
        /// </summary>
        private ArrayList editSites;
        /// <summary>
        /// True when the edited group is the second top node, which FillTemplates always fills with
        /// the generic templates.
        /// </summary>
        private Boolean editGeneric;
        /// <summary>
        /// Gives each site row added in the grid a distinct negative id: -1, then -2, and so on. It
        /// is never reset, so ids stay distinct across edits within one run.
        /// </summary>
        private int nextSiteID = 1;

        public mainForm(bool isDumpLayouts)
        {
            InitializeComponent();
            this.isDumpLayouts = isDumpLayouts;
        }

        private void mainForm_Load(object sender, EventArgs e)
        {
            // Export mode writes MLA_auto_layouts.htm into the current folder and closes at once.
            if (isDumpLayouts)
            {
                AlgorithmLayout.WriteLayoutsToHtml();
                this.Close();
                return;
            }
            // Restore may give null, and the code then falls back to fresh default settings.
            settings = (MCULoginSettings)MCULoginSettings.Restore();
            if (settings == null)
            {
                settings = new MCULoginSettings();
            }
            mcuList = settings.GetMcus();
            // ConnectMcu(i) inserts the node at index i, so connecting in ascending order keeps
            // node i matched to mcuList[i].
            for (int i = 0; i < mcuList.Count; i++)
            {
                ConnectMcu(i);
            }
            FillTemplates();
        }

        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every MCU's API is disconnected before the template store is closed.
            foreach (TreeNode n in treeMcu.Nodes)
            {
                ((RmxApi.RmxApi)n.Tag).Disconnect();
            }
            TemplateDataAccess.Close();
        }

        #region MCUs

        /// <summary>
        /// Creates the RmxApi of mcuList[index], shows it at treeMcu.Nodes[index] and connects.
        /// </summary>
        private void ConnectMcu(int index)
        {
            McuInfo m = (McuInfo)mcuList[index];
            RmxApi.RmxApi api = new RmxApi.RmxApi();
            api.mcuAddress = m.mcuIP;
            api.username = m.mcuUser;
            api.password = m.mcuPW;
            // This only seeds the flag; settingsMenuItem_Click later pushes a changed value to
            // every live API.
            api.AutoReconnect = settings.IsReconnect();
            api.OnConnectionEvent += new RmxApi.RmxApi.connectionEvent(api_OnConnectionEvent);
            api.OnTelepresenceConfEvent += new RmxApi.RmxApi.telepresenceConfEvent(api_OnTelepresenceConfEvent);
            api.OnConfDeletedEvent += new RmxApi.RmxApi.confDeletedEvent(api_OnConfDeletedEvent);
            // The node is inserted before Connect, so any connection event queued meanwhile finds
            // it through McuNode.
            TreeNode node = new TreeNode(m.mcuName);
            node.Tag = api;
            treeMcu.Nodes.Insert(index, node);

            string reason;
            if (api.Connect(out reason))
            {
                node.Text = m.mcuName + " - Connected";
            }
            else
            {
                node.Text = m.mcuName + " - " + StringTable.mcuConnectionFailed + ": " + reason;
            }
        }

        /// <summary>
        /// Matches by reference on the node's Tag and returns null once the MCU has been removed,
        /// which the event handlers check.
        /// </summary>
        private TreeNode McuNode(object api)
        {
            foreach (TreeNode n in treeMcu.Nodes)
            {
                if (n.Tag == api)
                {
                    return n;
                }
            }
            return null;
        }

        // RmxApi raises its events on its timer threads, so each one reaches the window through
        // BeginInvoke; a late event of a removed MCU finds no node and is dropped.
        private void api_OnConnectionEvent(object sender, RmxApi.RmxApi.connectionEventArgs ev)
        {
            this.BeginInvoke((MethodInvoker)delegate
            {
                TreeNode n = McuNode(sender);
                if (n != null)
                {
                    // n.Index doubles as the mcuList index, which holds only while the two stay
                    // aligned.
                    n.Text = ((McuInfo)mcuList[n.Index]).mcuName + " - " + (ev.Connected ? "Connected" : StringTable.mcuConnectionFailed);
                }
            });
        }

        private void api_OnConfDeletedEvent(object sender, RmxApi.RmxApi.ConfDeletedEventArgs ev)
        {
            // The ID is read on the event's thread, before the call is queued, and only this
            // number crosses to the UI thread.
            int id = ev.deletedConf.ID;
            this.BeginInvoke((MethodInvoker)delegate
            {
                TreeNode n = McuNode(sender);
                if (n != null)
                {
                    // Conference nodes are keyed by their ID string, so RemoveByKey does nothing
                    // when the conference was never listed.
                    n.Nodes.RemoveByKey(id.ToString());
                }
            });
        }

        /// <summary>
        /// The sites are copied here, on the api's thread, before the next poll refills them.
        /// </summary>
        private void api_OnTelepresenceConfEvent(object sender, RmxApi.RmxApi.TelepresenceConfEventArgs ev)
        {
            // Everything the queued call needs is copied into locals here; the delegate never
            // reads ev.Conf.
            List<ConfSite> sites = new List<ConfSite>();
            foreach (RmxApi.Site s in ev.Conf.sites)
            {
                sites.Add(new ConfSite(ev.Conf.name, s));
            }
            int id = ev.Conf.confID;
            string name = ev.Conf.name;
            bool majorChange = ev.MajorChange;
            bool speakerChanged = ev.SpeakerChanged;
            // Room-switch mode is detected by exact string comparison with "room_switch".
            bool roomSwitch = ev.Conf.tpLayoutMode == "room_switch";
            bool mcuLaysOut = ev.Conf.isMcuManagesLayoutInternally;
            int speaker = ev.Conf.speakerID;
            int speakerPrevious = ev.Conf.speakerIDPrevious;
            this.BeginInvoke((MethodInvoker)delegate
            {
                TreeNode n = McuNode(sender);
                if (n == null)
                {
                    return;
                }
                // The string indexer looks a conference node up by key and gives null when none
                // matches, so the first event for a conference adds its node.
                TreeNode confNode = n.Nodes[id.ToString()];
                if (confNode == null)
                {
                    confNode = n.Nodes.Add(id.ToString(), name);
                }
                // Each event replaces the node's list with a fresh copy, and FillSites rebuilds
                // the child nodes from it.
                confNode.Tag = sites;
                FillSites(confNode);
                n.Expand();
                // A bridge that allows automatic layout gets new layouts whenever the conference
                // changes its sites, and a room-switch conference also when the speaker changes;
                // none where the bridge lays out the rooms itself.
                if ((majorChange || (roomSwitch && speakerChanged)) && ((McuInfo)mcuList[n.Index]).mcuAuto && !mcuLaysOut)
                {
                    ApplyLayouts(confNode, roomSwitch, speaker, speakerPrevious);
                }
            });
        }

        /// <summary>
        /// Lists the conference's sites under its node; disconnected sites only when the settings
        /// include them. Node i's Name is the site's index in the conference's list.
        /// </summary>
        private void FillSites(TreeNode confNode)
        {
            // Child names are indexes into the full list, so with disconnected sites hidden they
            // can skip. For example, sites 0 and 2 are shown when site 1 is disconnected, and the
            // node for site 2 is named "2".
            List<ConfSite> sites = (List<ConfSite>)confNode.Tag;
            confNode.Nodes.Clear();
            for (int i = 0; i < sites.Count; i++)
            {
                if (settings.GetDisconnectedSiteSetting() || sites[i].IsConnected())
                {
                    confNode.Nodes.Add(i.ToString(), sites[i].Site + " (" + sites[i].Type + ")").Tag = sites[i];
                }
            }
            confNode.Expand();
        }

        /// <summary>
        /// Climbs from any selected node to its root MCU node; -1 when nothing is selected.
        /// </summary>
        private int SelectedMcu()
        {
            TreeNode n = treeMcu.SelectedNode;
            while (n != null && n.Parent != null)
            {
                n = n.Parent;
            }
            return (n == null) ? -1 : n.Index;
        }

        private void addMcuMenuItem_Click(object sender, EventArgs e)
        {
            EditMcu(-1);
        }

        private void editMcuMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedMcu() >= 0)
            {
                EditMcu(SelectedMcu());
            }
        }

        private void removeMcuMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedMcu() >= 0)
            {
                RemoveMcu(SelectedMcu());
                // The list is saved after removal, keeping the current reconnect flag.
                settings.SaveMcu(mcuList, settings.IsReconnect());
            }
        }

        /// <summary>
        /// Disconnect, node removal and list removal happen together, so the node and list indexes
        /// stay aligned. Callers save the list themselves.
        /// </summary>
        private void RemoveMcu(int index)
        {
            ((RmxApi.RmxApi)treeMcu.Nodes[index].Tag).Disconnect();
            treeMcu.Nodes.RemoveAt(index);
            mcuList.RemoveAt(index);
        }

        /// <summary>
        /// Asks for the MCU's login until it passes CheckMcu or is cancelled, then saves the list
        /// and connects. index -1 adds a new MCU.
        /// </summary>
        private void EditMcu(int index)
        {
            // A new MCU starts with every field empty and automatic layout off.
            McuInfo m = (index < 0) ? new McuInfo("", "", "", "", false) : (McuInfo)mcuList[index];
            ArrayList c = new ArrayList();
            TextBox name = AddField(c, "MCU name", m.mcuName);
            TextBox ip = AddField(c, "IP address[:port]", m.mcuIP);
            TextBox user = AddField(c, "Username", m.mcuUser);
            TextBox pw = AddField(c, "Password", m.mcuPW);
            pw.PasswordChar = '*';
            CheckBox auto = AddCheck(c, StringTable.autoLayoutAllowed, m.mcuAuto);

            string err = "";
            // err starts as "" rather than null only so the loop runs at least once. Each retry
            // shows the same controls again with what the user typed.
            while (err != null)
            {
                if (!ShowDialog(StringTable.mainFormTitle, c))
                {
                    return;
                }
                err = CheckMcu(name.Text.Trim(), ip.Text.Trim(), user.Text.Trim(), pw.Text);
                if (err != null)
                {
                    MessageBox.Show(err, StringTable.msgboxErrTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // An edit removes the old entry and disconnects its API, then inserts the new one at
            // the same index, so its position is kept. A new MCU is appended.
            if (index >= 0)
            {
                RemoveMcu(index);
            }
            else
            {
                index = mcuList.Count;
            }
            // Name, address and user are stored trimmed, as they were checked; the password is
            // stored exactly as typed.
            mcuList.Insert(index, new McuInfo(name.Text.Trim(), ip.Text.Trim(), user.Text.Trim(), pw.Text, auto.Checked));
            settings.SaveMcu(mcuList, settings.IsReconnect());
            ConnectMcu(index);
        }

        /// <summary>
        /// Gives the message for the first missing or malformed entry, or null when all are good.
        /// </summary>
        private static string CheckMcu(string name, string ip, string user, string pw)
        {
            // The checks run in order and the first failure wins, so all-empty input gets a single
            // general message instead of the name message.
            if (name == "" && ip == "" && user == "" && pw == "")
                return StringTable.mcuInfoRequired;
            if (name == "")
                return StringTable.mcuNameRequired;
            if (ip == "")
                return StringTable.ipAddrRequired;
            if (user == "")
                return StringTable.usernameRequired;
            if (pw == "")
                return StringTable.passwordRequired;
            if (!Regex.IsMatch(ip, @"^\d{1,3}(\.\d{1,3}){3}(:\d{1,5})?$"))
                return StringTable.ipAddrInvalid;
            // Allows letters, digits, underscore, dot, @ and hyphen, with at least one character.
            if (!Regex.IsMatch(user, @"^[\w.@-]+$"))
                return StringTable.usernameInvalid;
            return null;
        }

        #endregion

        #region Conferences

        /// <summary>
        /// The conference node of the selection (a conference or one of its sites), or null.
        /// </summary>
        private TreeNode SelectedConf()
        {
            // Tree levels are 0 for an MCU, 1 for a conference and 2 for a site.
            TreeNode n = treeMcu.SelectedNode;
            if (n != null && n.Level == 2)
            {
                n = n.Parent;
            }
            return (n != null && n.Level == 1) ? n : null;
        }

        /// <summary>
        /// The returned list is the one stored in the table, created empty on first use, so
        /// whatever is later added to it is kept for that conference.
        /// </summary>
        private ArrayList KeptSites(string confName)
        {
            if (!confTempSites.ContainsKey(confName))
            {
                confTempSites[confName] = new ArrayList();
            }
            return (ArrayList)confTempSites[confName];
        }

        /// <summary>
        /// Builds the conference's layouts from a matching template or the algorithm, or the
        /// room-switch layouts for the speaker, and sends each party's layout to its MCU.
        /// </summary>
        private void ApplyLayouts(TreeNode confNode, bool roomSwitch = false, int speaker = -1, int speakerPrevious = -1)
        {
            // The conference ID is the node's Name, which holds the ID string set when the node
            // was added.
            RmxApi.RmxApi api = (RmxApi.RmxApi)confNode.Parent.Tag;
            ArrayList sites = ConfHelper.GetConfSiteListFromSelectedConf(confNode.Text, (List<ConfSite>)confNode.Tag,
                settings.GetDisconnectedSiteSetting(), true);
            if (roomSwitch)
            {
                AlgorithmLayout.CreateLayoutForAllSitesRoomSwitch(sites, speaker, speakerPrevious);
            }
            else
            {
                // templateID is not read after the call.
                int templateID;
                TemplateHandler.AutoBuildLayoutInfo(TemplateDataAccess.getUserTemplateInstance().getDataset(),
                    TemplateDataAccess.getGenericTemplateInstance().getDataset(), sites, out templateID);
            }
            // One SetPersonalLayout request is sent per party of every listed site, each with the
            // layout read back for that party.
            foreach (ConfSite cs in sites)
            {
                for (int i = 0; i < cs.Numofparties; i++)
                {
                    string name;
                    int id;
                    cs.GetNameID(i, out name, out id);
                    RmxApi.LayoutInfo li = cs.getLayout(i);
                    api.SetPersonalLayout(int.Parse(confNode.Name), id, li.layoutType, li.layoutArrangement, li.forceIDs);
                }
            }
        }

        private void applyMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedConf() != null)
            {
                ApplyLayouts(SelectedConf());
            }
        }

        /// <summary>
        /// Opens layoutForm for the chosen site; what is saved there is kept for the conference
        /// and shown again the next time.
        /// </summary>
        private void siteLayoutMenuItem_Click(object sender, EventArgs e)
        {
            // Only site nodes (level 2) open the editor.
            TreeNode n = treeMcu.SelectedNode;
            if (n == null || n.Level != 2)
            {
                return;
            }
            ConfSite cs = (ConfSite)n.Tag;
            ArrayList kept = KeptSites(cs.Conference);
            TempSite ts = SiteLayoutHelper.TempSiteExist(kept, -1, cs.Site);
            layoutForm lf = new layoutForm();
            lf.includedisconnectedsite = settings.GetDisconnectedSiteSetting();
            // SID is the site's index in the conference's full site list, taken from the node Name
            // set by FillSites.
            lf.SID = int.Parse(n.Name);
            // A layout already kept for this site is handed over and marked as saved.
            if (ts != null)
            {
                lf.tempPartyList = ts.sitepartylist;
                lf.layoutSaved = true;
            }
            lf.initialize("CreateTemplate", cs.Conference, (List<ConfSite>)n.Parent.Tag, null, cs.Site, false, cs.Numofparties);
            lf.CreateFormView(lf.NumberOfEndpoints);
            // The window is modeless. The captured kept list is updated on close through KeepSite,
            // so the result outlives the window.
            lf.OnLayoutFormClosed += delegate(object s, layoutForm.layoutFormClosedEventArgs ev) { KeepSite(kept, ev); };
            lf.Show();
        }

        /// <summary>
        /// Unsaved closes change nothing. A site already in the list gets its party list replaced;
        /// otherwise a new TempSite is appended.
        /// </summary>
        private static void KeepSite(ArrayList list, layoutForm.layoutFormClosedEventArgs e)
        {
            if (!e.saved)
            {
                return;
            }
            TempSite ts = SiteLayoutHelper.TempSiteExist(list, e.sid, e.siteName);
            if (ts == null)
            {
                list.Add(new TempSite(e.sid, e.siteName, e.siteType, e.isGeneric, e.sitePartyList));
            }
            else
            {
                ts.sitepartylist = e.sitePartyList;
            }
        }

        /// <summary>
        /// Saves the conference as a user template: the sites set in layoutForm as kept, the
        /// others with the layouts the MCU reports.
        /// </summary>
        private void saveTemplateMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode n = SelectedConf();
            if (n == null)
            {
                return;
            }
            ArrayList sites = ConfHelper.GetConfSiteListFromSelectedConf(n.Text, (List<ConfSite>)n.Tag,
                settings.GetDisconnectedSiteSetting(), true);
            ArrayList kept = KeptSites(n.Text);
            ArrayList tempSites = new ArrayList();
            // Sites not set in layoutForm get a TempSite numbered by their position i, with
            // parties built from the conference's data.
            for (int i = 0; i < sites.Count; i++)
            {
                ConfSite cs = (ConfSite)sites[i];
                TempSite ts = SiteLayoutHelper.TempSiteExist(kept, -1, cs.Site);
                if (ts == null)
                {
                    ts = new TempSite(i, cs.Site, cs.enumType, false, SiteLayoutHelper.BuildSitePartyList(new ArrayList(), sites, cs));
                }
                tempSites.Add(ts);
            }
            ArrayList c = new ArrayList();
            // The name box is pre-filled with StringTable.enterName.
            TextBox name = AddField(c, "Template name", StringTable.enterName);
            SaveTemplate(TemplateDataAccess.getUserTemplateInstance(), null, c, name, tempSites);
        }

        #endregion

        #region Templates

        /// <summary>
        /// Shows the dialog until the template is saved or the dialog cancelled. A null row adds a
        /// new template. The row's values are read first: a re-read of the file detaches it.
        /// </summary>
        private void SaveTemplate(TemplateDataAccess tda, templatesDataSet.templateRow row, ArrayList c, TextBox name, ArrayList tempSites)
        {
            // id -1 marks a new template and selects AddTemplate over UpdateTemplate.
            int id = (row == null) ? -1 : row.TemplateID;
            string oldName = (row == null) ? null : row.Template;
            string description = (row == null) ? "" : row.Description;
            // Each pass shows the dialog again with the entered values; cancelling ends the loop
            // without saving.
            while (ShowDialog(StringTable.mainFormTitle, c))
            {
                string err = null;
                foreach (TempSite ts in tempSites)
                {
                    // Every site must have at least one configured party before anything is
                    // stored.
                    if (ts.sitepartylist.Count == 0)
                    {
                        err = StringTable.errSitesNotConfigured;
                    }
                }
                // The uniqueness check is skipped when the name is unchanged. Quotes are doubled
                // for the DataTable filter, so O'Brien becomes 'O''Brien'.
                if (err == null && oldName != name.Text && tda.getDataset().template.Select("Template = '" + name.Text.Replace("'", "''") + "'").Length > 0)
                {
                    err = StringTable.TemplateExists;
                }
                if (err == null)
                {
                    TemplateDataAccess.TemplateErrCode code = (id == -1) ? tda.AddTemplate(name.Text, description, tempSites)
                        : tda.UpdateTemplate(id, name.Text, description, tempSites);
                    if (code == TemplateDataAccess.TemplateErrCode.NoError)
                    {
                        break;
                    }
                    // The failure message is the add or update text followed by the text for the
                    // returned code.
                    err = ((id == -1) ? StringTable.errAddTemplateFailed : StringTable.errUpdateTemplateFailed) + SiteLayoutHelper.GetErrTypeFromEnum(code);
                }
                MessageBox.Show(err, StringTable.msgboxErrTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The tree is refreshed on both save and cancel.
            FillTemplates();
        }

        /// <summary>
        /// Lists the user and generic templates with their sites; the group nodes carry their
        /// TemplateDataAccess, templates their TemplateID and sites their SiteID (Name: the site).
        /// </summary>
        private void FillTemplates()
        {
            // User templates are added first and generic second, so other code treats top-node
            // Index 1 as generic.
            treeTemplates.Nodes.Clear();
            FillTemplates(StringTable.userTemplate, TemplateDataAccess.getUserTemplateInstance());
            FillTemplates(StringTable.genericTemplate, TemplateDataAccess.getGenericTemplateInstance());
            treeTemplates.ExpandAll();
        }

        private void FillTemplates(string text, TemplateDataAccess tda)
        {
            TreeNode top = treeTemplates.Nodes.Add(text);
            top.Tag = tda;
            templatesDataSet ds = tda.getDataset();
            foreach (templatesDataSet.templateRow t in ds.template.Rows)
            {
                TreeNode tn = top.Nodes.Add(t.Template);
                tn.Tag = t.TemplateID;
                // Site rows are picked by their TemplateID, using a DataTable filter string.
                foreach (templatesDataSet.siteRow s in ds.site.Select("TemplateID = " + t.TemplateID))
                {
                    // A site node's key and Name are the site name, and its Tag is the SiteID.
                    tn.Nodes.Add(s.Site, s.Site + " (" + s.Type + ")").Tag = s.SiteID;
                }
            }
        }

        private TreeNode SelectedTemplate()
        {
            TreeNode n = treeTemplates.SelectedNode;
            if (n != null && n.Level == 2)
            {
                n = n.Parent;
            }
            return (n != null && n.Level == 1) ? n : null;
        }

        private void viewSiteMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode n = treeTemplates.SelectedNode;
            if (n == null || n.Level != 2)
            {
                return;
            }
            // Site node, template node, group node: the group's Tag is its TemplateDataAccess.
            TemplateDataAccess tda = (TemplateDataAccess)n.Parent.Parent.Tag;
            // The party count is the number of party rows with this SiteID; it sizes the view.
            int nparties = tda.getDataset().party.Select("SiteID = " + n.Tag).Length;
            layoutForm lf = new layoutForm();
            lf.initialize("ViewTemplate", null, null, null, n.Name, n.Parent.Parent.Index == 1, nparties);
            lf.CreateFormView(nparties);
            lf.viewSiteLayout(tda.getDataset(), (int)n.Parent.Tag);
            lf.Show();
        }

        private void deleteTemplateMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode n = SelectedTemplate();
            if (n == null)
            {
                return;
            }
            TemplateDataAccess.TemplateErrCode code = ((TemplateDataAccess)n.Parent.Tag).DeleteTemplate((int)n.Tag);
            if (code != TemplateDataAccess.TemplateErrCode.NoError)
            {
                MessageBox.Show(StringTable.errDeleteTemplateFailed + SiteLayoutHelper.GetErrTypeFromEnum(code), StringTable.msgboxErrTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            FillTemplates();
        }

        private void newTemplateMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode n = treeTemplates.SelectedNode;
            while (n != null && n.Parent != null)
            {
                n = n.Parent;
            }
            // A new template goes into the group of the current selection, or into the user group
            // when nothing is selected.
            EditTemplate((n == null) ? treeTemplates.Nodes[0] : n, null);
        }

        private void editTemplateMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode n = SelectedTemplate();
            if (n == null)
            {
                return;
            }
            // The row is looked up again by ID. Finding none means the tree is out of date, so it
            // is rebuilt instead.
            DataRow[] rows = ((TemplateDataAccess)n.Parent.Tag).getDataset().template.Select("TemplateID = " + n.Tag);
            if (rows.Length == 0)
            {
                MessageBox.Show(StringTable.errTemplateNotFound, StringTable.msgboxErrTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                FillTemplates();
                return;
            }
            EditTemplate(n.Parent, (templatesDataSet.templateRow)rows[0]);
        }

        /// <summary>
        /// A grid of the template's sites: name, type and a Config button that opens layoutForm
        /// "UpdateTemplate" for the row's site.
        /// </summary>
        private void EditTemplate(TreeNode group, templatesDataSet.templateRow row)
        {
            TemplateDataAccess tda = (TemplateDataAccess)group.Tag;
            templatesDataSet ds = tda.getDataset();
            editGeneric = (group.Index == 1);
            editSites = new ArrayList();
            // editSites is filled in the same order as the grid rows, so row i edits editSites[i].
            DataGridView grid = new DataGridView();
            grid.Size = new Size(460, 200);
            grid.Columns.Add("Site", "Site");
            DataGridViewComboBoxColumn type = new DataGridViewComboBoxColumn();
            type.HeaderText = "Type";
            for (int i = 0; i < RmxApi.Site.NUM_SITE_TYPES; i++)
            {
                type.Items.Add(SiteLayoutHelper.GetTypeNameFromSiteType((RmxApi.Site.SiteType)i));
            }
            grid.Columns.Add(type);
            DataGridViewButtonColumn config = new DataGridViewButtonColumn();
            config.Text = "Config";
            config.UseColumnTextForButtonValue = true;
            grid.Columns.Add(config);
            if (row != null)
            {
                foreach (templatesDataSet.siteRow s in ds.site.Select("TemplateID = " + row.TemplateID))
                {
                    ArrayList parties = new ArrayList();
                    templatesDataSet.partyRow[] partyRows = (templatesDataSet.partyRow[])ds.party.Select("SiteID = " + s.SiteID);
                    for (int p = 0; p < partyRows.Length; p++)
                    {
                        // Each party's layout comes from its parent row through the
                        // "partylayout_party" relation, and its cell sources are read for that
                        // arrangement's cell count.
                        templatesDataSet.partylayoutRow l = (templatesDataSet.partylayoutRow)partyRows[p].GetParentRow("partylayout_party");
                        parties.Add(new TempParty(partyRows[p].Party, partyRows[p].Codec, l.ArrangementType,
                            SiteLayoutHelper.GetCellSource(l, SiteLayoutHelper.CellCountInArrangement(l.ArrangementType)),
                            SiteLayoutHelper.GetLayoutControlPosition(p, partyRows.Length)));
                    }
                    editSites.Add(new TempSite(s.SiteID, s.Site, SiteLayoutHelper.GetEnumValueFromSiteType(s.Type), editGeneric, parties));
                    grid.Rows.Add(s.Site, s.Type);
                }
            }
            // The handlers are attached after the rows are loaded, so loading does not run them.
            grid.CellValueChanged += new DataGridViewCellEventHandler(grid_CellValueChanged);
            grid.CellContentClick += new DataGridViewCellEventHandler(grid_CellContentClick);
            grid.UserDeletingRow += new DataGridViewRowCancelEventHandler(grid_UserDeletingRow);

            // The dialog shows the name label and box, then the hint, then the grid.
            ArrayList c = new ArrayList();
            TextBox name = AddField(c, "Template name", (row == null) ? StringTable.enterName : row.Template);
            Label hint = new Label();
            hint.Text = StringTable.hintTxt;
            hint.AutoSize = true;
            c.Add(hint);
            c.Add(grid);
            SaveTemplate(tda, row, c, name, editSites);
        }

        /// <summary>
        /// Brings the row's TempSite to the name and type in the grid: a rename goes through
        /// ReplaceSiteName, a new type through ReplaceSiteType.
        /// </summary>
        private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells (RowIndex -1) are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewRow row = ((DataGridView)sender).Rows[e.RowIndex];
            string name = Convert.ToString(row.Cells[0].Value);
            string type = Convert.ToString(row.Cells[1].Value);
            // A row without a type counts as STANDALONE.
            if (type == "")
            {
                type = SiteLayoutHelper.GetTypeNameFromSiteType(RmxApi.Site.SiteType.STANDALONE);
            }
            // Editing the row just past the known sites creates its TempSite. For example, with 3
            // sites loaded, typing in row 3 appends a site with id -1 and no parties.
            if (e.RowIndex == editSites.Count)
            {
                editSites.Add(new TempSite(-(nextSiteID++), name, SiteLayoutHelper.GetEnumValueFromSiteType(type), editGeneric, new ArrayList()));
            }
            TempSite ts = (TempSite)editSites[e.RowIndex];
            // A site named for the first time has no name to replace in the sources.
            if (ts.name == "")
            {
                ts.name = name;
            }
            else if (SiteLayoutHelper.IsSiteNameChanged(e.RowIndex, editSites, name))
            {
                SiteLayoutHelper.ReplaceSiteName(editSites, ts.name, name, type);
            }
            if (ts.type != SiteLayoutHelper.GetEnumValueFromSiteType(type))
            {
                // A site that has never been configured has no parties to add or drop.
                if (ts.sitepartylist.Count > 0)
                {
                    SiteLayoutHelper.ReplaceSiteType(editSites, e.RowIndex, name, type);
                }
                ts.type = SiteLayoutHelper.GetEnumValueFromSiteType(type);
            }
        }

        /// <summary>
        /// The grid's blank new row has no TempSite. A deleted site is also removed as a source
        /// from the remaining sites.
        /// </summary>
        private void grid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (e.Row.Index < editSites.Count)
            {
                TempSite ts = (TempSite)editSites[e.Row.Index];
                editSites.RemoveAt(e.Row.Index);
                SiteLayoutHelper.RemoveDeletedSiteFromSource(ts.name, SiteLayoutHelper.GetTypeNameFromSiteType(ts.type), editSites);
            }
        }

        /// <summary>
        /// Config: layoutForm "UpdateTemplate" for the row's site, its sources the parties of every
        /// site in the grid.
        /// </summary>
        private void grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the Config button column (index 2) acts, and never on the blank new row.
            if (e.ColumnIndex != 2 || e.RowIndex < 0 || ((DataGridView)sender).Rows[e.RowIndex].IsNewRow)
            {
                return;
            }
            // Runs the change handler first, so the row has a TempSite matching the grid's current
            // name and type before it is read.
            grid_CellValueChanged(sender, e);
            // A site without a name has nothing to configure.
            if (((TempSite)editSites[e.RowIndex]).name == "")
            {
                return;
            }
            TempSite ts = (TempSite)editSites[e.RowIndex];
            ArrayList siteList = new ArrayList();
            // id starts at 1 and goes by ref through each CreateConfSite call.
            int id = 1;
            foreach (TempSite s in editSites)
            {
                // One ConfSite per grid site is built from its type's mode and party count, so
                // layoutForm can offer the parties of every site as sources.
                siteList.Add(ConfSite.CreateConfSite("", s.name, RmxApi.Site.getTelepresenceMode(s.type), RmxApi.Site.getNumParties(s.type), ref id));
            }
            layoutForm lf = new layoutForm();
            lf.SID = ts.id;
            lf.tempPartyList = ts.sitepartylist;
            lf.initialize("UpdateTemplate", null, null, siteList, ts.name, ts.generic, 0);
            lf.CreateFormView(lf.NumberOfEndpoints);
            // The handler writes into the list captured here. ShowDialog keeps the grid dialog
            // waiting until layoutForm closes.
            ArrayList list = editSites;
            lf.OnLayoutFormClosed += delegate(object s, layoutForm.layoutFormClosedEventArgs ev) { KeepSite(list, ev); };
            lf.ShowDialog();
        }

        #endregion

        #region Settings and About

        /// <summary>
        /// TemplatePage (local or shared template file), disconnected sites and reconnect, saved
        /// through MCULoginSettings.
        /// </summary>
        private void settingsMenuItem_Click(object sender, EventArgs e)
        {
            TemplatePage page = new TemplatePage();
            // The path value "default" stands for the local template file; any other value is a
            // shared path.
            bool shared = settings.GetTemplateFilePath() != "default";
            page.rbtnFileLocal.Checked = !shared;
            page.rbtnFileShare.Checked = shared;
            if (shared)
            {
                page.tboxPath.Text = page.filepath = settings.GetTemplateFilePath();
            }
            ArrayList c = new ArrayList();
            c.Add(page);
            CheckBox disc = AddCheck(c, "Include disconnected sites", settings.GetDisconnectedSiteSetting());
            CheckBox reconnect = AddCheck(c, "Reconnect to MCUs automatically", settings.IsReconnect());
            if (!ShowDialog(StringTable.mainFormTitle, c))
            {
                return;
            }
            // Choosing local stores "default" again, whatever is in the path box.
            settings.SetTemplateFilePath(page.rbtnFileShare.Checked ? page.tboxPath.Text : "default");
            settings.SetDisconnectedSiteSetting(disc.Checked);
            // SaveMcu also stores the reconnect flag, so it is saved along with the MCU list.
            settings.SaveMcu(mcuList, reconnect.Checked);
            // The new reconnect flag reaches every live API, and each conference's sites are
            // listed again under the new disconnected-site setting.
            foreach (TreeNode n in treeMcu.Nodes)
            {
                ((RmxApi.RmxApi)n.Tag).AutoReconnect = reconnect.Checked;
                foreach (TreeNode confNode in n.Nodes)
                {
                    FillSites(confNode);
                }
            }
            FillTemplates();
        }

        private void aboutMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(StringTable.mainFormTitle + "\nVersion " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, StringTable.aboutTxt,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region Dialogs built in code

        /// <summary>
        /// Adds a label and then a text box, naming the box after the label. The box is returned so
        /// the caller can read it after the dialog closes.
        /// </summary>
        private static TextBox AddField(ArrayList controls, string label, string text)
        {
            Label l = new Label();
            l.Text = label;
            l.AutoSize = true;
            TextBox t = new TextBox();
            t.Name = label;
            t.Text = text;
            t.Width = 240;
            controls.Add(l);
            controls.Add(t);
            return t;
        }

        private static CheckBox AddCheck(ArrayList controls, string text, bool value)
        {
            CheckBox cb = new CheckBox();
            cb.Text = text;
            cb.Checked = value;
            cb.AutoSize = true;
            controls.Add(cb);
            return cb;
        }

        /// <summary>
        /// Shows the controls one under another above OK and Cancel; true when OK is clicked.
        /// </summary>
        private static bool ShowDialog(string title, ArrayList controls)
        {
            Form f = new Form();
            FlowLayoutPanel p = new FlowLayoutPanel();
            p.FlowDirection = FlowDirection.TopDown;
            p.AutoSize = true;
            // Every entry in controls must be a Control, or the typed ToArray throws.
            p.Controls.AddRange((Control[])controls.ToArray(typeof(Control)));
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            p.Controls.Add(ok);
            p.Controls.Add(cancel);
            f.Controls.Add(p);
            f.Text = title;
            f.AcceptButton = ok;
            f.CancelButton = cancel;
            f.AutoSize = true;
            f.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            f.FormBorderStyle = FormBorderStyle.FixedDialog;
            f.StartPosition = FormStartPosition.CenterParent;
            // The form has no owner given, so it is shown modally against the active window.
            bool result = (f.ShowDialog() == DialogResult.OK);
            // The controls outlive the dialog, so it can be shown again with what was entered.
            p.Controls.Clear();
            f.Dispose();
            return result;
        }

        #endregion
    }
}
