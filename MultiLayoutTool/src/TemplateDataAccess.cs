using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MultiLayoutTool
{
    /// <summary>
    /// A template file (the user's or the generic one) and its dataset. Every change locks the
    /// file, reads it again so that what other writers saved is kept, makes the change and writes
    /// the file back. A change another writer makes is read into the dataset when the file lock
    /// reports it.
    /// </summary>
    class TemplateDataAccess
    {
        public enum TemplateErrCode { NoError, LockFailed, Dirty, Exception, ExceptionReading, ExceptionWriting };

        private static TemplateDataAccess userInstance;
        private static TemplateDataAccess genericInstance;

        private templatesDataSet ds = new templatesDataSet();
        private FileLock fileLock;
        private string folder;
        /// <summary>
        /// Templates that another writer changed after this program last read or saved them.
        /// Saving one of them answers Dirty once.
        /// </summary>
        private List<int> changedByOthers = new List<int>();

        public static TemplateDataAccess getUserTemplateInstance()
        {
            return getInstance(ref userInstance, StringTable.filename);
        }

        public static TemplateDataAccess getGenericTemplateInstance()
        {
            return getInstance(ref genericInstance, StringTable.genericTemplateFilename);
        }

        /// <summary>
        /// The file is in the user data folder, or in the folder of the shared template file the
        /// settings name ("default" means local). When that setting changes, the new file is used.
        /// </summary>
        private static TemplateDataAccess getInstance(ref TemplateDataAccess instance, string name)
        {
            MCULoginSettings settings = (MCULoginSettings)MCULoginSettings.Restore();
            string path = (settings == null) ? "default" : settings.GetTemplateFilePath();
            string folder = (path == "default") ? UserSettings.getUserDataPath() : Path.GetDirectoryName(path);

            if (instance == null || instance.folder != folder)
            {
                if (instance != null)
                {
                    instance.fileLock.Dispose();
                }
                instance = new TemplateDataAccess(folder, name);
            }
            return instance;
        }

        /// <summary>
        /// Stops watching the template files when the program ends: under Mono a watcher's thread
        /// would keep the process from ending.
        /// </summary>
        public static void Close()
        {
            foreach (TemplateDataAccess instance in new TemplateDataAccess[] { userInstance, genericInstance })
            {
                if (instance != null)
                {
                    instance.fileLock.Dispose();
                }
            }
            userInstance = null;
            genericInstance = null;
        }

        private TemplateDataAccess(string folder, string name)
        {
            this.folder = folder;
            if (!File.Exists(folder + "\\" + name))
            {
                Logger.Write(StringTable.errTemplateFileMissing + folder + "\\" + name);
                ds.WriteXml(folder + "\\" + name);
            }
            fileLock = new FileLock(folder, name);
            fileLock.OnFileReadEvent += new FileLock.fileReadEvent(fileLock_OnFileReadEvent);
            Save(-1, null);
        }

        public templatesDataSet getDataset()
        {
            return ds;
        }

        public TemplateErrCode AddTemplate(string name, string description, ArrayList tempSiteList)
        {
            return Save(-1, delegate
            {
                DataRow template = ds.template.NewRow();
                template["Template"] = name;
                template["Description"] = description;
                template["Generic"] = (fileLock.FileName == StringTable.genericTemplateFilename);
                ds.template.Rows.Add(template);
                AddSites((int)template["TemplateID"], tempSiteList);
            });
        }

        /// <summary>
        /// Gives the template new name, description and sites; Dirty when another writer changed
        /// or deleted it meanwhile (the dataset then holds their version).
        /// </summary>
        public TemplateErrCode UpdateTemplate(int templateID, string name, string description, ArrayList tempSiteList)
        {
            return Save(templateID, delegate
            {
                DataRow template = ds.template.Select("TemplateID = " + templateID)[0];
                template["Template"] = name;
                template["Description"] = description;
                DeleteSites(templateID);
                AddSites(templateID, tempSiteList);
            });
        }

        public TemplateErrCode DeleteTemplate(int templateID)
        {
            return Save(-1, delegate
            {
                DeleteSites(templateID);
                foreach (DataRow template in ds.template.Select("TemplateID = " + templateID))
                {
                    template.Delete();
                }
            });
        }

        /// <summary>
        /// Locks the file and reads it into the dataset. Then Dirty when the template templateID
        /// (-1: none) is not as this program last had it; else the change (null: none) is made and
        /// the file written.
        /// </summary>
        private TemplateErrCode Save(int templateID, Action change)
        {
            // The file first: a delayed read holds it while it waits for this object.
            FileStream fs = fileLock.Lock();
            if (fs == null)
            {
                return TemplateErrCode.LockFailed;
            }
            lock (this)
            {
                TemplateErrCode err = TemplateErrCode.ExceptionReading;
                try
                {
                    string before = TemplateText(templateID);
                    Read(fs);
                    bool changed = changedByOthers.Remove(templateID);
                    if (templateID != -1 && (changed || before != TemplateText(templateID) || ds.template.Select("TemplateID = " + templateID).Length == 0))
                    {
                        return TemplateErrCode.Dirty;
                    }
                    if (change != null)
                    {
                        err = TemplateErrCode.Exception;
                        change();
                        ds.AcceptChanges();
                        err = TemplateErrCode.ExceptionWriting;
                        fs.SetLength(0);
                        ds.WriteXml(fs);
                    }
                    err = TemplateErrCode.NoError;
                }
                catch (Exception e)
                {
                    Logger.Write("Template file " + fileLock.FileName + ": " + SiteLayoutHelper.GetErrTypeFromEnum(err) + " " + e.Message);
                    if (err == TemplateErrCode.Exception)
                    {
                        ds.RejectChanges();
                    }
                }
                finally
                {
                    fileLock.Unlock();
                }
                return err;
            }
        }

        /// <summary>
        /// Another writer changed the file: its content replaces the dataset's, and the templates
        /// it changed are remembered.
        /// </summary>
        private void fileLock_OnFileReadEvent(object sender, FileLock.fileReadEventArgs ev)
        {
            lock (this)
            {
                try
                {
                    List<int> ids = ds.template.Rows.Cast<DataRow>().Select(r => (int)r["TemplateID"]).ToList();
                    List<string> before = ids.ConvertAll(TemplateText);
                    Read(ev.FS);
                    for (int i = 0; i < ids.Count; i++)
                    {
                        if (before[i] != TemplateText(ids[i]))
                        {
                            changedByOthers.Add(ids[i]);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Write("Reading template file " + fileLock.FileName + " failed: " + e.Message);
                }
                finally
                {
                    fileLock.Unlock();
                }
            }
        }

        private void Read(FileStream fs)
        {
            ds.Clear();
            fs.Position = 0;
            if (fs.Length > 0)
            {
                ds.ReadXml(fs, XmlReadMode.IgnoreSchema);
            }
            ds.AcceptChanges();
        }

        /// <summary>
        /// All values of a template's rows, to tell whether it changed.
        /// </summary>
        private string TemplateText(int templateID)
        {
            StringBuilder text = new StringBuilder();
            foreach (DataRow template in ds.template.Select("TemplateID = " + templateID))
            {
                text.AppendLine(string.Join("|", template.ItemArray));
            }
            foreach (templatesDataSet.siteRow site in ds.site.Select("TemplateID = " + templateID))
            {
                text.AppendLine(string.Join("|", site.ItemArray));
                foreach (DataRow party in ds.party.Select("SiteID = " + site.SiteID))
                {
                    text.AppendLine(string.Join("|", party.ItemArray) + "|" + string.Join("|", party.GetParentRow("partylayout_party").ItemArray));
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// A site row per TempSite, and a party row and its layout row per TempParty, the parties
        /// in codec order: layoutForm.viewSiteLayout shows row p as party p.
        /// </summary>
        private void AddSites(int templateID, ArrayList tempSiteList)
        {
            foreach (TempSite tempSite in tempSiteList)
            {
                DataRow site = ds.site.Rows.Add(null, templateID, tempSite.name, SiteLayoutHelper.GetTypeNameFromSiteType(tempSite.type));
                foreach (TempParty tempParty in tempSite.sitepartylist.Cast<TempParty>().OrderBy(p => p.codec))
                {
                    DataRow layout = ds.partylayout.NewRow();
                    layout["ArrangementType"] = tempParty.layout;
                    for (int i = 0; i < tempParty.sources.Length; i++)
                    {
                        layout["CellSource" + (i + 1)] = tempParty.sources[i];
                    }
                    ds.partylayout.Rows.Add(layout);
                    ds.party.Rows.Add(site["SiteID"], tempParty.partyname, tempParty.codec, layout["LayoutID"]);
                }
            }
        }

        private void DeleteSites(int templateID)
        {
            foreach (templatesDataSet.siteRow site in ds.site.Select("TemplateID = " + templateID))
            {
                foreach (DataRow party in ds.party.Select("SiteID = " + site.SiteID))
                {
                    DataRow layout = party.GetParentRow("partylayout_party");
                    party.Delete();
                    layout.Delete();
                }
                site.Delete();
            }
        }
    }
}
