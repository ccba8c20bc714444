/*
 * Moves dive-log data between the handheld's SQL Server CE database and a desktop through two XML
 * files in the sync folder under Program.Path. ProcessDesktopData loads desktop.xml, applies its
 * deletes, then passes each entity section's "new" entries to SaveSyncNew and its "update" entries
 * to SaveSyncUpdate on a freshly built per-entity object. SendData works the other way: it writes
 * pending Delete_tab rows, each table's highest id and every row whose LastUpdated is later than
 * the stored last-sync time into pocketpc.xml. Both directions add one entry per handled row to
 * the SyncResults kept in the sync field, which Results exposes and ResetResults replaces. Small
 * flags for desktop running state, desktop status and handheld status are kept as registry strings
 * through PPCRegistry.
 */
using System;
using System.Xml;
using System.Text;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using OpenNETCF.Win32;

namespace Selmerix.DiveAssistant.PocketPC
{
    /// <summary>
    /// Holds no database connection or file handle of its own: every query and statement goes
    /// through the static PPCConnection helpers, and the only state an instance keeps between calls
    /// is its results collection.
    /// </summary>
    public class PPCSync
    {
        #region Fields
        /// <summary>
        /// Shared by both directions. ProcessDesktopData and SendData each pass this same object to
        /// their helper methods as the results argument, so one instance can gather download and
        /// upload entries together until ResetResults swaps in a new one.
        /// </summary>
        protected SyncResults sync;
        #endregion

        #region Constructors
        /// <summary>
        /// Creating the results object here means Results never returns null, even before any sync
        /// method has run.
        /// </summary>
        public PPCSync()
        {
            sync = new SyncResults();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Replaces the collection rather than emptying it. A caller that kept the object returned
        /// by Results earlier still holds the old entries, and later sync calls write only to the
        /// new object.
        /// </summary>
        public void ResetResults()
        {
            sync = new SyncResults();
        }

        #region Properties

        /// <summary>
        /// Returns the live object and not a copy, so entries added by later calls show up in a
        /// reference taken before them.
        /// </summary>
        public SyncResults Results
        {
            get
            {
                return sync;
            }
        }
        #endregion
        #region General methods
        /// <summary>
        /// Returns the cut-off time that SendData hands to every loader as syncDate. Each loader
        /// keeps only rows whose LastUpdated is strictly later than this value.
        /// </summary>
        public DateTime lastSynced()
        {
            string strLastSynced;

            // The stored text comes back from Program.LastSynchronized, which UpdateLastSynced
            // writes using Connection.DateString.
            strLastSynced = Program.LastSynchronized;

            DateTime retDateTime;

            if (strLastSynced == "" && strLastSynced == null)
            {
                retDateTime = new DateTime(2000, 1, 1, 0, 0, 0);
            }
            else
            {
                try
                {
                    // DateTime.Parse follows the current culture. If the stored text is null,
                    // empty or in a form it cannot read, it throws and the catch below takes over.
                    retDateTime = DateTime.Parse(strLastSynced);
                }
                catch
                {
                    // On any parse failure the fixed fallback time is used, so the next SendData
                    // picks up every row updated after it. In practice that is a full resend, not
                    // an incremental one.
                    retDateTime = new DateTime(2000, 1, 1, 0, 0, 0);
                }
            }
            // A value that parses keeps the stored local time. Nothing converts it to or from UTC.
            return retDateTime;
        }

        /// <summary>
        /// Stamps the current local time as the new cut-off. On the next SendData, any row whose
        /// LastUpdated is at or before this stamp is left out by the loaders' strict greater-than
        /// filter.
        /// </summary>
        public void UpdateLastSynced()
        {
            DateTime tNow = DateTime.Now;
            // The text must read back through DateTime.Parse in lastSynced. If
            // Connection.DateString ever produced text it cannot parse, every later sync would
            // fall back to the fixed time and resend all rows.
            Program.LastSynchronized = Connection.DateString(tNow);
        }

        /// <summary>
        /// Empties the table that loadDeleteXML reads. If this runs before SendData, the uploaded
        /// deletes section is empty. If it does not run after a send, the same deletes go out again
        /// next time.
        /// </summary>
        public void ClearDelete()
        {
            string delstatement;
            // There is no WHERE clause, so every pending delete row is removed, whatever its type
            // or id.
            delstatement = "DELETE FROM Delete_tab";

            PPCConnection.RunStatement(delstatement);
        }

        public void SetPocketPCStatus(int dStatus)
        {
            // The integer is stored as its decimal text, for example 2 is stored as "2", under the
            // "PocketPC Status" value name.
            PPCRegistry.setDAValue("PocketPC Status", dStatus.ToString());
        }

        /// <summary>
        /// Indicates that the desktop is running
        /// </summary>
        /// <param name="status"></param>
        public void SetDesktopRunning(bool status)
        {
            // bool.ToString gives "True" or "False" with a capital letter. isDesktopRunning
            // lowercases before comparing, so both spellings are read correctly.
            PPCRegistry.setDAValue("Desktop Running", status.ToString());
        }

        /// <summary>
        /// Checks if the desktop is running
        /// </summary>
        /// <returns></returns>
        public bool isDesktopRunning()
        {
            string strDesktopSatus;

            // Null means the value has never been written or could not be read, and the branch
            // below treats it as not running.
            strDesktopSatus = PPCRegistry.getDAValue("Desktop Running");

            try
            {
                if (strDesktopSatus == null)
                {
                    return false;
                }
                else
                {
                    // Worked example: SetDesktopRunning(true) stores "True", ToLower turns it into
                    // "true", and the method returns true. Any other text, such as "1" or "yes",
                    // returns false.
                    if (strDesktopSatus.ToLower() == "true")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
                // Any exception while checking also counts as not running, so callers get a plain
                // boolean and never have to handle an error.
                return false;
            }
        }

        public void SetDesktopStatus(int dStatus)
        {
            // Written as decimal text. GetDesktopStatus parses it back with int.Parse and returns
            // -100 when that fails.
            PPCRegistry.setDAValue("Desktop Status", dStatus.ToString());
        }

        /// <summary>
        /// Process data sent from the Desktop
        /// </summary>
        /// <returns></returns>
        public bool ProcessDesktopData()
        {
            // A single try covers the whole import. The first exception stops every step that has
            // not yet run, but database writes already made by earlier steps are kept.
            try
            {

                // The DOM is built in memory, so the whole desktop.xml file is held in memory
                // while it is processed.
                XmlDocument xDoc = new XmlDocument();
                // Clearing the resolver stops Load from fetching external DTDs or entities named
                // in the file; only the file's own content is parsed.
                xDoc.XmlResolver = null;

                // Reads sync\desktop.xml under Program.Path. If the file is missing or is not
                // well-formed XML, Load throws and the method returns false before any table is
                // touched.
                xDoc.Load(Path.Combine(Program.Path, "sync", "desktop.xml"));

                // Get root node of xml
                XmlNode xn = xDoc["divelog"];


                // Deletes run first. An id that appears both under deletes and in a new or update
                // list is therefore removed before its save runs. Each step reads its own child
                // section of divelog; if a section is absent, the indexer returns null and the
                // exception ends the run here.
                DeleteData(xn, sync);
                // Divers are saved before the emergency, buddy, location and qualification steps
                // whose entries carry diver ids.
                SaveDiverXML(xn, sync);
                // Emergency entries use the diver id as their own id, so they are handled right
                // after the divers.
                SaveEmergencyXML(xn, sync);
                SaveBuddyXML(xn, sync);
                // Locations come before dive sites, and dive-site entries carry a location_id.
                SaveLocation(xn, sync);
                SaveDiveSite(xn, sync);
                SaveDiverQualificationsXML(xn, sync);
                SaveDiveKitXML(xn, sync);
                SaveDiveKitHistoryXML(xn, sync);
                // Dives come after kits and kit history and before the steps whose entries carry a
                // dive id: deco stops, signatures, gas mixes, GPS points and kit-dive links.
                SaveDive(xn, sync);
                SaveDecoStopsXML(xn, sync);
                SaveSignature(xn, sync);
                SaveGasMix(xn, sync);
                SaveWeight(xn, sync);
                SaveOperator(xn, sync);
                SaveGPS(xn, sync);
                // Kit-dive links are the last section, after both the kits and the dives they pair
                // have been processed.
                SaveKitDive(xn, sync);

                // True only means every section was read without an exception. A save that
                // returned false is recorded as a false entry in the results and does not change
                // this return value.
                return true;

            }
            catch (Exception ex)
            {
                // ex.ToString writes the exception type, message and stack trace to the log; the
                // caller only receives false.
                Log.WriteLog("PPCSync", "ProcessDesktopData", ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Delete data that was deleted on the Desktop
        /// </summary>
        /// <param name="xmlDiveLogNode">The divelog node on XML doc</param>
        /// <param name="results">Sync Results</param>
        public void DeleteData(XmlNode xmlDiveLogNode, SyncResults results)
        {
            int id;
            string type;
            XmlNode xmlTemp;

            // get deletes sections
            XmlNode xmlDeleteNode = xmlDiveLogNode["deletes"];

            // If desktop.xml has no deletes element, xmlDeleteNode is null and this line throws.
            // ProcessDesktopData then logs the error and skips all the save steps.
            XmlNodeList xmlDeleteList = xmlDeleteNode.ChildNodes;

            // Every child must contain a type element and an id element. A missing element causes
            // a NullReferenceException, and non-numeric id text causes a FormatException; either
            // one ends the loop, and deletes later in the list are not applied.
            foreach (XmlNode xnDelete in xmlDeleteList)
            {
                xmlTemp = xnDelete["type"];
                type = xmlTemp.InnerText;
                xmlTemp = xnDelete["id"];
                // Example: <id>12</id> gives id 12, which is then joined directly into the WHERE
                // clauses below.
                id = int.Parse(xmlTemp.InnerText);

                string strDelete;

                // The type text is matched exactly and is case-sensitive. A value with no matching
                // case, such as "diver", deletes nothing and adds no result.
                switch(type)
                {
                    // A diver delete also removes rows keyed by the same DiverId in Emergency_tab
                    // and DiveAlert_tab.
                    case "Diver":

                        strDelete = "DELETE FROM Divers_tab WHERE DiverId=" + id;
                        PPCConnection.RunStatement(strDelete);
                        // Emergency rows are keyed by the diver id, the same value
                        // SaveEmergencyXML stores as both ID and DiverId.
                        strDelete = "DELETE FROM Emergency_tab WHERE  DiverId=" + id;
                        PPCConnection.RunStatement(strDelete);
                        strDelete = "DELETE FROM DiveAlert_tab WHERE DiverId=" + id;
                        PPCConnection.RunStatement(strDelete);

                        // Results are added with a true flag whatever RunStatement did. One entry
                        // is recorded for the diver and one for the emergency row; none is
                        // recorded for the DiveAlert_tab delete.
                        results.AddResult(true, id, "DiverID: " + id, "Diver", "Delete", "Download");
                        results.AddResult(true, id, "EmergencyID: " + id, "Emergency", "Delete", "Download");
                        break;

                    case "Buddy":
                        // Buddy rows are matched on their own Id column and not on the diver.
                        strDelete = "DELETE FROM BuddyList_tab WHERE Id=" + id;
                        PPCConnection.RunStatement(strDelete);

                        results.AddResult(true, id, "BuddyID: " + id, "Buddy", "Delete", "Download");
                        break;

                    case "DecoStop":
                        // Removes a single deco stop by its own id. The other stops of the same
                        // dive are not affected.
                        strDelete = "DELETE FROM DecoStops_tab WHERE Id=" + id;
                        PPCConnection.RunStatement(strDelete);

                        results.AddResult(true, id, "DecoStopID: " + id, "DecoStop", "Delete", "Download");
                        break;

                    case "Kit":
                        // Only the kit row itself is deleted here. Service history rows that
                        // reference the kit are left in DiveKitServiceHistory_tab.
                        strDelete = "DELETE FROM DiveKit_tab WHERE KitId=" + id;
                        PPCConnection.RunStatement(strDelete);

                        results.AddResult(true, id, "Kit: " + id, "Kit", "Delete", "Download");
                        break;

                    case "Dive":

                        // A dive delete takes three tables with it: the dive itself, the
                        // DiveSignature_tab row with the same Id, and every KitDive_tab link with
                        // that DiveID.
                        strDelete = "DELETE FROM Dives_tab WHERE DiveId=" + id;
                        PPCConnection.RunStatement(strDelete);
                        // The signature row is looked up with the dive's id as its own Id, which
                        // matches how signature ids are used in SaveSignature and
                        // LoadDiveSignatureXML.
                        strDelete = "DELETE FROM DiveSignature_tab WHERE Id=" + id;
                        PPCConnection.RunStatement(strDelete);
                        // The kit-dive links are removed by DiveID, so the links to all kits used
                        // on that dive go.
                        strDelete = "DELETE FROM KitDive_tab WHERE DiveID=" + id;
                        PPCConnection.RunStatement(strDelete);

                        results.AddResult(true, id, "DiveID: " + id, "Dive", "Delete", "Download");
                        results.AddResult(true, id, "Signature: " + id, "Signature", "Delete", "Download");
                        break;

                    case "KitHistory":
                        // The id is matched against ServiceId, the history entry's own key, not
                        // the KitId of the kit it belongs to.
                        strDelete = "DELETE FROM DiveKitServiceHistory_tab WHERE ServiceId=" + id;
                        PPCConnection.RunStatement(strDelete);

                        results.AddResult(true, id, "KitHistoryID: " + id, "KitHistory", "Delete", "Download");
                        break;

                    case "Location":
                        // A location delete also removes every dive site whose LocationId equals
                        // the id, but only a location entry is recorded in the results.
                        strDelete = "DELETE FROM Locations_tab WHERE LocationId=" + id;
                        PPCConnection.RunStatement(strDelete);
                        // The dive sites are matched on LocationId. Dive-site ids do not play a
                        // part in this statement.
                        strDelete = "DELETE FROM DiveSites_tab WHERE LocationId=" + id;
                        PPCConnection.RunStatement(strDelete);

                        results.AddResult(true, id, "LocationID: " + id, "Location", "Delete", "Download");
                        break;

                    case "DiveSite":
                        // Removes one dive site by its own DiveSiteID. The parent location is
                        // kept.
                        strDelete = "DELETE FROM DiveSites_tab WHERE DiveSiteID=" + id;
                        PPCConnection.RunStatement(strDelete);

                        results.AddResult(true, id, "DiveSiteID: " + id, "DiveSite", "Delete", "Download");
                        break;

                    case "Qualification":
                        // Matches qualificationId in DiverQualification_tab, the table
                        // SaveDiverQualificationsXML writes to.
                        strDelete = "DELETE FROM DiverQualification_tab WHERE qualificationId=" + id;
                        PPCConnection.RunStatement(strDelete);

                        results.AddResult(true, id, "QualificationID: " + id, "Qualification", "Delete", "Download");
                        break;

                    case "Air":
                        // The "Air" type removes a row from GasMixes_tab by CylinderId, and the
                        // result is recorded under the GasMix label.
                        strDelete = "DELETE FROM GasMixes_tab WHERE CylinderId=" + id;
                        PPCConnection.RunStatement(strDelete);

                        results.AddResult(true, id, "TankID: " + id, "GasMix", "Delete", "Download");
                        break;

                    case "Weighting":
                        // Weight rows are matched on their ID column.
                        strDelete = "DELETE FROM Weight_tab WHERE ID=" + id;
                        PPCConnection.RunStatement(strDelete);

                        results.AddResult(true, id, "WeightID: " + id, "Weight", "Delete", "Download");
                        break;

                    case "GPS":
                        // GPS rows are matched on their ID column.
                        strDelete = "DELETE FROM GPS_tab WHERE ID=" + id;
                        PPCConnection.RunStatement(strDelete);

                        results.AddResult(true, id, "GPSID: " + id, "GPS", "Delete", "Download");
                        break;

                    case "Operator":
                        // Operator rows are matched on their ID column.
                        strDelete = "DELETE FROM Operators_tab WHERE ID=" + id;
                        PPCConnection.RunStatement(strDelete);

                        results.AddResult(true, id, "OperatorID: " + id, "Operator", "Delete", "Download");
                        break;

                    case "DiveKit":
                        // For this type the id is compared with DiveID, so every KitDive_tab link
                        // belonging to the dive with that id is removed.
                        strDelete = "DELETE FROM KitDive_tab WHERE DiveID=" + id;
                        PPCConnection.RunStatement(strDelete);

                        results.AddResult(true, id, "DiveKitID: " + id, "DiveKit", "Delete", "Download");
                        break;

                }
            }
        }



        /// <summary>
        /// Saves Diver XML file
        /// </summary>
        /// <param name="xmlDiveLogNode">Inner XML doc of divelog</param>
        /// <param name="results">Sync Results</param>
        public void SaveDiverXML(XmlNode xmlDiveLogNode, SyncResults results)
        {
            // get new divers section
            XmlNode xmlDriversNode = xmlDiveLogNode["divers"];
            // Both a new child and an update child must exist under divers. If either is missing,
            // the ChildNodes access throws and ProcessDesktopData stops.
            XmlNode xmlNewDiversNode = xmlDriversNode["new"];
            XmlNodeList xmlNewList = xmlNewDiversNode.ChildNodes;

            // One variable is reused for each entry, but a new instance is assigned every time, so
            // no value carries over from one diver to the next.
            PPCDiver ppcDiver;

            int nID;
            string strName;
            string strUnit;
            string strDefTable;
            bool bAutoCalc;
            bool bDeco;
            bool bGas;
            int iAlert;
            string strAlertDays;
            bool bDailyAlert;
            bool bSupportLock;
            string strDiveTime;
            string strDives;
            DateTime dtLastUpdated;

            // Each diver element must have every child read below. The first one missing or
            // unparseable throws out of this method, and divers later in the list are not saved.
            foreach (XmlNode xmlNodeDiver in xmlNewList)
            {
                ppcDiver = new PPCDiver();

                XmlNode xn = xmlNodeDiver["id"];

                // int.Parse accepts optional whitespace and a sign and nothing else. For example,
                // "7" works, while an empty string throws a FormatException.
                nID = int.Parse(xn.InnerText);
                xn = xmlNodeDiver["name"];
                strName = xn.InnerText;
                xn = xmlNodeDiver["unit"];
                strUnit = xn.InnerText;
                xn = xmlNodeDiver["table"];
                strDefTable = xn.InnerText;
                xn = xmlNodeDiver["autocalc"];
                // bool.Parse ignores case and surrounding whitespace, so the "True" and "False"
                // text written by bool.ToString on the other side parses back correctly.
                bAutoCalc = bool.Parse(xn.InnerText);
                xn = xmlNodeDiver["deco"];
                bDeco = bool.Parse(xn.InnerText);
                xn = xmlNodeDiver["gas"];
                bGas = bool.Parse(xn.InnerText);
                xn = xmlNodeDiver["alert"];
                // The alert value is a whole number. Alert days are kept as free text and are not
                // checked here.
                iAlert = int.Parse(xn.InnerText);
                xn = xmlNodeDiver["alertdays"];
                strAlertDays = xn.InnerText;
                xn = xmlNodeDiver["alertdaily"];
                bDailyAlert = bool.Parse(xn.InnerText);
                ppcDiver.ConfirmSave = false;
                xn = xmlNodeDiver["supportlock"];
                bSupportLock = bool.Parse(xn.InnerText);
                xn = xmlNodeDiver["divetime"];
                strDiveTime = xn.InnerText;
                xn = xmlNodeDiver["dives"];
                strDives = xn.InnerText;
                xn = xmlNodeDiver["lastupdated"];
                // The last-updated text is parsed with the current culture, so both sides must use
                // a date format that this device's culture can read.
                dtLastUpdated = DateTime.Parse(xn.InnerText);

                // All values are parsed into locals first and only then copied onto the object, so
                // a parse failure happens before the object is filled in and before any save is
                // attempted.
                ppcDiver.ID = nID;
                ppcDiver.DiverName = strName;
                ppcDiver.Unit = strUnit;
                ppcDiver.DefaultTable = strDefTable;
                ppcDiver.AutoCalc = bAutoCalc;
                ppcDiver.Deco = bDeco;
                ppcDiver.Gas = bGas;
                ppcDiver.Alert = iAlert;
                ppcDiver.AlertDays = strAlertDays;
                ppcDiver.AlertDaily = bDailyAlert;
                ppcDiver.SupportLock = bSupportLock;
                ppcDiver.DiveTime = strDiveTime;
                ppcDiver.Dives = strDives;
                ppcDiver.LastUpdated = dtLastUpdated;

                // The boolean from SaveSyncNew becomes the success flag of the result entry. Its
                // description is "Diver:" followed by the diver's name.
                if (!ppcDiver.SaveSyncNew())
                {
                    // A failed insert is only recorded; processing goes on with the next diver.
                    results.AddResult(false, ppcDiver.ID, "Diver:" + ppcDiver.DiverName, "Diver", "Insert", "Download");
                }
                else
                {
                    results.AddResult(true, ppcDiver.ID, "Diver:" + ppcDiver.DiverName, "Diver", "Insert", "Download");
                }

            }

            // The update branch reads fewer children than the new branch. supportlock, divetime
            // and dives are not read, so those properties keep whatever value a new PPCDiver holds
            // when SaveSyncUpdate runs.
            XmlNode xmlUpdatedDiversNode = xmlDriversNode["update"];
            xmlNewList = xmlUpdatedDiversNode.ChildNodes;
            // Reuses xmlNewList for the update children. From here on the variable no longer
            // refers to the new entries.
            foreach (XmlNode xmlNodeDiver in xmlNewList)
            {
                ppcDiver = new PPCDiver();

                XmlNode xn = xmlNodeDiver["id"];

                nID = int.Parse(xn.InnerText);
                xn = xmlNodeDiver["name"];
                strName = xn.InnerText;
                xn = xmlNodeDiver["unit"];
                strUnit = xn.InnerText;
                xn = xmlNodeDiver["table"];
                strDefTable = xn.InnerText;
                xn = xmlNodeDiver["autocalc"];
                bAutoCalc = bool.Parse(xn.InnerText);
                xn = xmlNodeDiver["deco"];
                bDeco = bool.Parse(xn.InnerText);
                xn = xmlNodeDiver["gas"];
                bGas = bool.Parse(xn.InnerText);
                xn = xmlNodeDiver["alert"];
                iAlert = int.Parse(xn.InnerText);
                xn = xmlNodeDiver["alertdays"];
                strAlertDays = xn.InnerText;
                xn = xmlNodeDiver["alertdaily"];
                bDailyAlert = bool.Parse(xn.InnerText);
                // Setting ConfirmSave between the reads has no effect on parsing; the property is
                // simply assigned false before the save, as in the insert loop.
                ppcDiver.ConfirmSave = false;
                xn = xmlNodeDiver["lastupdated"];
                dtLastUpdated = DateTime.Parse(xn.InnerText);

                ppcDiver.ID = nID;
                ppcDiver.DiverName = strName;
                ppcDiver.Unit = strUnit;
                ppcDiver.DefaultTable = strDefTable;
                ppcDiver.AutoCalc = bAutoCalc;
                ppcDiver.Deco = bDeco;
                ppcDiver.Gas = bGas;
                ppcDiver.Alert = iAlert;
                ppcDiver.AlertDays = strAlertDays;
                ppcDiver.AlertDaily = bDailyAlert;
                ppcDiver.LastUpdated = dtLastUpdated;

                // The same flag is set on the update path; the description text here has a space
                // after "Diver:", unlike the insert text.
                if (!ppcDiver.SaveSyncUpdate())
                {
                    results.AddResult(false, ppcDiver.ID, "Diver: " +  ppcDiver.DiverName, "Diver", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, ppcDiver.ID, "Diver: " + ppcDiver.DiverName, "Diver", "Update", "Download");
                }

            }
        }

        /// <summary>
        /// Imports emergency details, one record per diver, from the emergencies section. The new
        /// and update branches read exactly the same children.
        /// </summary>
        public void SaveEmergencyXML(XmlNode xmlDiveLogNode, SyncResults results)
        {
            // A missing emergencies element makes the next line throw.
            XmlNode xmlEmergenciesNode = xmlDiveLogNode["emergencies"];
            XmlNode xmlTempNode = xmlEmergenciesNode["new"];
            XmlNodeList xmlNewList = xmlTempNode.ChildNodes;


            PPCEmergency pEmergency;

            // Every element listed below is required. A missing one causes a
            // NullReferenceException and ends the method for the remaining entries.
            foreach (XmlNode xmlNodeEmergency in xmlNewList)
            {
                pEmergency = new PPCEmergency();

                XmlNode xn = xmlNodeEmergency["id"];
                // The id element carries the diver's id, not an id of its own.
                pEmergency.DiverId = int.Parse(xn.InnerText);
                // ID is set to the diver id, so the result entry, the DeleteData diver case and
                // any lookup by ID all use one number. For example, diver 5 has emergency record
                // 5.
                pEmergency.ID = pEmergency.DiverId;
                xn = xmlNodeEmergency["blood_type"];
                pEmergency.BloodType = xn.InnerText;
                xn = xmlNodeEmergency["allergies"];
                pEmergency.Allergies = xn.InnerText;
                xn = xmlNodeEmergency["condition"];
                pEmergency.Condition = xn.InnerText;
                xn = xmlNodeEmergency["contact_name"];
                pEmergency.ContactName = xn.InnerText;
                xn = xmlNodeEmergency["contact_phone"];
                pEmergency.ContactPhone = xn.InnerText;
                xn = xmlNodeEmergency["insurance_company"];
                pEmergency.InsuranceCompany = xn.InnerText;
                xn = xmlNodeEmergency["insurance_policy"];
                pEmergency.InsurancePolicy = xn.InnerText;
                xn = xmlNodeEmergency["insurance_phone"];
                pEmergency.InsurancePhone = xn.InnerText;
                xn = xmlNodeEmergency["insurance_contact"];
                pEmergency.InsuranceContact = xn.InnerText;
                xn = xmlNodeEmergency["insurance_address"];
                pEmergency.InsuranceAddress = xn.InnerText;
                xn = xmlNodeEmergency["insurance_email"];
                pEmergency.InsuranceEmail = xn.InnerText;
                xn = xmlNodeEmergency["insurance_start"];
                // Insurance start and end are always parsed. An empty element throws a
                // FormatException, even when there is no insurance information.
                pEmergency.InsuranceStart = DateTime.Parse(xn.InnerText);
                xn = xmlNodeEmergency["insurance_end"];
                // No check is made that the end comes after the start; both are stored exactly as
                // parsed.
                pEmergency.InsuranceEnd = DateTime.Parse(xn.InnerText);
                xn = xmlNodeEmergency["dan_membership"];
                pEmergency.DANMembership = xn.InnerText;
                xn = xmlNodeEmergency["insurance_cost"];
                pEmergency.InsuranceCost = xn.InnerText;
                xn = xmlNodeEmergency["insurance_restrictions"];
                pEmergency.InsuranceRestrictions = xn.InnerText;
                xn = xmlNodeEmergency["lastupdated"];
                // lastupdated is parsed like the other dates, with the current culture.
                pEmergency.LastUpdated = DateTime.Parse(xn.InnerText);

                // The description records the diver id, so a failed insert can be traced back to
                // its diver.
                if (!pEmergency.SaveSyncNew())
                {
                    results.AddResult(false, pEmergency.ID, "DiverID:" + pEmergency.DiverId, "Emergency", "Insert", "Download");
                }
                else
                {
                    results.AddResult(true, pEmergency.ID, "DiverID:" + pEmergency.DiverId, "Emergency", "Insert", "Download");
                }


            }

            // The update section is read and handled like the new section, but through
            // SaveSyncUpdate.
            xmlTempNode = xmlEmergenciesNode["update"];
            xmlNewList = xmlTempNode.ChildNodes;

            // Each update needs the full set of children, because the object is built from scratch
            // and not merged with the stored row.
            foreach (XmlNode xmlNodeEmergency in xmlNewList)
            {
                pEmergency = new PPCEmergency();

                XmlNode xn = xmlNodeEmergency["id"];
                pEmergency.DiverId = int.Parse(xn.InnerText);
                pEmergency.ID = pEmergency.DiverId;
                xn = xmlNodeEmergency["blood_type"];
                pEmergency.BloodType = xn.InnerText;
                xn = xmlNodeEmergency["allergies"];
                pEmergency.Allergies = xn.InnerText;
                xn = xmlNodeEmergency["condition"];
                pEmergency.Condition = xn.InnerText;
                xn = xmlNodeEmergency["contact_name"];
                pEmergency.ContactName = xn.InnerText;
                xn = xmlNodeEmergency["contact_phone"];
                pEmergency.ContactPhone = xn.InnerText;
                xn = xmlNodeEmergency["insurance_company"];
                pEmergency.InsuranceCompany = xn.InnerText;
                xn = xmlNodeEmergency["insurance_policy"];
                pEmergency.InsurancePolicy = xn.InnerText;
                xn = xmlNodeEmergency["insurance_phone"];
                pEmergency.InsurancePhone = xn.InnerText;
                xn = xmlNodeEmergency["insurance_contact"];
                pEmergency.InsuranceContact = xn.InnerText;
                xn = xmlNodeEmergency["insurance_address"];
                pEmergency.InsuranceAddress = xn.InnerText;
                xn = xmlNodeEmergency["insurance_email"];
                pEmergency.InsuranceEmail = xn.InnerText;
                xn = xmlNodeEmergency["insurance_start"];
                pEmergency.InsuranceStart = DateTime.Parse(xn.InnerText);
                xn = xmlNodeEmergency["insurance_end"];
                pEmergency.InsuranceEnd = DateTime.Parse(xn.InnerText);
                xn = xmlNodeEmergency["dan_membership"];
                pEmergency.DANMembership = xn.InnerText;
                xn = xmlNodeEmergency["insurance_cost"];
                pEmergency.InsuranceCost = xn.InnerText;
                xn = xmlNodeEmergency["insurance_restrictions"];
                pEmergency.InsuranceRestrictions = xn.InnerText;
                xn = xmlNodeEmergency["lastupdated"];
                pEmergency.LastUpdated = DateTime.Parse(xn.InnerText);

                // A false result here means SaveSyncUpdate reported failure for that diver's
                // emergency record.
                if (!pEmergency.SaveSyncUpdate())
                {
                    results.AddResult(false, pEmergency.ID, "DiverID:" + pEmergency.DiverId, "Emergency", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, pEmergency.ID, "DiverID:" + pEmergency.DiverId, "Emergency", "Update", "Download");
                }

            }
            
        }

        /// <summary>
        /// Imports deco stops. The element names here are mixed case (StopId, DiveId, LastUpdated),
        /// and the XmlNode indexer matches names case-sensitively, so they must match what
        /// LoadDecoStopsXML writes on the other side.
        /// </summary>
        public void SaveDecoStopsXML(XmlNode xmlDiveLogNode, SyncResults results)
        {
            // A missing decostops section makes the next line throw.
            XmlNode xmlDecostopsNode = xmlDiveLogNode["decostops"];
            XmlNode xmlTempNode = xmlDecostopsNode["new"];
            XmlNodeList xmlNewList = xmlTempNode.ChildNodes;

            PPCDecoStop pDecoStop;

            foreach (XmlNode xmlNodeDecstop in xmlNewList)
            {
                pDecoStop = new PPCDecoStop();

                // StopId is the stop's own key; DiveId links it to its dive.
                XmlNode xn = xmlNodeDecstop["StopId"];
                pDecoStop.ID = int.Parse(xn.InnerText);
                xn = xmlNodeDecstop["DiveId"];
                pDecoStop.DiveId = int.Parse(xn.InnerText);
                xn = xmlNodeDecstop["depth"];
                // float.Parse uses the current culture, as float.ToString does in
                // LoadDecoStopsXML. Both sides need the same decimal separator, otherwise a depth
                // like "4.5" fails or is read as a different number.
                pDecoStop.Depth = float.Parse(xn.InnerText);
                xn = xmlNodeDecstop["time"];
                // The stop time is a whole number. Text like "3.5" throws a FormatException.
                pDecoStop.Time = int.Parse(xn.InnerText);
                xn = xmlNodeDecstop["LastUpdated"];
                pDecoStop.LastUpdated = DateTime.Parse(xn.InnerText);

                // The description records the dive id and not the stop id, so several stops of one
                // dive produce entries with the same text.
                if (!pDecoStop.SaveSyncNew())
                {
                    results.AddResult(false, pDecoStop.ID, "DiveId:" + pDecoStop.DiveId, "DecoStop", "Insert", "Download");
                }
                else
                {
                    results.AddResult(true, pDecoStop.ID, "DiveId:" + pDecoStop.DiveId, "DecoStop", "Insert", "Download");
                }

            }

            // The update branch reads the same five children as the new branch.
            xmlTempNode = xmlDecostopsNode["update"];
            xmlNewList = xmlTempNode.ChildNodes;

            foreach (XmlNode xmlNodeDecstop in xmlNewList)
            {
                pDecoStop = new PPCDecoStop();

                XmlNode xn = xmlNodeDecstop["StopId"];
                pDecoStop.ID = int.Parse(xn.InnerText);
                xn = xmlNodeDecstop["DiveId"];
                pDecoStop.DiveId = int.Parse(xn.InnerText);
                xn = xmlNodeDecstop["depth"];
                pDecoStop.Depth = float.Parse(xn.InnerText);
                xn = xmlNodeDecstop["time"];
                pDecoStop.Time = int.Parse(xn.InnerText);
                xn = xmlNodeDecstop["LastUpdated"];
                pDecoStop.LastUpdated = DateTime.Parse(xn.InnerText);

                if (!pDecoStop.SaveSyncUpdate())
                {
                    results.AddResult(false, pDecoStop.ID, "DiveId:" + pDecoStop.DiveId, "DecoStop", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, pDecoStop.ID, "DiveId:" + pDecoStop.DiveId, "DecoStop", "Update", "Download");
                }

            }
        }

        /// <summary>
        /// Imports buddy-list entries. The new branch reads all buddy fields; the update branch
        /// reads only ids, names and the timestamp.
        /// </summary>
        public void SaveBuddyXML(XmlNode xmlDiveLogNode, SyncResults results)
        {
            // A missing buddies section makes the next line throw.
            XmlNode xmlBudddyNode = xmlDiveLogNode["buddies"];
            XmlNodeList xmlNewList;

            XmlNode xmlTempNode = xmlBudddyNode["new"];
            xmlNewList= xmlTempNode.ChildNodes;

            PPCBuddy buddy;

            foreach (XmlNode xnBuddy in xmlNewList)
                {
                    // The constructor arguments are -1, but both ids are overwritten from buddy_id
                    // and diver_id before the save.
                    buddy = new PPCBuddy(-1,-1);

                    XmlNode xn = xnBuddy["buddy_id"];
                    // buddy_id becomes the row id, the value DeleteData matches against
                    // BuddyList_tab.Id.
                    buddy.ID = int.Parse(xn.InnerText);
                    xn = xnBuddy["diver_id"];
                    buddy.DiverId = int.Parse(xn.InnerText);
                    xn = xnBuddy["first_name"];
                    buddy.firstName = xn.InnerText;
                    xn = xnBuddy["last_name"];
                    buddy.lastName = xn.InnerText;

                    xn = xnBuddy["organisation"];
                    buddy.Organisation = xn.InnerText;
                    xn = xnBuddy["qualification"];
                    buddy.Qualification = xn.InnerText;
                    xn = xnBuddy["membershipnumber"];
                    buddy.MembershipNumber = xn.InnerText;
                    xn = xnBuddy["lastupdated"];
                    buddy.LastUpdated = DateTime.Parse(xn.InnerText);

                    // The description joins first and last name with one space, for example
                    // "Buddy:Ann Lee".
                    if (!buddy.SaveSyncNew())
                    {
                        results.AddResult(false, buddy.ID, "Buddy:" + buddy.firstName + " " + buddy.lastName, "Buddy", "Insert", "Download");
                    }
                    else
                    {
                        results.AddResult(true, buddy.ID, "Buddy:" + buddy.firstName + " " + buddy.lastName, "Buddy", "Insert", "Download");
                    }
                }

            // The update branch does not read organisation, qualification or membershipnumber, so
            // those properties keep their default values on the object passed to SaveSyncUpdate.
            xmlTempNode = xmlBudddyNode["update"];
            xmlNewList = xmlTempNode.ChildNodes;

            foreach (XmlNode xnBuddy in xmlNewList)
            {
                // The object is constructed the same way as in the insert loop.
                buddy = new PPCBuddy(-1, -1);

                XmlNode xn = xnBuddy["buddy_id"];
                buddy.ID = int.Parse(xn.InnerText);
                xn = xnBuddy["diver_id"];
                buddy.DiverId = int.Parse(xn.InnerText);
                xn = xnBuddy["first_name"];
                buddy.firstName = xn.InnerText;
                xn = xnBuddy["last_name"];
                buddy.lastName = xn.InnerText;
                xn = xnBuddy["lastupdated"];
                buddy.LastUpdated = DateTime.Parse(xn.InnerText);


                // The update outcome is recorded with the same description format as an insert.
                if (!buddy.SaveSyncUpdate())
                {
                    results.AddResult(false, buddy.ID, "Buddy:" + buddy.firstName + " " + buddy.lastName, "Buddy", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, buddy.ID, "Buddy:" + buddy.firstName + " " + buddy.lastName, "Buddy", "Update", "Download");
                }
            }
            
        }

        /// <summary>
        /// Imports dive kit items. The new and update branches read the same ten children, whose
        /// names are capitalised (KitId, DiverId, Type, and so on) to match LoadKitXML.
        /// </summary>
        public void SaveDiveKitXML(XmlNode xmlDiveLogNode, SyncResults results)
        {
            // A missing kits section makes the next line throw.
            XmlNode xmlKitsNode = xmlDiveLogNode["kits"];
            XmlNode xmlTempNode = xmlKitsNode["new"];
            XmlNodeList xmlNewList = xmlTempNode.ChildNodes;

            PPCDiveKit m;

            foreach (XmlNode xmlNodeKit in xmlNewList)
            {
                m = new PPCDiveKit();

                XmlNode xn = xmlNodeKit["KitId"];

                // KitId becomes the row id, the value DeleteData matches against
                // DiveKit_tab.KitId.
                m.ID = int.Parse(xn.InnerText);
                xn = xmlNodeKit["DiverId"];
                m.DiverID = int.Parse(xn.InnerText);
                xn = xmlNodeKit["Type"];
                m.type = xn.InnerText;
                xn = xmlNodeKit["Brand"];
                m.brand = xn.InnerText;
                xn = xmlNodeKit["Model"];
                m.model = xn.InnerText;
                xn = xmlNodeKit["SerialNo"];
                m.serialNo = xn.InnerText;
                xn = xmlNodeKit["Description"];
                m.description = xn.InnerText;
                xn = xmlNodeKit["ServiceDate"];
                // ServiceDate and PurchaseDate are both required dates. An empty element throws,
                // even for equipment that has never been serviced.
                m.serviceDate = DateTime.Parse(xn.InnerText);
                xn = xmlNodeKit["PurchaseDate"];
                m.purchaseDate = DateTime.Parse(xn.InnerText);
                xn = xmlNodeKit["LastUpdated"];
                m.LastUpdated = DateTime.Parse(xn.InnerText);

                // The description shows type and brand, for example "type:BCD brand:X", so it does
                // not identify a kit uniquely.
                if (!m.SaveSyncNew())
                {
                    results.AddResult(false, m.ID, "type:" + m.type + " brand:" + m.brand, "Kit", "Insert", "Download");
                }
                else
                {
                    results.AddResult(true, m.ID, "type:" + m.type + " brand:" + m.brand, "Kit", "Insert", "Download");
                }
            }

            // The update loop rebuilds the full object from the XML before calling SaveSyncUpdate.
            xmlTempNode = xmlKitsNode["update"];
            xmlNewList = xmlTempNode.ChildNodes;

            foreach (XmlNode xmlNodeKit in xmlNewList)
            {
                m = new PPCDiveKit();

                XmlNode xn = xmlNodeKit["KitId"];

                m.ID = int.Parse(xn.InnerText);
                xn = xmlNodeKit["DiverId"];
                m.DiverID = int.Parse(xn.InnerText);
                xn = xmlNodeKit["Type"];
                m.type = xn.InnerText;
                xn = xmlNodeKit["Brand"];
                m.brand = xn.InnerText;
                xn = xmlNodeKit["Model"];
                m.model = xn.InnerText;
                xn = xmlNodeKit["SerialNo"];
                m.serialNo = xn.InnerText;
                xn = xmlNodeKit["Description"];
                m.description = xn.InnerText;
                xn = xmlNodeKit["ServiceDate"];
                m.serviceDate = DateTime.Parse(xn.InnerText);
                xn = xmlNodeKit["PurchaseDate"];
                m.purchaseDate = DateTime.Parse(xn.InnerText);
                xn = xmlNodeKit["LastUpdated"];
                m.LastUpdated = DateTime.Parse(xn.InnerText);

                // A false result is recorded and the loop goes on with the next kit.
                if (!m.SaveSyncUpdate())
                {

                    results.AddResult(false, m.ID, "type:" + m.type + " brand:" + m.brand, "Kit", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, m.ID, "type:" + m.type + " brand:" + m.brand, "Kit", "Update", "Download");
                }
            }
        }

        /// <summary>
        /// Imports kit service history from the kit_services section. Each entry carries its own
        /// ServiceId and the KitId of the kit it belongs to.
        /// </summary>
        public void SaveDiveKitHistoryXML(XmlNode xmlDiveLogNode, SyncResults results)
        {
            // A missing kit_services section makes the next line throw.
            XmlNode xmlKitHistoryNode = xmlDiveLogNode["kit_services"];
            XmlNode xmlTempNode = xmlKitHistoryNode["new"];
            XmlNodeList xmlNewList = xmlTempNode.ChildNodes;

            PPCKitServiceHistory kitHistory;

            foreach (XmlNode xmlnNodeHistory in xmlNewList)
            {
                // The -1 constructor arguments are replaced by ServiceId and KitId before the
                // save.
                kitHistory = new PPCKitServiceHistory(-1, -1);

                XmlNode xn = xmlnNodeHistory["ServiceId"];
                // ServiceId is the history entry's key, the value DeleteData matches for the
                // KitHistory type.
                kitHistory.ID = int.Parse(xn.InnerText);
                xn = xmlnNodeHistory["KitId"];
                // KitId links the entry to a kit saved earlier by SaveDiveKitXML.
                kitHistory.KitId = int.Parse(xn.InnerText);
                xn = xmlnNodeHistory["ServiceDate"];
                kitHistory.ServiceDate = DateTime.Parse(xn.InnerText);
                xn = xmlnNodeHistory["Servicer"];
                kitHistory.Servicer = xn.InnerText;
                xn = xmlnNodeHistory["ServiceDetails"];
                kitHistory.ServiceDetails = xn.InnerText;
                xn = xmlnNodeHistory["LastUpdated"];
                kitHistory.LastUpdated = DateTime.Parse(xn.InnerText);

                // Results use the label "Kit History" with a space and describe the entry by its
                // kit id.
                if (!kitHistory.SaveSyncNew())
                {
                    results.AddResult(false, kitHistory.ID, "KitID:" + kitHistory.KitId, "Kit History", "Insert", "Download");
                }
                else
                {
                    results.AddResult(true, kitHistory.ID, "KitID:" + kitHistory.KitId, "Kit History", "Insert", "Download");
                }

            }

            // The update branch reads the same six children.
            xmlTempNode = xmlKitHistoryNode["update"];
            xmlNewList = xmlTempNode.ChildNodes;

            foreach (XmlNode xmlnNodeHistory in xmlNewList)
            {
                kitHistory = new PPCKitServiceHistory(-1, -1);

                XmlNode xn = xmlnNodeHistory["ServiceId"];
                kitHistory.ID = int.Parse(xn.InnerText);
                xn = xmlnNodeHistory["KitId"];
                kitHistory.KitId = int.Parse(xn.InnerText);
                xn = xmlnNodeHistory["ServiceDate"];
                kitHistory.ServiceDate = DateTime.Parse(xn.InnerText);
                xn = xmlnNodeHistory["Servicer"];
                kitHistory.Servicer = xn.InnerText;
                xn = xmlnNodeHistory["ServiceDetails"];
                kitHistory.ServiceDetails = xn.InnerText;
                xn = xmlnNodeHistory["LastUpdated"];
                kitHistory.LastUpdated = DateTime.Parse(xn.InnerText);

                if (!kitHistory.SaveSyncUpdate())
                {
                    results.AddResult(false, kitHistory.ID, "KitID:" + kitHistory.KitId, "Kit History", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, kitHistory.ID, "KitID:" + kitHistory.KitId, "Kit History", "Update", "Download");
                }

            }
        }

        /// <summary>
        /// Imports dive organisations from an organisations section into DiveOrganisation objects.
        /// The new and update branches read the same four children.
        /// </summary>
        public void SaveOrganisationXML(XmlNode xmlDiveLogNode, SyncResults results)
        {
            // A missing organisations section makes the next line throw.
            XmlNode xmlOrganisationNode = xmlDiveLogNode["organisations"];
            XmlNode xmlTempNode = xmlOrganisationNode["new"];
            XmlNodeList xmlNewList = xmlTempNode.ChildNodes;

            DiveOrganisation org;

            foreach (XmlNode xmlNodeOrg in xmlNewList)
            {
                org = new DiveOrganisation();

                // org_id becomes the row id; the short and full names are stored as given.
                XmlNode xn = xmlNodeOrg["org_id"];
                org.ID = int.Parse(xn.InnerText);
                xn = xmlNodeOrg["short_name"];
                org.ShortName = xn.InnerText;
                xn = xmlNodeOrg["full_name"];
                org.FullName = xn.InnerText;
                xn = xmlNodeOrg["lastupdated"];
                org.LastUpdated = DateTime.Parse(xn.InnerText);

                // The description shows both the id and the short name.
                if (!org.SaveSyncNew())
                {
                    results.AddResult(false, org.ID, "OrganisationID:" + org.ID + " Organisation:" + org.ShortName, "Organisation", "Insert", "Download");
                }
                else
                {
                    results.AddResult(true, org.ID, "OrganisationID:" + org.ID + " Organisation:" + org.ShortName, "Organisation", "Insert", "Download");
                }
            }

            // Updates are applied one by one through SaveSyncUpdate, without comparing timestamps
            // in this method.
            xmlTempNode = xmlOrganisationNode["update"];
            xmlNewList = xmlTempNode.ChildNodes;

            foreach (XmlNode xmlNodeOrg in xmlNewList)
            {
                org = new DiveOrganisation();

                XmlNode xn = xmlNodeOrg["org_id"];
                org.ID = int.Parse(xn.InnerText);
                xn = xmlNodeOrg["short_name"];
                org.ShortName = xn.InnerText;
                xn = xmlNodeOrg["full_name"];
                org.FullName = xn.InnerText;
                xn = xmlNodeOrg["lastupdated"];
                org.LastUpdated = DateTime.Parse(xn.InnerText);

                if (!org.SaveSyncUpdate())
                {
                    results.AddResult(false, org.ID, "OrganisationID:" + org.ID + " Organisation:" + org.ShortName, "Organisation", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, org.ID, "OrganisationID:" + org.ID + " Organisation:" + org.ShortName, "Organisation", "Update", "Download");
                }
            }
        }

        /// <summary>
        /// Imports qualification definitions from a qualifications section, each linked to an
        /// organisation id and given a numeric level.
        /// </summary>
        public void SaveQualificationXML(XmlNode xmlDiveLogNode, SyncResults results)
        {
            // A missing qualifications section makes the next line throw.
            XmlNode xmlQualificationNode = xmlDiveLogNode["qualifications"];
            XmlNode xmlTempNode = xmlQualificationNode["new"];
            XmlNodeList xmlNewList = xmlTempNode.ChildNodes;

            DiveQualification q;

            foreach (XmlNode xmlNodeQual in xmlNewList)
            {
                q = new DiveQualification();

                XmlNode xn = xmlNodeQual["qualification_id"];
                q.ID = int.Parse(xn.InnerText);
                xn = xmlNodeQual["org_id"];
                // org_id links the qualification to an organisation.
                q.OrganisationId = int.Parse(xn.InnerText);
                xn = xmlNodeQual["qualification_level"];
                // qualification_level must be a whole number. Text such as "Advanced" throws a
                // FormatException.
                q.QualificationLevel = int.Parse(xn.InnerText);
                xn = xmlNodeQual["qualification_name"];
                q.QualificationName = xn.InnerText;
                xn = xmlNodeQual["lastupdated"];
                q.LastUpdated = DateTime.Parse(xn.InnerText);

                // The description shows the id and the qualification name.
                if (!q.SaveSyncNew())
                {
                    results.AddResult(false, q.ID, "QualificationID:" + q.ID + " Qualification:" + q.QualificationName, "Qualification", "Insert", "Download");
                }
                else
                {
                    results.AddResult(true, q.ID, "QualificationID:" + q.ID + " Qualification:" + q.QualificationName, "Qualification", "Insert", "Download");
                }
            }

            // The update branch reads the same five children.
            xmlTempNode = xmlQualificationNode["update"];
            xmlNewList = xmlTempNode.ChildNodes;

            foreach (XmlNode xmlNodeQual in xmlNewList)
            {
                q = new DiveQualification();

                XmlNode xn = xmlNodeQual["qualification_id"];
                q.ID = int.Parse(xn.InnerText);
                xn = xmlNodeQual["org_id"];
                q.OrganisationId = int.Parse(xn.InnerText);
                xn = xmlNodeQual["qualification_level"];
                q.QualificationLevel = int.Parse(xn.InnerText);
                xn = xmlNodeQual["qualification_name"];
                q.QualificationName = xn.InnerText;
                xn = xmlNodeQual["lastupdated"];
                q.LastUpdated = DateTime.Parse(xn.InnerText);

                if (!q.SaveSyncUpdate())
                {
                    results.AddResult(false, q.ID, "QualificationID:" + q.ID + " Qualification:" + q.QualificationName, "Qualification", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, q.ID, "QualificationID:" + q.ID + " Qualification:" + q.QualificationName, "Qualification", "Update", "Download");
                }
                
            }

            
        }


        /// <summary>
        /// Imports the qualifications a diver holds from the diver_qualifications section. The
        /// element names mix camelCase and underscores, matching what LoadDiverQualificationXML
        /// writes.
        /// </summary>
        public void SaveDiverQualificationsXML(XmlNode xmlDiveLogNode, SyncResults results)
        {
            // A missing diver_qualifications section makes the next line throw.
            XmlNode xmlQualificationNode = xmlDiveLogNode["diver_qualifications"];
            XmlNode xmlTempNode = xmlQualificationNode["new"];
            XmlNodeList xmlNewList = xmlTempNode.ChildNodes;
            PPCQualification q;
            foreach (XmlNode xmlNodeQual in xmlNewList)
            {
                q = new PPCQualification();

                // qualificationId is the row key that DeleteData matches for the Qualification
                // type.
                XmlNode xn = xmlNodeQual["qualificationId"];
                q.ID = int.Parse(xn.InnerText);
                xn = xmlNodeQual["diverId"];
                q.DiverId = int.Parse(xn.InnerText);
                xn = xmlNodeQual["organisation"];
                q.Organisation = xn.InnerText;
                xn = xmlNodeQual["qualification"];
                q.QualificationName = xn.InnerText;
                xn = xmlNodeQual["qualification_date"];
                q.QualificationDate = DateTime.Parse(xn.InnerText);
                xn = xmlNodeQual["qualificationNo"];
                q.QualificationNo = xn.InnerText;
                xn = xmlNodeQual["instructor"];
                q.Instructor = xn.InnerText;
                xn = xmlNodeQual["divecentre"];
                q.DiveCentre = xn.InnerText;
                xn = xmlNodeQual["comments"];
                q.Comments = xn.InnerText;
                xn = xmlNodeQual["expires"];
                // expires is a flag, and ExpiryDate is read whatever its value.
                q.Expires = bool.Parse(xn.InnerText);
                xn = xmlNodeQual["ExpiryDate"];
                // ExpiryDate is always parsed, so the sending side has to include a parseable date
                // even for a qualification that never expires.
                q.ExpiryDate = DateTime.Parse(xn.InnerText);
                xn = xmlNodeQual["LastUpdated"];
                q.LastUpdated = DateTime.Parse(xn.InnerText);


                // Results use the label "Qualification" and show the qualification name.
                if (!q.SaveSyncNew())
                {
                    results.AddResult(false, q.ID, "Qualification:" + q.QualificationName, "Qualification", "Insert", "Download");
                }
                else
                {
                    results.AddResult(true, q.ID, "Qualification:" + q.QualificationName, "Qualification", "Insert", "Download");
                }
            }

            // The update branch reads the same twelve children.
            xmlTempNode = xmlQualificationNode["update"];
            xmlNewList = xmlTempNode.ChildNodes;

            foreach (XmlNode xmlNodeQual in xmlNewList)
            {
                q = new PPCQualification();

                XmlNode xn = xmlNodeQual["qualificationId"];
                q.ID = int.Parse(xn.InnerText);
                xn = xmlNodeQual["diverId"];
                q.DiverId = int.Parse(xn.InnerText);
                xn = xmlNodeQual["organisation"];
                q.Organisation = xn.InnerText;
                xn = xmlNodeQual["qualification"];
                q.QualificationName = xn.InnerText;
                xn = xmlNodeQual["qualification_date"];
                q.QualificationDate = DateTime.Parse(xn.InnerText);
                xn = xmlNodeQual["qualificationNo"];
                q.QualificationNo = xn.InnerText;
                xn = xmlNodeQual["instructor"];
                q.Instructor = xn.InnerText;
                xn = xmlNodeQual["divecentre"];
                q.DiveCentre = xn.InnerText;
                xn = xmlNodeQual["comments"];
                q.Comments = xn.InnerText;
                xn = xmlNodeQual["expires"];
                q.Expires = bool.Parse(xn.InnerText);
                xn = xmlNodeQual["ExpiryDate"];
                q.ExpiryDate = DateTime.Parse(xn.InnerText);
                xn = xmlNodeQual["LastUpdated"];
                q.LastUpdated = DateTime.Parse(xn.InnerText);


                if (!q.SaveSyncUpdate())
                {
                    results.AddResult(false, q.ID, "Qualification:" + q.QualificationName, "Qualification", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, q.ID, "Qualification:" + q.QualificationName, "Qualification", "Update", "Download");
                }
            }
            
        }

        /// <summary>
        /// Imports dive records. Unlike the other sections, each dive is handled inside its own
        /// try, so one malformed dive is logged and skipped while the rest still go through. Such a
        /// skipped dive gets no entry in the results.
        /// </summary>
        public void SaveDive(XmlNode xmlDiveLogNode, SyncResults results)
        {
            // A missing dives section or a missing new or update child is outside the per-dive
            // try, so it still throws out to ProcessDesktopData.
            XmlNode xmlDivesNode = xmlDiveLogNode["dives"];
            XmlNode xmlTempNode = xmlDivesNode["new"];
            XmlNodeList xmlNewList = xmlTempNode.ChildNodes;

            PPCDive dive;

            // Every child read below must be present. The first missing or unparseable one jumps
            // to the catch, and the remaining fields of that dive are ignored.
            foreach (XmlNode xmlNodeDive in xmlNewList)
            {
                // This try covers both parsing and the SaveSyncNew call, so an exception from the
                // save is caught here too.
                try
                {

                // The -1 constructor arguments are replaced by diveId and diverId from the XML.
                dive = new PPCDive(-1,-1);

                XmlNode xn = xmlNodeDive["diveId"];
                dive.ID = int.Parse(xn.InnerText);
                xn = xmlNodeDive["diverId"];
                dive.DiverId = int.Parse(xn.InnerText);
                xn = xmlNodeDive["diveNo"];
                dive.DiveNo = int.Parse(xn.InnerText);
                xn = xmlNodeDive["diveDate"];
                dive.DiveDate = DateTime.Parse(xn.InnerText);
                xn = xmlNodeDive["divesite"];
                dive.Site = xn.InnerText;
                xn = xmlNodeDive["divelocation"];
                dive.Location = xn.InnerText;
                xn = xmlNodeDive["depth"];
                // Depth, surface interval, times, temperatures, pressures and similar values are
                // kept as text with no numeric parsing, so whatever text the desktop sends is
                // stored.
                dive.Depth = xn.InnerText;
                xn = xmlNodeDive["sihours"];
                dive.SurfaceIntervalHours = xn.InnerText;
                xn = xmlNodeDive["siminutes"];
                dive.SurfaceIntervalMinutes = xn.InnerText;
                xn = xmlNodeDive["pg_in"];
                dive.PressureGroupIn = xn.InnerText;
                // Pressure groups longer than one character are cleared. For example, "C" is kept,
                // while "C2" or "10" becomes an empty string.
                if (dive.PressureGroupIn.Length > 1)
                {
                    dive.PressureGroupIn = "";
                }
                xn = xmlNodeDive["pg_out"];
                dive.PressureGroupOut = xn.InnerText;
                // The same one-character rule applies to the pressure group out.
                if (dive.PressureGroupOut.Length > 1)
                {
                    dive.PressureGroupOut = "";
                }
                xn = xmlNodeDive["safetystop"];
                // All exposure, conditions, verifier, safety-stop and lock flags go through
                // bool.Parse, so each of these elements must hold "true" or "false" in any letter
                // case.
                dive.SafetyStop = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["bottomtime_hours"];
                dive.TimeBottomHours = xn.InnerText;
                xn = xmlNodeDive["bottomtime_minutes"];
                dive.TimeBottomMinutes = xn.InnerText;
                xn = xmlNodeDive["timein_hours"];
                dive.TimeInHours = xn.InnerText;
                xn = xmlNodeDive["timein_minutes"];
                dive.TimeInMinutes = xn.InnerText;
                xn = xmlNodeDive["timeout_hours"];
                dive.TimeOutHours = xn.InnerText;
                xn = xmlNodeDive["timeout_minutes"];
                dive.TimeOutMinutes = xn.InnerText;
                xn = xmlNodeDive["comments"];
                dive.Comment = xn.InnerText;
                xn = xmlNodeDive["rating"];
                dive.DiveRating = xn.InnerText;
                xn = xmlNodeDive["exposure_shorty"];
                dive.ExposureShorty = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["exposure_swimsuit"];
                dive.ExposureSwimSuit = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["exposure_wetsuit"];
                dive.ExposureWetSuit = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["exposure_semidry"];
                dive.ExposureSemiDrysuit = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["exposure_drysuit"];
                dive.ExposureDrysuit = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["exposure_gloves"];
                dive.ExposureGloves = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["exposure_boots"];
                dive.ExposureBoots = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["exposure_hood"];
                dive.ExposureHood = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["conditions_fresh"];
                dive.ConditionsFresh = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["conditions_salt"];
                dive.ConditionsSalt = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["conditions_shore"];
                dive.ConditionsShore = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["conditions_boat"];
                dive.ConditionsBoat = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["conditions_waves"];
                dive.ConditionsWaves = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["conditions_current"];
                dive.ConditionsCurrent = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["conditions_surf"];
                dive.ConditionsSurf = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["conditions_surge"];
                dive.ConditionsSurge = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["weight"];
                dive.Weight = xn.InnerText;
                xn = xmlNodeDive["temperature_air"];
                dive.TemperatureAir = xn.InnerText;
                xn = xmlNodeDive["temperature_surface"];
                dive.TemperatureSurface = xn.InnerText;
                xn = xmlNodeDive["temperature_bottom"];
                dive.TemperatureBottom = xn.InnerText;
                xn = xmlNodeDive["pressure_start"];
                dive.PressureStart = xn.InnerText;
                xn = xmlNodeDive["pressure_end"];
                dive.PressureEnd = xn.InnerText;
                xn = xmlNodeDive["tank_size"];
                dive.TankSize = xn.InnerText;
                xn = xmlNodeDive["visibility"];
                dive.Visibility = xn.InnerText;
                xn = xmlNodeDive["operator"];
                dive.Operator = xn.InnerText;
                xn = xmlNodeDive["operator_rating"];
                dive.OperatorRating = xn.InnerText;
                xn = xmlNodeDive["verifier_buddy"];
                // The verifier flags are read separately for buddy, dive master and instructor.
                dive.VerifierBuddy = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["verifier_master"];
                dive.VerifierDiveMaster = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["verifier_instructor"];
                dive.VerifierInstructor = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["divebuddy"];
                dive.DiveBuddy = xn.InnerText;
                xn = xmlNodeDive["rnt"];
                dive.RNT = xn.InnerText;
                xn = xmlNodeDive["abt"];
                dive.ABT = xn.InnerText;
                xn = xmlNodeDive["tbt"];
                dive.TBT = xn.InnerText;
                xn = xmlNodeDive["weather"];
                dive.Weather = xn.InnerText;
                xn = xmlNodeDive["locked"];
                // The locked flag is stored as received. This method does not check it before
                // saving.
                dive.Locked = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["divetype"];
                dive.DiveType = xn.InnerText;
                xn = xmlNodeDive["unit"];
                dive.Unit = xn.InnerText;
                xn = xmlNodeDive["diveprofile"];
                // The dive profile text is copied unchanged. It is not parsed here.
                dive.DiveProfile = xn.InnerText;
                xn = xmlNodeDive["LastUpdated"];
                dive.LastUpdated = DateTime.Parse(xn.InnerText);

                // The description uses the dive number, not the id, for example "DiveNo:42".
                if (!dive.SaveSyncNew())
                {
                    results.AddResult(false, dive.ID, "DiveNo:" + dive.DiveNo, "Dive", "Insert", "Download");
                }
                else
                {
                    results.AddResult(true, dive.ID, "DiveNo:" + dive.DiveNo, "Dive", "Insert", "Download");
                }
                }
                catch (Exception ex)
                {
                    // Only ex.Message is logged, not the stack trace, and no failed result is
                    // added. The dive is missing from the results altogether.
                    Log.WriteLog("PPCSync", "SaveDive", "SaveSyncNew exception: " + ex.Message);
                }
            }
            
            // The update section goes through the same per-dive parsing, with SaveSyncUpdate in
            // place of SaveSyncNew.
            xmlTempNode = xmlDivesNode["update"];
            xmlNewList = xmlTempNode.ChildNodes;

            foreach (XmlNode xmlNodeDive in xmlNewList)
            {
                // The per-dive try on the update path works like the one on the insert path.
                try
                {
                dive = new PPCDive(-1,-1);


                XmlNode xn = xmlNodeDive["diveId"];
                dive.ID = int.Parse(xn.InnerText);
                xn = xmlNodeDive["diverId"];
                dive.DiverId = int.Parse(xn.InnerText);
                xn = xmlNodeDive["diveNo"];
                dive.DiveNo = int.Parse(xn.InnerText);
                xn = xmlNodeDive["diveDate"];
                dive.DiveDate = DateTime.Parse(xn.InnerText);
                xn = xmlNodeDive["divesite"];
                dive.Site = xn.InnerText;
                xn = xmlNodeDive["divelocation"];
                dive.Location = xn.InnerText;
                xn = xmlNodeDive["depth"];
                dive.Depth = xn.InnerText;
                xn = xmlNodeDive["sihours"];
                dive.SurfaceIntervalHours = xn.InnerText;
                xn = xmlNodeDive["siminutes"];
                dive.SurfaceIntervalMinutes = xn.InnerText;
                xn = xmlNodeDive["pg_in"];
                dive.PressureGroupIn = xn.InnerText;
                // The same one-character pressure group rule applies on the update path.
                if (dive.PressureGroupIn.Length > 1)
                {
                    dive.PressureGroupIn = "";
                }
                xn = xmlNodeDive["pg_out"];
                dive.PressureGroupOut = xn.InnerText;
                if (dive.PressureGroupOut.Length > 1)
                {
                    dive.PressureGroupOut = "";
                }
                xn = xmlNodeDive["safetystop"];
                dive.SafetyStop = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["bottomtime_hours"];
                dive.TimeBottomHours = xn.InnerText;
                xn = xmlNodeDive["bottomtime_minutes"];
                dive.TimeBottomMinutes = xn.InnerText;
                xn = xmlNodeDive["timein_hours"];
                dive.TimeInHours = xn.InnerText;
                xn = xmlNodeDive["timein_minutes"];
                dive.TimeInMinutes = xn.InnerText;
                xn = xmlNodeDive["timeout_hours"];
                dive.TimeOutHours = xn.InnerText;
                xn = xmlNodeDive["timeout_minutes"];
                dive.TimeOutMinutes = xn.InnerText;
                xn = xmlNodeDive["comments"];
                dive.Comment = xn.InnerText;
                xn = xmlNodeDive["rating"];
                dive.DiveRating = xn.InnerText;
                xn = xmlNodeDive["exposure_shorty"];
                dive.ExposureShorty = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["exposure_swimsuit"];
                dive.ExposureSwimSuit = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["exposure_wetsuit"];
                dive.ExposureWetSuit = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["exposure_semidry"];
                dive.ExposureSemiDrysuit = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["exposure_drysuit"];
                dive.ExposureDrysuit = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["exposure_gloves"];
                dive.ExposureGloves = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["exposure_boots"];
                dive.ExposureBoots = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["exposure_hood"];
                dive.ExposureHood = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["conditions_fresh"];
                dive.ConditionsFresh = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["conditions_salt"];
                dive.ConditionsSalt = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["conditions_shore"];
                dive.ConditionsShore = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["conditions_boat"];
                dive.ConditionsBoat = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["conditions_waves"];
                dive.ConditionsWaves = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["conditions_current"];
                dive.ConditionsCurrent = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["conditions_surf"];
                dive.ConditionsSurf = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["conditions_surge"];
                dive.ConditionsSurge = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["weight"];
                dive.Weight = xn.InnerText;
                xn = xmlNodeDive["temperature_air"];
                dive.TemperatureAir = xn.InnerText;
                xn = xmlNodeDive["temperature_surface"];
                dive.TemperatureSurface = xn.InnerText;
                xn = xmlNodeDive["temperature_bottom"];
                dive.TemperatureBottom = xn.InnerText;
                xn = xmlNodeDive["pressure_start"];
                dive.PressureStart = xn.InnerText;
                xn = xmlNodeDive["pressure_end"];
                dive.PressureEnd = xn.InnerText;
                xn = xmlNodeDive["tank_size"];
                dive.TankSize = xn.InnerText;
                xn = xmlNodeDive["visibility"];
                dive.Visibility = xn.InnerText;
                xn = xmlNodeDive["operator"];
                dive.Operator = xn.InnerText;
                xn = xmlNodeDive["operator_rating"];
                dive.OperatorRating = xn.InnerText;
                xn = xmlNodeDive["verifier_buddy"];
                dive.VerifierBuddy = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["verifier_master"];
                dive.VerifierDiveMaster = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["verifier_instructor"];
                dive.VerifierInstructor = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["divebuddy"];
                dive.DiveBuddy = xn.InnerText;
                xn = xmlNodeDive["rnt"];
                dive.RNT = xn.InnerText;
                xn = xmlNodeDive["abt"];
                dive.ABT = xn.InnerText;
                xn = xmlNodeDive["tbt"];
                dive.TBT = xn.InnerText;
                xn = xmlNodeDive["weather"];
                dive.Weather = xn.InnerText;
                xn = xmlNodeDive["locked"];
                dive.Locked = bool.Parse(xn.InnerText);
                xn = xmlNodeDive["divetype"];
                dive.DiveType = xn.InnerText;
                xn = xmlNodeDive["unit"];
                dive.Unit = xn.InnerText;
                xn = xmlNodeDive["diveprofile"];
                dive.DiveProfile = xn.InnerText;
                xn = xmlNodeDive["LastUpdated"];
                dive.LastUpdated = DateTime.Parse(xn.InnerText);

                // A false return becomes a failed entry; an exception instead lands in the catch
                // below and adds no entry.
                if (!dive.SaveSyncUpdate())
                {
                    results.AddResult(false, dive.ID, "DiveNo:" + dive.DiveNo, "Dive", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, dive.ID, "DiveNo:" + dive.DiveNo, "Dive", "Update", "Download");
                }
                }
                catch (Exception Ex)
                {
                    // The log text for update failures has no separator before the message, unlike
                    // the insert path.
                    Log.WriteLog("PPCSync", "SaveDive", "SaveSyncUpdate Exception" + Ex.Message);
                }
            }
        }

        /// <summary>
        /// Imports dive signatures. Each entry has only an id, the signature text and a timestamp.
        /// </summary>
        public void SaveSignature(XmlNode xmlDiveLogNode, SyncResults results)
        {
            // A missing signatures section makes the next line throw.
            XmlNode xmlSignaturesNode = xmlDiveLogNode["signatures"];
            XmlNode xmlNewSignaturesNode = xmlSignaturesNode["new"];
            XmlNodeList xmlNewList = xmlNewSignaturesNode.ChildNodes;

            PPCSignature sig;

            // Every entry must contain id, signature and lastupdated.
            foreach (XmlNode xmlNodeSig in xmlNewList)
            {
                sig = new PPCSignature();

                XmlNode xn = xmlNodeSig["id"];
                sig.ID = int.Parse(xn.InnerText);
                xn = xmlNodeSig["signature"];
                // The signature text is stored exactly as received, with no decoding here.
                sig.Sig = xn.InnerText;
                xn = xmlNodeSig["lastupdated"];
                sig.LastUpdated = DateTime.Parse(xn.InnerText);

                // Comparing with false behaves the same as the negation used in the other loops.
                if (sig.SaveSyncNew() == false)
                {
                    results.AddResult(false, sig.ID, "SignatureID:" + sig.ID, "Signature", "Insert", "Download");
                } else {
                    results.AddResult(true, sig.ID, "SignatureID:" + sig.ID, "Signature", "Insert", "Download");
                }
            }

            // The variable now points at the update child; from here on the name no longer
            // describes its content.
            xmlNewSignaturesNode = xmlSignaturesNode["update"];
            xmlNewList = xmlNewSignaturesNode.ChildNodes;

            foreach (XmlNode xmlNodeSig in xmlNewList)
            {
                sig = new PPCSignature();

                XmlNode xn = xmlNodeSig["id"];
                sig.ID = int.Parse(xn.InnerText);
                xn = xmlNodeSig["signature"];
                sig.Sig = xn.InnerText;
                xn = xmlNodeSig["lastupdated"];
                sig.LastUpdated = DateTime.Parse(xn.InnerText);


                // Updates are recorded with the action "Update".
                if (!sig.SaveSyncUpdate())
                {
                    results.AddResult(false, sig.ID, "SignatureID:" + sig.ID, "Signature", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, sig.ID, "SignatureID:" + sig.ID, "Signature", "Update", "Download");
                }
            }

            
        }

        /// <summary>
        /// Imports gas mixes (tanks) from the mixes section. Each entry has a tank id and the id of
        /// the dive it belongs to.
        /// </summary>
        public void SaveGasMix(XmlNode xmlDiveLogNode, SyncResults results)
        {
            // A missing mixes section makes the next line throw.
            XmlNode xmlMixesNode = xmlDiveLogNode["mixes"];
            XmlNode xmlTempNode = xmlMixesNode["new"];
            XmlNodeList xmlNewList = xmlTempNode.ChildNodes;

            PPCTank tank;

            // Every entry needs all nine children read below.
            foreach (XmlNode xmlNodeMix in xmlNewList)
            {
                tank = new PPCTank();

                XmlNode xn = xmlNodeMix["id"];
                tank.ID = int.Parse(xn.InnerText);
                xn = xmlNodeMix["diveId"];
                tank.DiveId = int.Parse(xn.InnerText);
                xn = xmlNodeMix["tank_size"];
                // Size and pressures are kept as text, so units and number formats are whatever
                // the desktop sends.
                tank.Size = xn.InnerText;
                xn = xmlNodeMix["pressure_start"];
                tank.PressureStart = xn.InnerText;
                xn = xmlNodeMix["pressure_end"];
                tank.PressureEnd = xn.InnerText;
                // O2, N2 and He are also stored as text. No check is made that they add up to any
                // total.
                xn = xmlNodeMix["o2"];
                tank.O2 = xn.InnerText;
                xn = xmlNodeMix["n2"];
                tank.N2 = xn.InnerText;
                xn = xmlNodeMix["he"];
                tank.He = xn.InnerText;
                xn = xmlNodeMix["lastupdated"];
                tank.LastUpdated = DateTime.Parse(xn.InnerText);


                // The description shows both the dive id and the tank id.
                if (!tank.SaveSyncNew())
                {
                    results.AddResult(false, tank.ID, "DiveID:" + tank.DiveId + " TankID:" + tank.ID, "GasMix", "Insert", "Download");
                }
                else
                {
                    results.AddResult(true, tank.ID, "DiveID:" + tank.DiveId + " TankID:" + tank.ID, "GasMix", "Insert", "Download");
                }
            }

            // The update branch reads the same nine children.
            xmlTempNode = xmlMixesNode["update"];
            xmlNewList = xmlTempNode.ChildNodes;

            foreach (XmlNode xmlNodeMix in xmlNewList)
            {
                tank = new PPCTank();

                XmlNode xn = xmlNodeMix["id"];
                tank.ID = int.Parse(xn.InnerText);
                xn = xmlNodeMix["diveId"];
                tank.DiveId = int.Parse(xn.InnerText);
                xn = xmlNodeMix["tank_size"];
                tank.Size = xn.InnerText;
                xn = xmlNodeMix["pressure_start"];
                tank.PressureStart = xn.InnerText;
                xn = xmlNodeMix["pressure_end"];
                tank.PressureEnd = xn.InnerText;
                xn = xmlNodeMix["o2"];
                tank.O2 = xn.InnerText;
                xn = xmlNodeMix["n2"];
                tank.N2 = xn.InnerText;
                xn = xmlNodeMix["he"];
                tank.He = xn.InnerText;
                xn = xmlNodeMix["lastupdated"];
                tank.LastUpdated = DateTime.Parse(xn.InnerText);

                if (!tank.SaveSyncUpdate())
                {
                    results.AddResult(false, tank.ID, "DiveID:" + tank.DiveId + " TankID:" + tank.ID, "GasMix", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, tank.ID, "DiveID:" + tank.DiveId + " TankID:" + tank.ID, "GasMix", "Update", "Download");
                }
            }
        }

        /// <summary>
        /// Imports kit types from a kit_types section. Each entry has only a type id and a name,
        /// and no timestamp is read.
        /// </summary>
        public void SaveKitType(XmlNode xmlDiveLogNode, SyncResults results)
        {
            // A missing kit_types section makes the next line throw.
            XmlNode xmlKitTypeNode = xmlDiveLogNode["kit_types"];
            XmlNode xmlTempNode = xmlKitTypeNode["new"];
            XmlNodeList xmlNewList = xmlTempNode.ChildNodes;

            DiveKitType k;

            foreach (XmlNode xmlNodeKitType in xmlNewList)
            {
                k = new DiveKitType();

                // type_id becomes the row id, and type_name is the label.
                XmlNode xn = xmlNodeKitType["type_id"];
                k.ID = int.Parse(xn.InnerText);
                xn = xmlNodeKitType["type_name"];
                k.Type = xn.InnerText;

                // Results use the label "Kit Type" with a space.
                if (!k.SaveSyncNew())
                {
                    results.AddResult(false, k.ID, "TypeID:" + k.ID + " Type:" + k.Type, "Kit Type", "Insert", "Download");
                }
                else
                {
                    results.AddResult(true, k.ID, "TypeID:" + k.ID + " Type:" + k.Type, "Kit Type", "Insert", "Download");
                }
            }

            // The update branch reads the same two children.
            xmlTempNode = xmlKitTypeNode["update"];
            xmlNewList = xmlTempNode.ChildNodes;

            foreach (XmlNode xmlNodeKitType in xmlNewList)
            {
                k = new DiveKitType();

                XmlNode xn = xmlNodeKitType["type_id"];
                k.ID = int.Parse(xn.InnerText);
                xn = xmlNodeKitType["type_name"];
                k.Type = xn.InnerText;

                if (!k.SaveSyncUpdate())
                {
                    results.AddResult(false, k.ID, "TypeID:" + k.ID + " Type:" + k.Type, "Kit Type", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, k.ID, "TypeID:" + k.ID + " Type:" + k.Type, "Kit Type", "Update", "Download");
                }
            }
        }

        /// <summary>
        /// Imports kit-dive links, which pair a dive id with a kit id. The lowercase element names
        /// match what LoadKitDiveXML writes.
        /// </summary>
        public void SaveKitDive(XmlNode xmlDiveLogNode, SyncResults results)
        {
            // A missing divekits section makes the next line throw.
            XmlNode xmlKitDiveNode = xmlDiveLogNode["divekits"];
            XmlNode xmlTempNode = xmlKitDiveNode["new"];
            XmlNodeList xmlNewList = xmlTempNode.ChildNodes;

            PPCKitDive k;

            foreach (XmlNode xmlNodeKitDive in xmlNewList)
            {
                k = new PPCKitDive();

                // id is the link row's own key.
                XmlNode xn = xmlNodeKitDive["id"];
                k.ID = int.Parse(xn.InnerText);
                xn = xmlNodeKitDive["diveid"];
                // diveid and kitid give the pair. Several links may share one dive id, one per kit
                // used.
                k.DiveID = int.Parse(xn.InnerText);
                xn = xmlNodeKitDive["kitid"];
                k.KitID = int.Parse(xn.InnerText);
                xn = xmlNodeKitDive["lastupdated"];
                k.LastUpdated = DateTime.Parse(xn.InnerText);

                // The description shows both the dive id and the link id.
                if (!k.SaveSyncNew())
                {
                    results.AddResult(false, k.ID, "DiveID:" + k.DiveID + " DiveKitID:" + k.ID, "DiveKit", "Insert", "Download");
                }
                else
                {
                    results.AddResult(true, k.ID, "DiveID:" + k.DiveID + " DiveKitID:" + k.ID, "DiveKit", "Insert", "Download");
                }
            }

            // The update branch reads the same four children.
            xmlTempNode = xmlKitDiveNode["update"];
            xmlNewList = xmlTempNode.ChildNodes;

            foreach (XmlNode xmlNodeKitDive in xmlNewList)
            {
                k = new PPCKitDive();

                XmlNode xn = xmlNodeKitDive["id"];
                k.ID = int.Parse(xn.InnerText);
                xn = xmlNodeKitDive["diveid"];
                k.DiveID = int.Parse(xn.InnerText);
                xn = xmlNodeKitDive["kitid"];
                k.KitID = int.Parse(xn.InnerText);
                xn = xmlNodeKitDive["lastupdated"];
                k.LastUpdated = DateTime.Parse(xn.InnerText);

                if (!k.SaveSyncUpdate())
                {
                    results.AddResult(false, k.ID, "DiveID:" + k.DiveID + " DiveKitID:" + k.ID, "DiveKit", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, k.ID, "DiveID:" + k.DiveID + " DiveKitID:" + k.ID, "DiveKit", "Update", "Download");
                }
            }
        }

        /// <summary>
        /// Imports dive locations. The new branch reads only the name, while the update branch also
        /// reads state and country.
        /// </summary>
        public void SaveLocation(XmlNode xmlDiveLogNode, SyncResults results)
        {

            // A missing locations section makes the next line throw.
            XmlNode xmlDiveLocationNode = xmlDiveLogNode["locations"];
            XmlNode xmlTempNode = xmlDiveLocationNode["new"];

            XmlNodeList xmlNewList = xmlTempNode.ChildNodes;

            PPCLocation location;

            foreach (XmlNode xmlNodeLocation in xmlNewList)
            {
                // The -1 constructor arguments are replaced by location_id and diver_id.
                location = new PPCLocation(-1,-1);

                XmlNode xn = xmlNodeLocation["location_id"];
                location.ID = int.Parse(xn.InnerText);
                xn = xmlNodeLocation["diver_id"];
                location.DiverId = int.Parse(xn.InnerText);
                xn = xmlNodeLocation["location_name"];
                location.location = xn.InnerText;
                xn = xmlNodeLocation["lastupdated"];
                location.LastUpdated = DateTime.Parse(xn.InnerText);

                // The description shows the id and the location name.
                if (!location.SaveSyncNew())
                {
                    results.AddResult(false, location.ID, "LocationID:" + location.ID + " Location:" + location.location, "Location", "Insert", "Download");
                }
                else
                {
                    results.AddResult(true, location.ID, "LocationID:" + location.ID + " Location:" + location.location, "Location", "Insert", "Download");
                }
            }

            // The update entries must carry location_state and location_country, which the new
            // entries do not need.
            xmlTempNode = xmlDiveLocationNode["update"];
            xmlNewList = xmlTempNode.ChildNodes;

            foreach (XmlNode xmlNodeLocation in xmlNewList)
            {
                location = new PPCLocation(-1,-1);

                XmlNode xn = xmlNodeLocation["location_id"];
                location.ID = int.Parse(xn.InnerText);
                xn = xmlNodeLocation["diver_id"];
                location.DiverId = int.Parse(xn.InnerText);
                xn = xmlNodeLocation["location_name"];
                location.location = xn.InnerText;
                // State and country are read only on the update path, so on an insert they keep
                // the default values of a new PPCLocation.
                xn = xmlNodeLocation["location_state"];
                location.State = xn.InnerText;
                xn = xmlNodeLocation["location_country"];
                location.Country = xn.InnerText;
                xn = xmlNodeLocation["lastupdated"];
                location.LastUpdated = DateTime.Parse(xn.InnerText);

                if (!location.SaveSyncUpdate())
                {
                    results.AddResult(false, location.ID, "LocationID:" + location.ID + " Location:" + location.location, "Location", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, location.ID, "LocationID:" + location.ID + " Location:" + location.location, "Location", "Update", "Download");
                }
            }
        }

        /// <summary>
        /// Imports dive sites, each linked to a location by location_id.
        /// </summary>
        public void SaveDiveSite(XmlNode xmlDiveLogNode, SyncResults results)
        {

            // A missing divesites section makes the next line throw.
            XmlNode xmlDiveSiteNode = xmlDiveLogNode["divesites"];
            XmlNode xmlTempNode = xmlDiveSiteNode["new"];

            XmlNodeList xmlNewList = xmlTempNode.ChildNodes;

            PPCDiveSite site;

            foreach (XmlNode xmlNodeSite in xmlNewList)
            {
                // The -1 constructor argument is replaced by the parsed ids below.
                site = new PPCDiveSite(-1);

                XmlNode xn = xmlNodeSite["divesite_id"];
                site.ID = int.Parse(xn.InnerText);
                xn = xmlNodeSite["location_id"];
                site.LocationId = int.Parse(xn.InnerText);
                xn = xmlNodeSite["divesite_name"];
                site.Name = xn.InnerText;
                xn = xmlNodeSite["divesite_description"];
                site.Description = xn.InnerText;
                // Latitude and longitude are kept as text. No coordinate format is checked.
                xn = xmlNodeSite["latitude"];
                site.Latitude = xn.InnerText;
                xn = xmlNodeSite["longitude"];
                site.Longitude = xn.InnerText;
                xn = xmlNodeSite["lastupdated"];
                site.LastUpdated = DateTime.Parse(xn.InnerText);

                // The description uses the label "Location:" for the location id, while the update
                // branch uses "LocationID:".
                if (!site.SaveSyncNew())
                {
                    results.AddResult(false, site.ID, "DiveSiteID:" + site.ID + " Location:" + site.LocationId, "DiveSite", "Insert", "Download");
                }
                else
                {
                    results.AddResult(true, site.ID, "DiveSiteID:" + site.ID + " Location:" + site.LocationId, "DiveSite", "Insert", "Download");
                }
            }

            // The update branch reads the same seven children.
            xmlTempNode = xmlDiveSiteNode["update"];
            xmlNewList = xmlTempNode.ChildNodes;

            foreach (XmlNode xmlNodeSite in xmlNewList)
            {
                site = new PPCDiveSite(-1);

                XmlNode xn = xmlNodeSite["divesite_id"];
                site.ID = int.Parse(xn.InnerText);
                xn = xmlNodeSite["location_id"];
                site.LocationId = int.Parse(xn.InnerText);
                xn = xmlNodeSite["divesite_name"];
                site.Name = xn.InnerText;
                xn = xmlNodeSite["divesite_description"];
                site.Description = xn.InnerText;
                xn = xmlNodeSite["latitude"];
                site.Latitude = xn.InnerText;
                xn = xmlNodeSite["longitude"];
                site.Longitude = xn.InnerText;
                xn = xmlNodeSite["lastupdated"];
                site.LastUpdated = DateTime.Parse(xn.InnerText);

                // A false result is recorded, and the loop goes on with the next site.
                if (!site.SaveSyncUpdate())
                {
                    results.AddResult(false, site.ID, "DiveSiteID:" + site.ID + " LocationID:" + site.LocationId, "DiveSite", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, site.ID, "DiveSiteID:" + site.ID + " LocationID:" + site.LocationId, "DiveSite", "Update", "Download");
                }
            }
        }

        /// <summary>
        /// Imports weighting records, one per entry, each linked to a diver id.
        /// </summary>
        public void SaveWeight(XmlNode xmlDiveLogNode, SyncResults results)
        {
            // A missing weights section makes the next line throw.
            XmlNode xmlweightsNode = xmlDiveLogNode["weights"];
            XmlNode xmlTempNode = xmlweightsNode["new"];
            XmlNodeList xmlNewList = xmlTempNode.ChildNodes;

            PPCWeight weight;

            foreach (XmlNode xmlNodeWeight in xmlNewList)
            {
                weight = new PPCWeight();

                // Every entry needs id, diverid, type, condition, diveweight and lastupdated.
                XmlNode xn = xmlNodeWeight["id"];
                weight.ID = int.Parse(xn.InnerText);
                xn = xmlNodeWeight["diverid"];
                weight.DiverID = int.Parse(xn.InnerText);
                xn = xmlNodeWeight["type"];
                weight.Type = xn.InnerText;
                xn = xmlNodeWeight["condition"];
                weight.Condition = xn.InnerText;
                xn = xmlNodeWeight["diveweight"];
                // The weight value is text and is stored unparsed.
                weight.DiveWeight = xn.InnerText;
                xn = xmlNodeWeight["lastupdated"];
                weight.LastUpdated = DateTime.Parse(xn.InnerText);

                // The description shows the id and the weight text.
                if (!weight.SaveSyncNew())
                {
                    results.AddResult(false, weight.ID, "WeightID:" + weight.ID + " Weight:" + weight.DiveWeight, "Weight", "Insert", "Download");
                }
                else
                {
                    results.AddResult(true, weight.ID, "WeightID:" + weight.ID + " Weight:" + weight.DiveWeight, "Weight", "Insert", "Download");
                }
            }

            // The update branch reads the same six children.
            xmlTempNode = xmlweightsNode["update"];
            xmlNewList = xmlTempNode.ChildNodes;

            foreach (XmlNode xmlNodeWeight in xmlNewList)
            {
                weight = new PPCWeight();

                XmlNode xn = xmlNodeWeight["id"];
                weight.ID = int.Parse(xn.InnerText);
                xn = xmlNodeWeight["diverid"];
                weight.DiverID = int.Parse(xn.InnerText);
                xn = xmlNodeWeight["type"];
                weight.Type = xn.InnerText;
                xn = xmlNodeWeight["condition"];
                weight.Condition = xn.InnerText;
                xn = xmlNodeWeight["diveweight"];
                weight.DiveWeight = xn.InnerText;
                xn = xmlNodeWeight["lastupdated"];
                weight.LastUpdated = DateTime.Parse(xn.InnerText);

                if (!weight.SaveSyncUpdate())
                {
                    results.AddResult(false, weight.ID, "WeightID:" + weight.ID + " Weight:" + weight.DiveWeight, "Weight", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, weight.ID, "WeightID:" + weight.ID + " Weight:" + weight.DiveWeight, "Weight", "Update", "Download");
                }
            }
        }

        /// <summary>
        /// Imports dive operators, each linked to a diver id and carrying contact text fields.
        /// </summary>
        public void SaveOperator(XmlNode xmlDiveLogNode, SyncResults results)
        {
            // A missing operators section makes the next line throw.
            XmlNode xmlOperatorsNode = xmlDiveLogNode["operators"];
            XmlNode xmlTempNode = xmlOperatorsNode["new"];
            XmlNodeList xmlNewList = xmlTempNode.ChildNodes;

            PPCOperator op;

            foreach (XmlNode xmlNodeOp in xmlNewList)
            {
                op = new PPCOperator();

                // Every entry needs all seven children read below.
                XmlNode xn = xmlNodeOp["id"];
                op.ID = int.Parse(xn.InnerText);
                xn = xmlNodeOp["diverid"];
                op.DiverID = int.Parse(xn.InnerText);
                xn = xmlNodeOp["operator_name"];
                op.OperatorName = xn.InnerText;
                xn = xmlNodeOp["emailaddress"];
                op.EmailAddress = xn.InnerText;
                xn = xmlNodeOp["phonenumber"];
                op.PhoneNumber = xn.InnerText;
                xn = xmlNodeOp["address"];
                op.Address = xn.InnerText;
                xn = xmlNodeOp["lastupdated"];
                op.LastUpdated = DateTime.Parse(xn.InnerText);

                // The description shows the id and the operator name.
                if (!op.SaveSyncNew())
                {
                    results.AddResult(false, op.ID, "OperatorID:" + op.ID + " Operator:" + op.OperatorName, "Operator", "Insert", "Download");
                }
                else
                {
                    results.AddResult(true, op.ID, "OperatorID:" + op.ID + " Operator:" + op.OperatorName, "Operator", "Insert", "Download");
                }
            }

            // The update branch reads the same seven children.
            xmlTempNode = xmlOperatorsNode["update"];
            xmlNewList = xmlTempNode.ChildNodes;

            foreach (XmlNode xmlNodeOp in xmlNewList)
            {
                op = new PPCOperator();

                XmlNode xn = xmlNodeOp["id"];
                op.ID = int.Parse(xn.InnerText);
                xn = xmlNodeOp["diverid"];
                op.DiverID = int.Parse(xn.InnerText);
                xn = xmlNodeOp["operator_name"];
                op.OperatorName = xn.InnerText;
                xn = xmlNodeOp["emailaddress"];
                op.EmailAddress = xn.InnerText;
                xn = xmlNodeOp["phonenumber"];
                op.PhoneNumber = xn.InnerText;
                xn = xmlNodeOp["address"];
                op.Address = xn.InnerText;
                xn = xmlNodeOp["lastupdated"];
                op.LastUpdated = DateTime.Parse(xn.InnerText);

                if (!op.SaveSyncUpdate())
                {
                    results.AddResult(false, op.ID, "OperatorID:" + op.ID + " Operator:" + op.OperatorName, "Operator", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, op.ID, "OperatorID:" + op.ID + " Operator:" + op.OperatorName, "Operator", "Update", "Download");
                }
            }
        }

        /// <summary>
        /// Imports GPS points. Each has an id, a dive id, coordinates as text, a comment and a fix
        /// time.
        /// </summary>
        public void SaveGPS(XmlNode xmlDiveLogNode, SyncResults results)
        {
            // The section name is "gpss", which must match the element LoadGPSXML writes.
            XmlNode xmlGPSsNode = xmlDiveLogNode["gpss"];
            XmlNode xmlTempNode = xmlGPSsNode["new"];
            XmlNodeList xmlNewList = xmlTempNode.ChildNodes;

            PPCGPSCoordinate gps;

            foreach (XmlNode xmlNodeGps in xmlNewList)
            {
                gps = new PPCGPSCoordinate();

                // Every entry needs all seven children read below.
                XmlNode xn = xmlNodeGps["id"];
                gps.ID = int.Parse(xn.InnerText);
                xn = xmlNodeGps["diveid"];
                gps.DiveId = int.Parse(xn.InnerText);
                xn = xmlNodeGps["longitude"];
                gps.Longitude = xn.InnerText;
                xn = xmlNodeGps["latitude"];
                gps.Latitude = xn.InnerText;
                xn = xmlNodeGps["comment"];
                gps.Comment = xn.InnerText;
                xn = xmlNodeGps["gpstime"];
                // gpstime is a full date and time parsed with the current culture, like
                // lastupdated.
                gps.GPSTime = DateTime.Parse(xn.InnerText);
                xn = xmlNodeGps["lastupdated"];
                gps.LastUpdated = DateTime.Parse(xn.InnerText);

                // The description shows only the GPS id.
                if (!gps.SaveSyncNew())
                {
                    results.AddResult(false, gps.ID, "GPSID:" + gps.ID, "GPS", "Insert", "Download");
                }
                else
                {
                    results.AddResult(true, gps.ID, "GPSID:" + gps.ID, "GPS", "Insert", "Download");
                }
            }

            // The update branch reads the same seven children.
            xmlTempNode = xmlGPSsNode["update"];
            xmlNewList = xmlTempNode.ChildNodes;

            foreach (XmlNode xmlNodeGps in xmlNewList)
            {
                gps = new PPCGPSCoordinate();

                XmlNode xn = xmlNodeGps["id"];
                gps.ID = int.Parse(xn.InnerText);
                xn = xmlNodeGps["diveid"];
                gps.DiveId = int.Parse(xn.InnerText);
                xn = xmlNodeGps["longitude"];
                gps.Longitude = xn.InnerText;
                xn = xmlNodeGps["latitude"];
                gps.Latitude = xn.InnerText;
                xn = xmlNodeGps["comment"];
                gps.Comment = xn.InnerText;
                xn = xmlNodeGps["gpstime"];
                gps.GPSTime = DateTime.Parse(xn.InnerText);
                xn = xmlNodeGps["lastupdated"];
                gps.LastUpdated = DateTime.Parse(xn.InnerText);

                if (!gps.SaveSyncUpdate())
                {
                    results.AddResult(false, gps.ID, "GPSID:" + gps.ID, "GPS", "Update", "Download");
                }
                else
                {
                    results.AddResult(true, gps.ID, "GPSID:" + gps.ID, "GPS", "Update", "Download");
                }
            }
        }

        /// <summary>
        /// Reads the desktop status written by SetDesktopStatus. For example, a stored "3" returns
        /// 3.
        /// </summary>
        public int GetDesktopStatus()
        {
            string statusReg;
            int status;
            // Null comes back when there is no value; int.Parse(null) then throws and the catch
            // handles it.
            statusReg = PPCRegistry.getDAValue("Desktop Status");

            try
            {

                // int.Parse accepts an optional sign and surrounding whitespace; any other text
                // throws.
                status = int.Parse(statusReg);

                return status;
            }
            catch (Exception ex)
            {
                // The full exception is logged, so a value that is missing or not a number leaves
                // a log entry every time this method is called.
                Log.WriteLog("PPCSync", "GetDesktopStatus", ex.ToString());
                // -100 is returned for every failure, so callers cannot tell a missing value from
                // an unreadable one.
                return -100;
            }
       
        }


        /// <summary>
        /// Builds pocketpc.xml from local changes. Every loader appends its own sections under the
        /// single divelog root, in the order of the calls below.
        /// </summary>
        public void SendData()
        {
            // The cut-off is read once, so every table is filtered against the same time even if
            // the stored value changes during the run.
            DateTime lastSyncDateTime = this.lastSynced();

            // The document has no XML declaration node of its own; anything written before the
            // root comes from the writer at Save.
            XmlDocument document = new XmlDocument();

            // The root is named divelog, the same name ProcessDesktopData looks for in
            // desktop.xml.
            XmlNode vRoot = document.CreateNode(XmlNodeType.Element, "divelog", null);

            // The root has to be appended before the loaders run, because they all add to vRoot.
            document.AppendChild(vRoot);
            
            // Check Sync directory exists
            if (!System.IO.Directory.Exists(Program.Path + "sync"))
            {
                // The folder is created if needed so that the writer below has a directory to
                // write into.
                System.IO.Directory.CreateDirectory(Program.Path + "sync");
            }

            // Deletes are written first, so the file lists removals before any changed rows. The
            // loaders' return values are not used, so a failed section only shows up in the log,
            // and rows already appended to it stay in the document.
            this.loadDeleteXML(document, vRoot, sync);
            // From this loader on, each one gets the same cut-off. The delete loader does not,
            // because it sends every row in Delete_tab.
            this.loadDiverXML(document, vRoot, lastSyncDateTime, sync);
            this.loadEmergencyXML(document, vRoot, lastSyncDateTime, sync);
            // Diver qualifications are loaded right after the diver and emergency data, before
            // buddies and locations.
            this.LoadDiverQualificationXML(document, vRoot, lastSyncDateTime, sync);
            this.loadBuddiesXML(document, vRoot, lastSyncDateTime, sync);
            this.loadLocationsXML(document, vRoot, lastSyncDateTime, sync);
            this.loadDiveSitesXML(document, vRoot, lastSyncDateTime, sync);
            this.LoadKitXML(document, vRoot, lastSyncDateTime, sync);
            this.LoadKitServiceHistoryXML(document, vRoot, lastSyncDateTime, sync);
            // Dives come after kits and kit history, and the deco stops, signatures and gas mixes
            // that carry dive ids are written after them.
            this.LoadDivesXML(document, vRoot, lastSyncDateTime, sync);
            this.LoadDecoStopsXML(document, vRoot, lastSyncDateTime, sync);
            this.LoadDiveSignatureXML(document, vRoot, lastSyncDateTime, sync);
            this.LoadGasMixesXML(document, vRoot, lastSyncDateTime, sync);
            this.LoadWeightXML(document, vRoot, lastSyncDateTime, sync);
            this.LoadOperatorXML(document, vRoot, lastSyncDateTime, sync);
            this.LoadGPSXML(document, vRoot, lastSyncDateTime, sync);
            // Kit-dive links are the last section written.
            this.LoadKitDiveXML(document, vRoot, lastSyncDateTime, sync);

            // Only writing the file is guarded here. An exception thrown by a loader outside its
            // own try, such as the first queries in loadDiverXML, escapes SendData itself.
            try
            {
                // The file is written as UTF-8 at sync\pocketpc.xml under Program.Path,
                // overwriting any earlier file at that path.
                XmlTextWriter xw = new XmlTextWriter(Path.Combine(Program.Path, "sync", "pocketpc.xml"), Encoding.UTF8);

                // Save writes the whole in-memory tree through the writer in one go.
                document.Save(xw);

                // Closing the writer flushes its buffer; the file is complete only after this
                // call.
                xw.Close();
                // Dropping the reference allows the tree to be collected once the method returns.
                document = null;
            }
            catch (Exception ex)
            {
                // A write failure is logged, and the partly written file, if there is one, is left
                // in place.
                Log.WriteLog("PPCSync", "SendData", ex.ToString());
            }

        }

        #region Methods - Loads database values
        /// <summary>
        /// Loads the Databse values in to the XML doc (to sync)
        /// </summary>
        /// <param name="xDoc">Doc to create XML</param>
        /// <param name="xRoot">Root node</param>
        /// <param name="results">Sync Results</param>
        /// <returns></returns>
        private bool loadDeleteXML(XmlDocument xDoc, XmlNode xRoot, SyncResults results)
        {

            // Sends every pending delete, with no time filter. The deletes element is added before
            // the try, so it is present even when the query fails, which keeps the file shape that
            // DeleteData expects.
            bool bOk=true;

            // Column 0 is the type text and column 1 the id, read by position below.
            string SQLCmd = "SELECT Type, ID FROM Delete_tab";
            int iId;
            string strType;

            // The element is named deletes with delete children holding type and id, the same
            // layout DeleteData reads.
            XmlNode xn = xDoc.CreateNode(XmlNodeType.Element, "deletes", null);
            xRoot.AppendChild(xn);

            try
            {
                XmlNode xn1;
                XmlNode xnc;
                // RunQuery returns an open reader that is walked to the end below.
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(SQLCmd);
                // Each row becomes one delete element, and the result entry is added after both
                // children are written.
                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "delete", null);
                    xn.AppendChild(xn1);

                    // The type text is copied unchanged, so it has to be one of the labels
                    // DeleteData handles, such as "Dive" or "Kit".
                    strType = PPCConnection.getString(SQLReader, 0);

                    xnc = xDoc.CreateNode(XmlNodeType.Element, "type", null);
                    xnc.InnerText = strType.ToString();
                    xn1.AppendChild(xnc);

                    // The id is read as an int, so the ID column must hold whole numbers.
                    iId = PPCConnection.getInt(SQLReader, 1);


                    xnc = xDoc.CreateNode(XmlNodeType.Element, "id", null);
                    xnc.InnerText = iId.ToString();
                    xn1.AppendChild(xnc);

                    // The description joins the type and id, for example "DiveID: 8", and the
                    // action is "Delete".
                    results.AddResult(true, iId, strType + "ID: " + iId, strType, "Delete", "Upload");
                }


            }
            catch (Exception ex)
            {
                // A failure part way through leaves the delete elements already appended in the
                // document and marks the method as failed.
                Log.WriteLog("PPCSync", "loadDeleteXML", ex.ToString());
                bOk = false;
            }

            // Returns true only when the query and every row were read without an exception.
            return bOk;
        }

        /// <summary>
        /// Loads the Diver databse values in to the XML doc (to sync)
        /// </summary>
        /// <param name="xDoc">Doc to create XML</param>
        /// <param name="xRoot">Root node</param>
        /// <param name="syncDate">The old Date to lSync with</param>
        /// <returns></returns>
        private bool loadDiverXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            // Builds the max_diverid element and the divers section. Unlike most other loaders,
            // the first query here runs before the try.
            bool bOk = true;

            int iID;
            string strName;
            string strUnit;
            string strTable;
            bool bAutoCalc;
            bool bDeco;
            bool bGas;
            int iAlert;
            string strAlertDays;
            bool bDailyAlert;
            bool bSupportLock;
            string strDiveTime;
            string strDives;
            DateTime dtLastUpdate;

            // Any exception from this query or the read that follows is outside the try, so it
            // propagates out of SendData instead of being logged here.
            string SQLCmd = "SELECT MAX(DiverId) FROM Divers_tab";
            SqlCeDataReader SQLReader = PPCConnection.RunQuery(SQLCmd);
            // Read is called once without checking its return; an aggregate query like MAX returns
            // exactly one row.
            SQLReader.Read();
            // The maximum comes back through getInt64 and is cast down to int. What happens on an
            // empty table, where MAX yields NULL, depends on PPCConnection.getInt64.
            int maxDiverID = (int)PPCConnection.getInt64(SQLReader, 0);
            // Closing this reader before the next query is run on the same connection helper.
            SQLReader.Close();

            // The cut-off is inserted as quoted text from Connection.DateString, and the
            // comparison is strict, so a row whose LastUpdated equals the cut-off is not sent.
            SQLCmd = "SELECT DiverId, DiverName, Unit, DefaultTable, AutoCalc, Deco, Gas, Alert, AlertDays, AlertDaily, SupportLock, DiveTime, Dives, LastUpdated FROM Divers_tab WHERE LastUpdated > '" + Connection.DateString(syncDate) + "'";
            XmlNode xnRoot;
            // max_diverid is appended to the root, not inside divers, and it comes before the
            // divers section.
            XmlNode xn = xDoc.CreateNode(XmlNodeType.Element, "max_diverid", null);
            xn.InnerText = maxDiverID.ToString();
            xRoot.AppendChild(xn);
            // The uploaded list is flat, with diver children directly under divers. There is no
            // new and update split as in the downloaded file.
            xnRoot = xDoc.CreateNode(XmlNodeType.Element, "divers", null);
            xRoot.AppendChild(xnRoot);

            // From here on, errors are logged and turned into a false return; diver elements
            // already appended stay in the document.
            try
            {

                XmlNode xn1;

                // Column positions below follow the SELECT list above: 0 is DiverId and 13 is
                // LastUpdated.
                SQLReader = PPCConnection.RunQuery(SQLCmd);
                while (SQLReader.Read())
                {
                    // A diver element is appended before its children are filled in, so a failure
                    // part way through leaves a partly filled diver in the output.
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "diver", null);
                    xnRoot.AppendChild(xn1);

                    iID = PPCConnection.getInt(SQLReader, 0);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "id", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    strName =  PPCConnection.getString(SQLReader, 1);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "name", null);
                    xn.InnerText = strName.ToString();
                    xn1.AppendChild(xn);
                    strUnit = PPCConnection.getString(SQLReader, 2);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "unit", null);
                    xn.InnerText = strUnit.ToString();
                    xn1.AppendChild(xn);
                    strTable = PPCConnection.getString(SQLReader, 3);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "table", null);
                    xn.InnerText = strTable.ToString();
                    xn1.AppendChild(xn);
                    // Flags are written with bool.ToString, giving "True" or "False", which
                    // bool.Parse reads back whatever the case.
                    bAutoCalc = PPCConnection.getBool(SQLReader, 4);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "autocalc", null);
                    xn.InnerText = bAutoCalc.ToString();
                    xn1.AppendChild(xn);
                    bDeco = PPCConnection.getBool(SQLReader, 5);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "deco", null);
                    xn.InnerText = bDeco.ToString();
                    xn1.AppendChild(xn);
                    bGas = PPCConnection.getBool(SQLReader, 6);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "gas", null);
                    xn.InnerText = bGas.ToString();
                    xn1.AppendChild(xn);
                    // The alert value is read as an int and written as decimal text.
                    iAlert = PPCConnection.getInt(SQLReader, 7);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "alert", null);
                    xn.InnerText = iAlert.ToString();
                    xn1.AppendChild(xn);
                    strAlertDays = PPCConnection.getString(SQLReader, 8);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "alertdays", null);
                    xn.InnerText = strAlertDays.ToString();
                    xn1.AppendChild(xn);
                    bDailyAlert = PPCConnection.getBool(SQLReader, 9);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "alertdaily", null);
                    xn.InnerText = bDailyAlert.ToString();
                    xn1.AppendChild(xn);
                    bSupportLock = PPCConnection.getBool(SQLReader, 10);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "supportlock", null);
                    xn.InnerText = bSupportLock.ToString();
                    xn1.AppendChild(xn);
                    strDiveTime = PPCConnection.getString(SQLReader, 11);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "divetime", null);
                    xn.InnerText = strDiveTime.ToString();
                    xn1.AppendChild(xn);
                    strDives = PPCConnection.getString(SQLReader, 12);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "dives", null);
                    xn.InnerText = strDives.ToString();
                    xn1.AppendChild(xn);
                    // Dates are read through getDate and written with Connection.DateString, the
                    // same formatter used for the cut-off.
                    dtLastUpdate = PPCConnection.getDate(SQLReader, 13);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "lastupdated", null);
                    // The lastupdated element carries the row's own timestamp, so the receiver can
                    // compare it with its own copy.
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);

                    // Upload entries pass an empty action, because this side does not know whether
                    // the row counts as new or changed.
                    results.AddResult(true, iID, "DiveID: " + iID + " Diver:" + strName, "Diver", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                // The logged method name uses a capital L, unlike the method name.
                Log.WriteLog("PPCSync", "LoadDiverXML",ex.ToString());
                bOk = false;
            }
            // Clearing the locals has no effect on the document; the nodes stay attached to xRoot.
            xnRoot = null;
            xn = null;

            // False tells the caller that the divers section may be incomplete.
            return bOk;
        }

        /// <summary>
        /// Loads Dive Organsisations XML is ready to upload
        /// </summary>
        /// <param name="xDoc"></param>
        /// <param name="xRoot"></param>
        /// <param name="syncDate"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        private bool loadDiveOrganisationsXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            // Builds max_orgid and an organisations section from DiveOrganisations_tab, filtered
            // by the cut-off.
            bool bOk = true;
            int iID;
            string strShortName;
            string strFullName;
            DateTime dtLastUpdate;
            int maxOrgID;
            XmlNode xnRoot;
            XmlNode xn, xn1;


            // Here the maximum query sits inside the try, so a failure in it is logged and the
            // method returns false without adding any organisation elements.
            try
            {
                // The maximum is read through getInt64 and cast down to int, as in the other
                // loaders.
                string strSQL = "SELECT MAX(org_id) FROM DiveOrganisations_tab";
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(strSQL);
                SQLReader.Read();
                // The cast keeps only the low 32 bits of the 64-bit result, which changes nothing
                // while ids fit in an int.
                maxOrgID = (int)PPCConnection.getInt64(SQLReader, 0);
                SQLReader.Close();

                // Write results
                xn = xDoc.CreateNode(XmlNodeType.Element, "max_orgid", null);
                // The maximum goes straight under the root, ahead of the organisations section.
                xn.InnerText = maxOrgID.ToString();
                xRoot.AppendChild(xn);
                xnRoot = xDoc.CreateNode(XmlNodeType.Element, "organisations", null);
                xRoot.AppendChild(xnRoot);

                // Only rows changed after the cut-off are selected, compared as text built by
                // Connection.DateString.
                strSQL = "SELECT org_id, short_name, full_name, LastUpdated FROM DiveOrganisations_tab WHERE LastUpdated > '" + Connection.DateString(syncDate) + "'";
                SQLReader = PPCConnection.RunQuery(strSQL);

                // Each row becomes an organisation element with org_id, short_name, full_name and
                // lastupdated, the names SaveOrganisationXML reads.
                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "organisation", null);
                    xnRoot.AppendChild(xn1);

                    iID = PPCConnection.getInt(SQLReader, 0);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "org_id", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    strShortName = PPCConnection.getString(SQLReader, 1);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "short_name", null);
                    xn.InnerText = strShortName.ToString();
                    xn1.AppendChild(xn);
                    strFullName = PPCConnection.getString(SQLReader, 2);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "full_name", null);
                    xn.InnerText = strFullName.ToString();
                    xn1.AppendChild(xn);
                    dtLastUpdate = PPCConnection.getDate(SQLReader, 3);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "lastupdated", null);
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);

                    // The entry shows only the id; the action is left empty.
                    results.AddResult(true, iID, "OrganisationID: " + iID, "Organisation", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                // On failure, the elements already appended stay in place and the method returns
                // false.
                Log.WriteLog("PPCSync", "LoadDiveOrganisationsXML", ex.ToString());
                bOk = false;
            }

            xnRoot = null;
            xn = null;
            xn1 = null;

            return bOk;

        }

        /// <summary>
        /// Builds the emergencies section. No maximum id is sent, because emergency rows use the
        /// diver id as their key.
        /// </summary>
        private bool loadEmergencyXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            bool bOk = true;

            int iID;
            string strBloodType;
            string strAllergies;
            string strCondition;
            string strContactName;
            string strContactPhone;
            string strInsCompany;
            string strInsPolicy;
            string strInsPhone;
            string strInsContact;
            string strInsAddress;
            string strInsEmail;
            DateTime dtInsStart;
            DateTime dtInsEnd;
            string strDANMem;
            string strInsCost;
            string strInsRest;
            DateTime dtLastUpdate;

            // Selects eighteen columns, read by position from 0 to 17; the element names match
            // what SaveEmergencyXML reads.
            string SQLCmd = "SELECT DiverId, Medical_BloodType, Medical_Allergies, Medical_Condition, Contact_Name, Contact_Phone, Insurance_Company, Insurance_Policy, Insurance_Phone, InsuranceContact, InsuranceAddress, InsuranceEmail, InsuranceStart, InsuranceEnd, DANMembership, InsuranceCost, InsuranceRestrictions, LastUpdated FROM Emergency_tab WHERE LastUpdated >'" + Connection.DateString(syncDate) + "'";

            // The section element is appended before the try, so an empty emergencies element is
            // still written if the query fails.
            XmlNode xnRoot = xDoc.CreateNode(XmlNodeType.Element, "emergencies", null);
            xRoot.AppendChild(xnRoot);
            XmlNode xn1;
            XmlNode xn;

            try
            {
                // Each row is turned into one emergency element.
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(SQLCmd);
                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "emergency", null);
                    xnRoot.AppendChild(xn1);

                    // The DiverId column is written as the id element, which SaveEmergencyXML uses
                    // for both ID and DiverId.
                    iID = PPCConnection.getInt(SQLReader, 0);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "id", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    // These columns are read with SqlCeDataReader.GetString directly, which throws
                    // on a NULL value. That ends the loop through the catch, so the remaining rows
                    // are not sent.
                    strBloodType = SQLReader.GetString(1);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "blood_type", null);
                    xn.InnerText = strBloodType.ToString();
                    xn1.AppendChild(xn);
                    strAllergies = SQLReader.GetString(2);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "allergies", null);
                    xn.InnerText = strAllergies.ToString();
                    xn1.AppendChild(xn);
                    strCondition = SQLReader.GetString(3);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "condition", null);
                    xn.InnerText = strCondition.ToString();
                    xn1.AppendChild(xn);
                    strContactName = SQLReader.GetString(4);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "contact_name", null);
                    xn.InnerText = strContactName.ToString();
                    xn1.AppendChild(xn);
                    strContactPhone = SQLReader.GetString(5);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "contact_phone", null);
                    xn.InnerText = strContactPhone.ToString();
                    xn1.AppendChild(xn);
                    strInsCompany = SQLReader.GetString(6);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "insurance_company", null);
                    xn.InnerText = strInsCompany.ToString();
                    xn1.AppendChild(xn);
                    strInsPolicy = SQLReader.GetString(7);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "insurance_policy", null);
                    xn.InnerText = strInsPolicy.ToString();
                    xn1.AppendChild(xn);
                    strInsPhone = SQLReader.GetString(8);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "insurance_phone", null);
                    xn.InnerText = strInsPhone.ToString();
                    xn1.AppendChild(xn);
                    strInsContact = SQLReader.GetString(9);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "insurance_contact", null);
                    xn.InnerText = strInsContact.ToString();
                    xn1.AppendChild(xn);
                    strInsAddress = SQLReader.GetString(10);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "insurance_address", null);
                    xn.InnerText = strInsAddress.ToString();
                    xn1.AppendChild(xn);
                    strInsEmail = SQLReader.GetString(11);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "insurance_email", null);
                    xn.InnerText = strInsEmail.ToString();
                    xn1.AppendChild(xn);
                    // Insurance dates are read with GetDateTime and formatted with
                    // Connection.DateString, the form DateTime.Parse has to read on the other
                    // side.
                    dtInsStart = SQLReader.GetDateTime(12);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "insurance_start", null);
                    xn.InnerText = Connection.DateString(dtInsStart);
                    xn1.AppendChild(xn);
                    dtInsEnd = SQLReader.GetDateTime(13);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "insurance_end", null);
                    xn.InnerText = Connection.DateString(dtInsEnd);
                    xn1.AppendChild(xn);
                    strDANMem = SQLReader.GetString(14);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "dan_membership", null);
                    xn.InnerText = strDANMem.ToString();
                    xn1.AppendChild(xn);
                    strInsCost = SQLReader.GetString(15);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "insurance_cost", null);
                    xn.InnerText = strInsCost.ToString();
                    xn1.AppendChild(xn);
                    strInsRest = SQLReader.GetString(16);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "insurance_restrictions", null);
                    xn.InnerText = strInsRest.ToString();
                    xn1.AppendChild(xn);
                    dtLastUpdate = SQLReader.GetDateTime(17);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "lastupdated", null);
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);

                    // The entry is labelled by the diver id, shown as "EmergencyID".
                    results.AddResult(true, iID, "EmergencyID: " + iID, "Emergency", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                // A failure leaves the rows already appended in place and returns false.
                Log.WriteLog("PPCSync", "LoadEmergencyXML", ex.ToString());
                bOk = false;
            }
            xnRoot = null;
            xn1 = null;
            xn = null;

            return bOk;

        }

        /// <summary>
        /// Builds max_qualificationid and a qualifications section from DiveQualifications_tab,
        /// with the children that SaveQualificationXML reads.
        /// </summary>
        private bool loadDiveQualificationsXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            bool bOk = true;

            int iID;
            int iOrgId;
            int iQualLvl;
            string strQualName;
            DateTime dtLastUpdate;
            int maxQID;
            XmlNode xn1, xn, xnRoot;

            try
            {

                // The maximum query runs inside the try, so a failure there means no
                // qualifications section is added.
                string strSQL = "SELECT MAX(qualificationId) FROM DiveQualifications_tab";
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(strSQL);
                SQLReader.Read();
                // The maximum is cast from the 64-bit value returned by getInt64.
                maxQID = (int)PPCConnection.getInt64(SQLReader, 0);
                SQLReader.Close();
                xn = xDoc.CreateNode(XmlNodeType.Element, "max_qualificationid", null);
                xn.InnerText = maxQID.ToString();
                xRoot.AppendChild(xn);

                // Filters on LastUpdated greater than the cut-off text.
                strSQL = "SELECT qualificationId, org_id, qualification_level, qualification_name, lastupdated FROM DiveQualifications_tab WHERE LastUpdated > '" + Connection.DateString(syncDate) + "'";

                // The section element is created only after the maximum has been written, so the
                // maximum comes first under the root.
                xnRoot = xDoc.CreateNode(XmlNodeType.Element, "qualifications", null);
                xRoot.AppendChild(xnRoot);
                SQLReader = PPCConnection.RunQuery(strSQL);

                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "qualification", null);
                    xnRoot.AppendChild(xn1);

                    iID = PPCConnection.getInt(SQLReader, 0);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "qualification_id", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    iOrgId = PPCConnection.getInt(SQLReader, 1);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "org_id", null);
                    xn.InnerText = iOrgId.ToString();
                    xn1.AppendChild(xn);
                    iQualLvl = PPCConnection.getInt(SQLReader, 2);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "qualification_level", null);
                    xn.InnerText = iQualLvl.ToString();
                    xn1.AppendChild(xn);
                    strQualName = PPCConnection.getString(SQLReader, 3);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "qualification_name", null);
                    xn.InnerText = strQualName.ToString();
                    xn1.AppendChild(xn);
                    dtLastUpdate = PPCConnection.getDate(SQLReader, 4);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "lastupdated", null);
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);

                    // Upload entries for definitions use the label "Qualification", the same one
                    // the diver qualification entries use.
                    results.AddResult(true, iID, "Qualification: " + iID, "Qualification", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog("PPCSync", "LoadDiveQualificationsXML", ex.ToString());
                bOk = false;
            }

            xnRoot = null;
            xn1 = null;
            xn = null;

            return bOk;
        }

        /// <summary>
        /// Loads Buddies to be uploaded
        /// </summary>
        /// <param name="xDoc"></param>
        /// <param name="xRoot"></param>
        /// <param name="syncDate"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        private bool loadBuddiesXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            // Builds max_buddyid and a buddies section with the same children that the new branch
            // of SaveBuddyXML reads.
            bool bOk = true;

            int iID;
            int iDiverId;
            string strFirstName;
            string strLastName;
            string strOrganisation;
            string strQualification;
            string strMembership;
            DateTime dtLastUpdate;
            int maxBuddyID;
            XmlNode xnRoot;
            XmlNode xn, xn1;

            try
            {
                // The maximum is taken from the id column of BuddyList_tab.
                string strSQL = "SELECT MAX(id) FROM BuddyList_tab";
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(strSQL);
                SQLReader.Read();
                maxBuddyID = (int)PPCConnection.getInt64(SQLReader, 0);
                SQLReader.Close();
                xn = xDoc.CreateNode(XmlNodeType.Element, "max_buddyid", null);
                xn.InnerText = maxBuddyID.ToString();
                xRoot.AppendChild(xn);
                xnRoot = xDoc.CreateNode(XmlNodeType.Element, "buddies", null);
                xRoot.AppendChild(xnRoot);

                // Setting bOk again here does not change its value; it is already true.
                bOk = true;

                // This table's timestamp column is LastUpdate, not LastUpdated, both in the filter
                // and in the select list.
                strSQL = "SELECT id, DiverId, FirstName, LastName, Organisation, Qualification, MembershipNumber, LastUpdate FROM BuddyList_tab WHERE lastUpdate > '" + Connection.DateString(syncDate) + "'";

                SQLReader = PPCConnection.RunQuery(strSQL);
                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "buddy", null);
                    xnRoot.AppendChild(xn1);

                    // Columns are read by position: 0 is the buddy id, 1 the diver id and 7 the
                    // timestamp.
                    iID = PPCConnection.getInt(SQLReader, 0);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "buddy_id", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    iDiverId = PPCConnection.getInt(SQLReader, 1);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "diver_id", null);
                    xn.InnerText = iDiverId.ToString();
                    xn1.AppendChild(xn);
                    strFirstName = PPCConnection.getString(SQLReader, 2);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "first_name", null);
                    xn.InnerText = strFirstName.ToString();
                    xn1.AppendChild(xn);
                    strLastName = PPCConnection.getString(SQLReader, 3);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "last_name", null);
                    xn.InnerText = strLastName.ToString();
                    xn1.AppendChild(xn);
                    strOrganisation = PPCConnection.getString(SQLReader, 4);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "organisation", null);
                    xn.InnerText = strOrganisation.ToString();
                    xn1.AppendChild(xn);
                    strQualification = PPCConnection.getString(SQLReader, 5);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "qualification", null);
                    xn.InnerText = strQualification.ToString();
                    xn1.AppendChild(xn);
                    strMembership = PPCConnection.getString(SQLReader, 6);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "membershipnumber", null);
                    xn.InnerText = strMembership.ToString();
                    xn1.AppendChild(xn);
                    dtLastUpdate = PPCConnection.getDate(SQLReader, 7);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "lastupdated", null);
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);

                    // Each buddy entry shows only the id.
                    results.AddResult(true, iID, "BuddyID: " + iID, "Buddy", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog("PPCSync", "LoadBuddiesXML", ex.ToString());
                bOk = false;
            }

            xnRoot = null;
            xn = null;
            xn1 = null;

            return bOk;

        }

        /// <summary>
        /// Builds max_locationid and a locations section, including state and country, which the
        /// update branch of SaveLocation reads.
        /// </summary>
        private bool loadLocationsXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            bool bOk = true;

            int iID;
            int iDiverId;
            string strLocationname;
            string strLocationState;
            string strLocationCountry;
            DateTime dtLastUpdate;
            int maxLocationID;
            XmlNode xnRoot;
            XmlNode xn, xn1;


            try
            {
                // The maximum is taken from LocationId.
                string strSQL = "SELECT MAX(LocationId) FROM Locations_tab";
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(strSQL);
                SQLReader.Read();
                maxLocationID = (int)PPCConnection.getInt64(SQLReader, 0);
                SQLReader.Close();
                xn = xDoc.CreateNode(XmlNodeType.Element, "max_locationid", null);
                xn.InnerText = maxLocationID.ToString();
                xRoot.AppendChild(xn);
                xnRoot = xDoc.CreateNode(XmlNodeType.Element, "locations", null);
                xRoot.AppendChild(xnRoot);

                // Six columns are read by position, from LocationId to LastUpdated.
                strSQL = "SELECT LocationId, DiverId, Location, State, Country, LastUpdated FROM Locations_tab WHERE LastUpdated > '" + Connection.DateString(syncDate) + "'";
                SQLReader = PPCConnection.RunQuery(strSQL);
                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "location", null);
                    xnRoot.AppendChild(xn1);

                    iID = PPCConnection.getInt(SQLReader, 0);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "location_id", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    iDiverId = PPCConnection.getInt(SQLReader, 1);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "diver_id", null);
                    xn.InnerText = iDiverId.ToString();
                    xn1.AppendChild(xn);
                    strLocationname = PPCConnection.getString(SQLReader, 2);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "location_name", null);
                    xn.InnerText = strLocationname.ToString();
                    xn1.AppendChild(xn);
                    strLocationState = PPCConnection.getString(SQLReader, 3);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "location_state", null);
                    xn.InnerText = strLocationState.ToString();
                    xn1.AppendChild(xn);
                    strLocationCountry = PPCConnection.getString(SQLReader, 4);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "location_country", null);
                    xn.InnerText = strLocationCountry.ToString();
                    xn1.AppendChild(xn);
                    dtLastUpdate = PPCConnection.getDate(SQLReader, 5);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "lastupdated", null);
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);

                    // Entries show the location id and leave the action empty.
                    results.AddResult(true, iID, "Location: " + iID, "Location", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog("PPCSync", "LoadLocationsXML", ex.ToString());
                bOk = false;
            }
            xnRoot = null;
            xn1 = null;
            xn = null;

            return bOk;

        }

        /// <summary>
        /// Loads the dive sites to be uploaded
        /// </summary>
        /// <param name="xDoc"></param>
        /// <param name="xRoot"></param>
        /// <param name="syncDate"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        private bool loadDiveSitesXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            // Builds max_divesiteid and a divesites section with the children that SaveDiveSite
            // reads.
            bool bOk = true;

            int iID;
            int iLocationId;
            string strName;
            string strDesc;
            string strLat;
            string strLong;
            DateTime dtLastUpdate;
            int maxDiveSiteID;

            XmlNode xnRoot;

            XmlNode xn, xn1;


            try
            {
                // The maximum is taken from DiveSiteID.
                string strSQL = "SELECT MAX(DiveSiteID) FROM DiveSites_tab";
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(strSQL);
                SQLReader.Read();
                maxDiveSiteID = (int)PPCConnection.getInt64(SQLReader, 0);
                SQLReader.Close();

                xn = xDoc.CreateNode(XmlNodeType.Element, "max_divesiteid", null);
                xn.InnerText = maxDiveSiteID.ToString();
                xRoot.AppendChild(xn);
                xnRoot = xDoc.CreateNode(XmlNodeType.Element, "divesites", null);
                xRoot.AppendChild(xnRoot);
                // Seven columns are read by position. Latitude and longitude are read as strings
                // and written unchanged.
                strSQL = "SELECT DiveSiteID, LocationID, Name, Description, Latitude, Longitude, LastUpdated FROM DiveSites_tab WHERE LastUpdated > '" + Connection.DateString(syncDate) + "'";

                SQLReader = PPCConnection.RunQuery(strSQL);
                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "divesite", null);
                    xnRoot.AppendChild(xn1);

                    iID = PPCConnection.getInt(SQLReader, 0);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "divesite_id", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    iLocationId = PPCConnection.getInt(SQLReader, 1);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "location_id", null);
                    xn.InnerText = iLocationId.ToString();
                    xn1.AppendChild(xn);
                    strName = PPCConnection.getString(SQLReader, 2);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "divesite_name", null);
                    xn.InnerText = strName.ToString();
                    xn1.AppendChild(xn);
                    strDesc = PPCConnection.getString(SQLReader, 3);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "divesite_description", null);
                    xn.InnerText = strDesc.ToString();
                    xn1.AppendChild(xn);
                    strLat = PPCConnection.getString(SQLReader, 4);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "latitude", null);
                    xn.InnerText = strLat.ToString();
                    xn1.AppendChild(xn);
                    strLong = PPCConnection.getString(SQLReader, 5);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "longitude", null);
                    xn.InnerText = strLong.ToString();
                    xn1.AppendChild(xn);
                    dtLastUpdate = PPCConnection.getDate(SQLReader, 6);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "lastupdated", null);
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);

                    // The entry type label here is "DiveSiteID", not "DiveSite".
                    results.AddResult(true, iID, "DiveSite: " + iID, "DiveSiteID", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog("PPCSync", "LoadDiveSitesXML", ex.ToString());
                bOk = false;
            }

            xnRoot = null;
            xn1 = null;
            xn = null;

            return bOk;
        }



        /// <summary>
        /// Loads kit types are ready to upload
        /// </summary>
        /// <param name="xDoc"></param>
        /// <param name="xRoot"></param>
        /// <param name="syncDate"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        private bool loadKitTypesXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            // Builds max_kittypeid and a kit_types section. This loader has no date filter: every
            // kit type is sent on every call, and syncDate is not used.
            bool bOk = true;

            int iID;
            string strKitType;
            int maxKitTypeId;
            XmlNode xnRoot;
            XmlNode xn, xn1;


            try
            {
                // The maximum is taken from the id column of KitTypes_tab.
                string strSQL = "SELECT MAX(id) FROM KitTypes_tab";
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(strSQL);
                SQLReader.Read();
                maxKitTypeId = (int)PPCConnection.getInt64(SQLReader, 0);
                SQLReader.Close();
                xn = xDoc.CreateNode(XmlNodeType.Element, "max_kittypeid", null);
                xn.InnerText = maxKitTypeId.ToString();
                xRoot.AppendChild(xn);
                xnRoot = xDoc.CreateNode(XmlNodeType.Element, "kit_types", null);
                xRoot.AppendChild(xnRoot);

                // No WHERE clause, so every row is selected whatever its timestamp.
                strSQL = "SELECT id, KitType FROM KitTypes_tab";
                SQLReader = PPCConnection.RunQuery(strSQL);
                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "kit_type", null);
                    xnRoot.AppendChild(xn1);

                    iID = PPCConnection.getInt(SQLReader, 0);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "type_id", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    strKitType = PPCConnection.getString(SQLReader, 1);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "type_name", null);
                    xn.InnerText = strKitType.ToString();
                    xn1.AppendChild(xn);

                    // One entry is recorded for every kit type on each send, whether or not it has
                    // changed.
                    results.AddResult(true, iID, "KitType: " + iID, "KitType", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog("PPCSync", "LoadKitTypesXML", ex.ToString());
                bOk = false;
            }
            xnRoot = null;
            xn1 = null;
            xn = null;

            return bOk;

        }

        /// <summary>
        /// Builds max_serviceid and a kit_services section with the capitalised children that
        /// SaveDiveKitHistoryXML reads.
        /// </summary>
        private bool LoadKitServiceHistoryXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            bool bOk = true;

            int iID;
            int iKitServiceId;
            string strServicer;
            string strDetails;
            DateTime dtLastUpdate;
            DateTime dtServiceDate;
            int maxServiceId;
            XmlNode xn, xn1, xnRoot;


            try
            {
                // The maximum is taken from ServiceId.
                string strSQL = "SELECT MAX(ServiceId) FROM DiveKitServiceHistory_tab";
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(strSQL);
                SQLReader.Read();
                maxServiceId = (int)PPCConnection.getInt64(SQLReader, 0);
                SQLReader.Close();
                xn = xDoc.CreateNode(XmlNodeType.Element, "max_serviceid", null);
                xn.InnerText = maxServiceId.ToString();
                xRoot.AppendChild(xn);

                // This table uses LastUpdate as its timestamp column. The value is still written
                // under an element named LastUpdated.
                strSQL = "SELECT ServiceId, KitId, ServiceDate, Servicer, ServiceDetails, LastUpdate FROM DiveKitServiceHistory_tab WHERE LastUpdate >'" + Connection.DateString(syncDate) + "'";

                xnRoot = xDoc.CreateNode(XmlNodeType.Element, "kit_services", null);
                xRoot.AppendChild(xnRoot);
                SQLReader = PPCConnection.RunQuery(strSQL);

                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "kit_service", null);
                    xnRoot.AppendChild(xn1);

                    iID = PPCConnection.getInt(SQLReader, 0);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "ServiceId", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    iKitServiceId = PPCConnection.getInt(SQLReader, 1);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "KitId", null);
                    xn.InnerText = iKitServiceId.ToString();
                    xn1.AppendChild(xn);
                    // Column 2 is the service date, formatted with Connection.DateString.
                    dtServiceDate = PPCConnection.getDate(SQLReader, 2);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "ServiceDate", null);
                    xn.InnerText = Connection.DateString(dtServiceDate);
                    xn1.AppendChild(xn);
                    strServicer = PPCConnection.getString(SQLReader, 3);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "Servicer", null);
                    xn.InnerText = strServicer.ToString();
                    xn1.AppendChild(xn);
                    strDetails = PPCConnection.getString(SQLReader, 4);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "ServiceDetails", null);
                    xn.InnerText = strDetails.ToString();
                    xn1.AppendChild(xn);
                    dtLastUpdate = PPCConnection.getDate(SQLReader, 5);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "LastUpdated", null);
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);

                    // Entries use the label "KitHistory" without a space.
                    results.AddResult(true, iID, "KitHistory: " + iID, "KitHistory", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog("PPCSync", "LoadKitServiceHistoryXML", ex.ToString());
                bOk = false;
            }

            xnRoot = null;
            xn1 = null;
            xn = null;

            return bOk;

        }

        /// <summary>
        /// Loads Kits to be uploaded
        /// </summary>
        /// <param name="xDoc"></param>
        /// <param name="xRoot"></param>
        /// <param name="syncDate"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        private bool LoadKitXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            // Builds max_kitid and a kits section. The element names match the capitalised ones
            // SaveDiveKitXML reads.
            bool bOk = true;

            int iID;
            int iDiverId;
            string strType;
            string strBrand;
            string strModel;
            string strSerial;
            string strDesc;
            DateTime dtPurchDate;
            DateTime dtLastUpdate;
            DateTime dtServiceDate;
            int maxKitId;
            XmlNode xn, xn1, xnRoot;

            try
            {
                // The maximum is taken from KitId.
                string strSQL = "SELECT MAX(KitId) FROM DiveKit_tab";
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(strSQL);
                SQLReader.Read();
                maxKitId = (int)PPCConnection.getInt64(SQLReader, 0);
                SQLReader.Close();
                xn = xDoc.CreateNode(XmlNodeType.Element, "max_kitid", null);
                xn.InnerText = maxKitId.ToString();
                xRoot.AppendChild(xn);

                // The select lists ServiceDate before Model, so the column positions used below do
                // not follow the element order in the output.
                strSQL = "SELECT KitId, DiverId, Type, Brand, ServiceDate, Model, SerialNo, Description, PurchaseDate, LastUpdate FROM DiveKit_tab WHERE LastUpdate > '" + Connection.DateString(syncDate) + "'";

                xnRoot = xDoc.CreateNode(XmlNodeType.Element, "kits", null);
                xRoot.AppendChild(xnRoot);
                SQLReader = PPCConnection.RunQuery(strSQL);

                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "kit", null);
                    xnRoot.AppendChild(xn1);

                    iID = PPCConnection.getInt(SQLReader, 0);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "KitId", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    iDiverId = PPCConnection.getInt(SQLReader, 1);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "DiverId", null);
                    xn.InnerText = iDiverId.ToString();
                    xn1.AppendChild(xn);
                    strType = PPCConnection.getString(SQLReader, 2);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "Type", null);
                    xn.InnerText = strType;
                    xn1.AppendChild(xn);
                    strBrand = PPCConnection.getString(SQLReader, 3);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "Brand", null);
                    xn.InnerText = strBrand.ToString();
                    xn1.AppendChild(xn);
                    // Position 4 is ServiceDate, following the select list.
                    dtServiceDate = PPCConnection.getDate(SQLReader, 4);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "ServiceDate", null);
                    xn.InnerText = Connection.DateString(dtServiceDate);
                    xn1.AppendChild(xn);
                    strModel = PPCConnection.getString(SQLReader, 5);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "Model", null);
                    xn.InnerText = strModel;
                    xn1.AppendChild(xn);
                    strSerial = PPCConnection.getString(SQLReader, 6);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "SerialNo", null);
                    xn.InnerText = strSerial;
                    xn1.AppendChild(xn);
                    strDesc = PPCConnection.getString(SQLReader, 7);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "Description", null);
                    xn.InnerText = strDesc;
                    xn1.AppendChild(xn);
                    dtPurchDate = PPCConnection.getDate(SQLReader, 8);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "PurchaseDate", null);
                    xn.InnerText = Connection.DateString(dtPurchDate);
                    xn1.AppendChild(xn);
                    dtLastUpdate = PPCConnection.getDate(SQLReader, 9);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "LastUpdated", null);
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);

                    // Each kit entry shows only the kit id.
                    results.AddResult(true, iID, "KitID: " + iID, "Kit", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog("PPCSync", "LoadKitXML", ex.ToString());
                bOk = false;
            }
            xnRoot = null;
            xn1 = null;
            xn = null;

            return bOk;

        }

        /// <summary>
        /// Loads the Deco stops to be uploaded
        /// </summary>
        /// <param name="xDoc"></param>
        /// <param name="xRoot"></param>
        /// <param name="syncDate"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        private bool LoadDecoStopsXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            // Builds max_decostopid and a decostops section with the children SaveDecoStopsXML
            // reads.
            bool bOk = true;

            int iID;
            int iDiveId;
            float iDepth;
            int iTime;
            DateTime dtLastUpdate;
            int maxDecoStopId;
            XmlNode xn, xn1, xnRoot;

            try
            {

                // The maximum is taken from the Id column.
                string strSQL = "SELECT MAX(Id) FROM DecoStops_tab";
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(strSQL);
                SQLReader.Read();
                maxDecoStopId = (int)PPCConnection.getInt64(SQLReader, 0);
                SQLReader.Close();

                xn = xDoc.CreateNode(XmlNodeType.Element, "max_decostopid", null);
                xn.InnerText = maxDecoStopId.ToString();
                xRoot.AppendChild(xn);
                xnRoot = xDoc.CreateNode(XmlNodeType.Element, "decostops", null);
                xRoot.AppendChild(xnRoot);
                // Five columns: Id, DiveId, Depth, Time and LastUpdate. The timestamp column here
                // is LastUpdate.
                strSQL = "SELECT Id, DiveId, Depth, Time, LastUpdate FROM DecoStops_tab WHERE LastUpdate > '" + Connection.DateString(syncDate) + "'";

                SQLReader = PPCConnection.RunQuery(strSQL);

                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "decostop", null);
                    xnRoot.AppendChild(xn1);

                    iID = PPCConnection.getInt(SQLReader, 0);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "StopId", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    iDiveId = PPCConnection.getInt(SQLReader, 1);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "DiveId", null);
                    xn.InnerText = iDiveId.ToString();
                    xn1.AppendChild(xn);
                    // Depth is read as a float through getFloat.
                    iDepth = PPCConnection.getFloat(SQLReader, 2);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "depth", null);
                    // float.ToString uses the current culture, so 4.5 is written as "4.5" or "4,5"
                    // depending on the device settings.
                    xn.InnerText = iDepth.ToString();
                    xn1.AppendChild(xn);
                    iTime = PPCConnection.getInt(SQLReader, 3);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "time", null);
                    xn.InnerText = iTime.ToString();
                    xn1.AppendChild(xn);
                    dtLastUpdate = PPCConnection.getDate(SQLReader, 4);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "LastUpdated", null);
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);

                    // Entries show only the stop id.
                    results.AddResult(true, iID, "DecoStopID: " + iID, "DecoStop", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog("PPCSync", "LoadDecoStopsXML", ex.ToString());
                bOk = false;
            }

            xnRoot = null;
            xn1 = null;
            xn = null;

            return bOk;
        }

        /// <summary>
        /// Loads Kit Dive data that is ready to be uploaded
        /// </summary>
        private bool LoadKitDiveXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            // Builds max_divekitid and a divekits section. Unlike most loaders, the row values
            // here are read by column name with direct casts.
            bool bOk = true;

            int iID;
            int iDiveID;
            int iKitID;
            DateTime dtLastUpdate;
            int maxKitDiveId;
            XmlNode xn, xn1, xnRoot;

            try
            {

                // The maximum is taken from the Id column of KitDive_tab.
                string strSQL = "SELECT MAX(Id) FROM KitDive_tab";
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(strSQL);
                SQLReader.Read();
                maxKitDiveId = (int)PPCConnection.getInt64(SQLReader, 0);
                SQLReader.Close();
                xn = xDoc.CreateNode(XmlNodeType.Element, "max_divekitid", null);
                xn.InnerText = maxKitDiveId.ToString();
                xRoot.AppendChild(xn);
                xnRoot = xDoc.CreateNode(XmlNodeType.Element, "divekits", null);
                xRoot.AppendChild(xnRoot);
                // Four columns are selected: ID, DiveID, KitID and LastUpdated.
                strSQL = "SELECT ID, DiveID, KitID, LastUpdated FROM KitDive_tab WHERE LastUpdated > '" + Connection.DateString(syncDate) + "'";

                SQLReader = PPCConnection.RunQuery(strSQL);

                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "divekit", null);
                    xnRoot.AppendChild(xn1);

                    // The cast to int throws InvalidCastException if the value is DBNull or of
                    // another type; the catch then ends the loop.
                    iID = (int)SQLReader["ID"];
                    xn = xDoc.CreateNode(XmlNodeType.Element, "id", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    iDiveID = (int)SQLReader["DiveID"];
                    xn = xDoc.CreateNode(XmlNodeType.Element, "diveid", null);
                    xn.InnerText = iDiveID.ToString();
                    xn1.AppendChild(xn);
                    iKitID = (int)SQLReader["KitID"];
                    xn = xDoc.CreateNode(XmlNodeType.Element, "kitid", null);
                    xn.InnerText = iKitID.ToString();
                    xn1.AppendChild(xn);
                    // LastUpdated is cast straight to DateTime before being formatted.
                    dtLastUpdate = (DateTime)SQLReader["LastUpdated"];
                    xn = xDoc.CreateNode(XmlNodeType.Element, "lastupdated", null);
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);

                    // Each link entry shows the link id.
                    results.AddResult(true, iID, "DiveKitID: " + iID, "DiveKit", "", "Upload");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("PPCSync", "LoadKitDiveXML", ex.ToString());
                bOk = false;
            }
            xnRoot = null;
            xn1 = null;
            xn = null;

            return bOk;
        }

        /// <summary>
        /// Loads the diver qualifications to be uploaded
        /// </summary>
        /// <param name="xDoc"></param>
        /// <param name="xRoot"></param>
        /// <param name="syncDate"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        private bool LoadDiverQualificationXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            // Builds max_diverqualificationId and a diver_qualifications section with the twelve
            // children SaveDiverQualificationsXML reads.
            bool bOk = true;

            int iID;
            int iDiverId;
            string strOrganisation;
            string strQualification;
            DateTime dtQualificationDate;
            string strQualificationNo;
            string strInstructor;
            string strDiveCentre;
            string strComments;
            bool bExpires;
            DateTime dtExpDate;

            DateTime dtLastUpdate;
            int maxDiveQualificationId;
            XmlNode xn, xn1, xnRoot;


            try
            {

                // The maximum is taken from qualificationId in DiverQualification_tab.
                string strSQL = "SELECT MAX(qualificationId) FROM DiverQualification_tab";
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(strSQL);
                SQLReader.Read();
                maxDiveQualificationId = (int)PPCConnection.getInt64(SQLReader, 0);
                SQLReader.Close();

                // The element name mixes cases, so a receiver looking for it must use the same
                // spelling.
                xn = xDoc.CreateNode(XmlNodeType.Element, "max_diverqualificationId", null);
                xn.InnerText = maxDiveQualificationId.ToString();
                xRoot.AppendChild(xn);
                xnRoot = xDoc.CreateNode(XmlNodeType.Element, "diver_qualifications", null);
                xRoot.AppendChild(xnRoot);
                // The column QualifyingDate is sent under the element name qualification_date.
                strSQL = "SELECT qualificationId, DiverId, Organisation, Qualification, QualifyingDate, QualificationNo, Instructor, DiveCentre, Comments, Expires, ExpiryDate, LastUpdated FROM DiverQualification_tab WHERE LastUpdated > '" + Connection.DateString(syncDate) + "'";

                SQLReader = PPCConnection.RunQuery(strSQL);

                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "diver_qualification", null);
                    xnRoot.AppendChild(xn1);

                    iID = PPCConnection.getInt(SQLReader, 0);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "qualificationId", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    iDiverId = PPCConnection.getInt(SQLReader, 1);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "diverId", null);
                    xn.InnerText = iDiverId.ToString();
                    xn1.AppendChild(xn);
                    strOrganisation = PPCConnection.getString(SQLReader, 2);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "organisation", null);
                    xn.InnerText = strOrganisation.ToString();
                    xn1.AppendChild(xn);
                    strQualification = PPCConnection.getString(SQLReader, 3);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "qualification", null);
                    xn.InnerText = strQualification.ToString();
                    xn1.AppendChild(xn);
                    // Position 4 is QualifyingDate.
                    dtQualificationDate = PPCConnection.getDate(SQLReader, 4);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "qualification_date", null);
                    xn.InnerText = Connection.DateString(dtQualificationDate);
                    xn1.AppendChild(xn);
                    strQualificationNo = PPCConnection.getString(SQLReader, 5);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "qualificationNo", null);
                    xn.InnerText = strQualificationNo.ToString();
                    xn1.AppendChild(xn);
                    strInstructor = PPCConnection.getString(SQLReader, 6);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "instructor", null);
                    xn.InnerText = strInstructor.ToString();
                    xn1.AppendChild(xn);
                    strDiveCentre = PPCConnection.getString(SQLReader, 7);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "divecentre", null);
                    xn.InnerText = strDiveCentre.ToString();
                    xn1.AppendChild(xn);
                    strComments = PPCConnection.getString(SQLReader, 8);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "comments", null);
                    xn.InnerText = strComments.ToString();
                    xn1.AppendChild(xn);
                    // The expires flag is written with bool.ToString, as "True" or "False".
                    bExpires = PPCConnection.getBool(SQLReader, 9);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "expires", null);
                    xn.InnerText = bExpires.ToString();
                    xn1.AppendChild(xn);
                    // ExpiryDate is always written, whatever the expires flag says, which matches
                    // the receiving side parsing it unconditionally.
                    dtExpDate = PPCConnection.getDate(SQLReader, 10);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "ExpiryDate", null);
                    xn.InnerText = Connection.DateString(dtExpDate);
                    xn1.AppendChild(xn);
                    dtLastUpdate = PPCConnection.getDate(SQLReader, 11);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "LastUpdated", null);
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);

                    // Entries show only the qualification id.
                    results.AddResult(true, iID, "QualificationID: " + iID, "Qualification", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog("PPCSync", "LoadDiverQualificationXML", ex.ToString());
                bOk = false;
            }

            xnRoot = null;
            xn1 = null;
            xn = null;

            return bOk;

        }

        /// <summary>
        /// Loads the dive data to be uploaded
        /// </summary>
        /// <param name="xDoc"></param>
        /// <param name="xRoot"></param>
        /// <param name="syncDate"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        private bool LoadDivesXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            // Builds max_diveid and a dives section. Fifty-nine columns are read by position, from
            // 0 to 58, so the select list and the indexes below must stay aligned.
            bool bOk = true;

            int iID;
            int iDiverId;
            int iDiveNo;
            DateTime dtDiveDate;
            string strSite;
            string strLocation;
            string strDepth;
            string strSIHours;
            string strSIMinutes;
            string strPGIn;
            string strPGOut;
            bool bSafetyStop;
            string strTimeBottomHours;
            string strTimeBottomMinutes;
            string strTimeInHours;
            string strTimeInMinutes;
            string strTimeOutHours;
            string strTimeOutMinutes;
            string strComments;
            string strRating;
            bool bExpShorty;
            bool bExpSwimSuit;
            bool bExpWetSuit;
            bool bExpSemiDry;
            bool bExpDrySuit;
            bool bExpGloves;
            bool bExpBoots;
            bool bExpHood;
            bool bCondFresh;
            bool bCondSalt;
            bool bCondShore;
            bool bCondBoat;
            bool bCondWaves;
            bool bCondCurrent;
            bool bCondSurf;
            bool bCondSurge;
            string strWeight;
            string strTempAir;
            string strTempSurface;
            string strTempBottom;
            string strPressureStart;
            string strPressureEnd;
            string strTankSize;
            string strVisibility;
            string strOperator;
            string strOperatorRating;
            bool bVerBuddy;
            bool bVerMaster;
            bool bVerInstructor;
            string strDiveBuddy;
            string strRnt;
            string strAbt;
            string strTbt;
            string strWeather;
            bool bLocked;
            string strDiveType;
            string strDiveUnit;
            string strProfile;
            DateTime dtLastUpdate;

            // The locals above mirror the select columns one for one.
            int maxDiveId;
            XmlNode xn, xn1, xnRoot;

            try
            {

                // The maximum is taken from DiveId.
                string strSQL = "SELECT MAX(DiveId) FROM Dives_tab";
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(strSQL);
                SQLReader.Read();
                // The same 64-bit read and int cast as in the other loaders.
                maxDiveId = (int)PPCConnection.getInt64(SQLReader, 0);
                SQLReader.Close();
                xn = xDoc.CreateNode(XmlNodeType.Element, "max_diveid", null);
                xn.InnerText = maxDiveId.ToString();
                xRoot.AppendChild(xn);

                xnRoot = xDoc.CreateNode(XmlNodeType.Element, "dives", null);
                xRoot.AppendChild(xnRoot);
                // In the select, ExposureSwimSuit comes before ExposureShorty, and the indexes
                // below follow that order rather than the element order SaveDive reads in.
                strSQL = "SELECT DiveId, DiverId, DiveNo, DiveDate, Site, Location, Depth, SurfaceIntervalHours, SurfaceIntervalMinutes, PressureGroupIn, PressureGroupOut, SafetyStop, TimeBottomHours, TimeBottomMinutes, TimeInHours, TimeInMinutes, TimeOutHours, TimeOutMinutes, Comment, DiveRating, ExposureSwimSuit, ExposureShorty, ExposureWetSuit, ExposureSemiDrysuit, ExposureDrysuit, ExposureGloves, ExposureBoots, ExposureHood, ConditionsFresh, ConditionsSalt, ConditionsShore, ConditionsBoat, ConditionsWaves, ConditionsCurrent, ConditionsSurf, ConditionsSurge, Weight, TemperatureAir, TemperatureSurface, TemperatureBottom, PressureStart, PressureEnd, TankSize, Visibility, Operator, OperatorRating, VerifierBuddy, VerifierDiveMaster, VerifierInstructor, DiveBuddy, RNT, ABT, TBT, Weather, Locked, DiveType, Unit, DiveProfile, LastUpdated FROM Dives_tab WHERE LastUpdated > '" + Connection.DateString(syncDate) + "'";

                // A single reader walks every dive changed after the cut-off.
                SQLReader = PPCConnection.RunQuery(strSQL);

                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "dive", null);
                    xnRoot.AppendChild(xn1);

                    iID = PPCConnection.getInt(SQLReader, 0);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "diveId", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    iDiverId = PPCConnection.getInt(SQLReader, 1);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "diverId", null);
                    xn.InnerText = iDiverId.ToString();
                    xn1.AppendChild(xn);
                    iDiveNo = PPCConnection.getInt(SQLReader, 2);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "diveNo", null);
                    xn.InnerText = iDiveNo.ToString();
                    xn1.AppendChild(xn);
                    // The dive date is formatted with Connection.DateString, and SaveDive reads it
                    // back with DateTime.Parse.
                    dtDiveDate = PPCConnection.getDate(SQLReader, 3);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "diveDate", null);
                    xn.InnerText = Connection.DateString(dtDiveDate);
                    xn1.AppendChild(xn);
                    strSite = PPCConnection.getString(SQLReader, 4);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "divesite", null);
                    xn.InnerText = strSite;
                    xn1.AppendChild(xn);
                    strLocation = PPCConnection.getString(SQLReader, 5);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "divelocation", null);
                    xn.InnerText = strLocation;
                    xn1.AppendChild(xn);
                    strDepth = PPCConnection.getString(SQLReader, 6);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "depth", null);
                    xn.InnerText = strDepth;
                    xn1.AppendChild(xn);
                    strSIHours = PPCConnection.getString(SQLReader, 7);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "sihours", null);
                    xn.InnerText = strSIHours;
                    xn1.AppendChild(xn);
                    strSIMinutes = PPCConnection.getString(SQLReader, 8);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "siminutes", null);
                    xn.InnerText = strSIMinutes;
                    xn1.AppendChild(xn);
                    // Pressure groups are sent exactly as stored; SaveDive clears any value longer
                    // than one character when it reads them.
                    strPGIn = PPCConnection.getString(SQLReader, 9);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "pg_in", null);
                    xn.InnerText = strPGIn;
                    xn1.AppendChild(xn);
                    strPGOut = PPCConnection.getString(SQLReader, 10);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "pg_out", null);
                    xn.InnerText = strPGOut;
                    xn1.AppendChild(xn);
                    bSafetyStop = PPCConnection.getBool(SQLReader, 11);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "safetystop", null);
                    xn.InnerText = bSafetyStop.ToString();
                    xn1.AppendChild(xn);
                    strTimeBottomHours = PPCConnection.getString(SQLReader, 12);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "bottomtime_hours", null);
                    xn.InnerText = strTimeBottomHours;
                    xn1.AppendChild(xn);
                    strTimeBottomMinutes = PPCConnection.getString(SQLReader, 13);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "bottomtime_minutes", null);
                    xn.InnerText = strTimeBottomMinutes;
                    xn1.AppendChild(xn);
                    strTimeInHours = PPCConnection.getString(SQLReader, 14);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "timein_hours", null);
                    xn.InnerText = strTimeInHours;
                    xn1.AppendChild(xn);
                    strTimeInMinutes = PPCConnection.getString(SQLReader, 15);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "timein_minutes", null);
                    xn.InnerText = strTimeInMinutes;
                    xn1.AppendChild(xn);
                    strTimeOutHours = PPCConnection.getString(SQLReader, 16);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "timeout_hours", null);
                    xn.InnerText = strTimeOutHours;
                    xn1.AppendChild(xn);
                    strTimeOutMinutes = PPCConnection.getString(SQLReader, 17);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "timeout_minutes", null);
                    xn.InnerText = strTimeOutMinutes;
                    xn1.AppendChild(xn);
                    strComments = PPCConnection.getString(SQLReader, 18);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "comments", null);
                    xn.InnerText = strComments;
                    xn1.AppendChild(xn);
                    strRating = PPCConnection.getString(SQLReader, 19);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "rating", null);
                    xn.InnerText = strRating;
                    xn1.AppendChild(xn);
                    // Position 20 is ExposureSwimSuit, following the select list.
                    bExpSwimSuit = PPCConnection.getBool(SQLReader, 20);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "exposure_swimsuit", null);
                    xn.InnerText = bExpSwimSuit.ToString();
                    xn1.AppendChild(xn);
                    // Position 21 is ExposureShorty.
                    bExpShorty = PPCConnection.getBool(SQLReader, 21);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "exposure_shorty", null);
                    xn.InnerText = bExpShorty.ToString();
                    xn1.AppendChild(xn);
                    bExpWetSuit = PPCConnection.getBool(SQLReader, 22);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "exposure_wetsuit", null);
                    xn.InnerText = bExpWetSuit.ToString();
                    xn1.AppendChild(xn);
                    bExpSemiDry = PPCConnection.getBool(SQLReader, 23);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "exposure_semidry", null);
                    xn.InnerText = bExpSemiDry.ToString();
                    xn1.AppendChild(xn);
                    bExpDrySuit = PPCConnection.getBool(SQLReader, 24);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "exposure_drysuit", null);
                    xn.InnerText = bExpDrySuit.ToString();
                    xn1.AppendChild(xn);
                    bExpGloves = PPCConnection.getBool(SQLReader, 25);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "exposure_gloves", null);
                    xn.InnerText = bExpGloves.ToString();
                    xn1.AppendChild(xn);
                    bExpBoots = PPCConnection.getBool(SQLReader, 26);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "exposure_boots", null);
                    xn.InnerText = bExpBoots.ToString();
                    xn1.AppendChild(xn);
                    bExpHood = PPCConnection.getBool(SQLReader, 27);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "exposure_hood", null);
                    xn.InnerText = bExpHood.ToString();
                    xn1.AppendChild(xn);
                    bCondFresh = PPCConnection.getBool(SQLReader, 28);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "conditions_fresh", null);
                    xn.InnerText = bCondFresh.ToString();
                    xn1.AppendChild(xn);
                    bCondSalt = PPCConnection.getBool(SQLReader, 29);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "conditions_salt", null);
                    xn.InnerText = bCondSalt.ToString();
                    xn1.AppendChild(xn);
                    bCondShore = PPCConnection.getBool(SQLReader, 30);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "conditions_shore", null);
                    xn.InnerText = bCondShore.ToString();
                    xn1.AppendChild(xn);
                    bCondBoat = PPCConnection.getBool(SQLReader, 31);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "conditions_boat", null);
                    xn.InnerText = bCondBoat.ToString();
                    xn1.AppendChild(xn);
                    bCondWaves = PPCConnection.getBool(SQLReader, 32);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "conditions_waves", null);
                    xn.InnerText = bCondWaves.ToString();
                    xn1.AppendChild(xn);
                    bCondCurrent = PPCConnection.getBool(SQLReader, 33);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "conditions_current", null);
                    xn.InnerText = bCondCurrent.ToString();
                    xn1.AppendChild(xn);
                    bCondSurf = PPCConnection.getBool(SQLReader, 34);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "conditions_surf", null);
                    xn.InnerText = bCondSurf.ToString();
                    xn1.AppendChild(xn);
                    bCondSurge = PPCConnection.getBool(SQLReader, 35);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "conditions_surge", null);
                    xn.InnerText = bCondSurge.ToString();
                    xn1.AppendChild(xn);
                    strWeight = PPCConnection.getString(SQLReader, 36);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "weight", null);
                    xn.InnerText = strWeight.ToString();
                    xn1.AppendChild(xn);
                    strTempAir = PPCConnection.getString(SQLReader, 37);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "temperature_air", null);
                    xn.InnerText = strTempAir.ToString();
                    xn1.AppendChild(xn);
                    strTempSurface = PPCConnection.getString(SQLReader, 38);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "temperature_surface", null);
                    xn.InnerText = strTempSurface.ToString();
                    xn1.AppendChild(xn);
                    strTempBottom = PPCConnection.getString(SQLReader, 39);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "temperature_bottom", null);
                    xn.InnerText = strTempBottom.ToString();
                    xn1.AppendChild(xn);
                    strPressureStart = PPCConnection.getString(SQLReader, 40);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "pressure_start", null);
                    xn.InnerText = strPressureStart.ToString();
                    xn1.AppendChild(xn);
                    strPressureEnd = PPCConnection.getString(SQLReader, 41);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "pressure_end", null);
                    xn.InnerText = strPressureEnd.ToString();
                    xn1.AppendChild(xn);
                    strTankSize = PPCConnection.getString(SQLReader, 42);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "tank_size", null);
                    xn.InnerText = strTankSize.ToString();
                    xn1.AppendChild(xn);
                    strVisibility = PPCConnection.getString(SQLReader, 43);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "visibility", null);
                    xn.InnerText = strVisibility.ToString();
                    xn1.AppendChild(xn);
                    strOperator = PPCConnection.getString(SQLReader, 44);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "operator", null);
                    xn.InnerText = strOperator.ToString();
                    xn1.AppendChild(xn);
                    strOperatorRating = PPCConnection.getString(SQLReader, 45);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "operator_rating", null);
                    xn.InnerText = strOperatorRating.ToString();
                    xn1.AppendChild(xn);
                    bVerBuddy = PPCConnection.getBool(SQLReader, 46);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "verifier_buddy", null);
                    xn.InnerText = bVerBuddy.ToString();
                    xn1.AppendChild(xn);
                    bVerMaster = PPCConnection.getBool(SQLReader, 47);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "verifier_master", null);
                    xn.InnerText = bVerMaster.ToString();
                    xn1.AppendChild(xn);
                    bVerInstructor = PPCConnection.getBool(SQLReader, 48);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "verifier_instructor", null);
                    xn.InnerText = bVerInstructor.ToString();
                    xn1.AppendChild(xn);
                    strDiveBuddy = PPCConnection.getString(SQLReader, 49);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "divebuddy", null);
                    xn.InnerText = strDiveBuddy.ToString();
                    xn1.AppendChild(xn);
                    strRnt = PPCConnection.getString(SQLReader, 50);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "rnt", null);
                    xn.InnerText = strRnt.ToString();
                    xn1.AppendChild(xn);
                    strAbt = PPCConnection.getString(SQLReader, 51);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "abt", null);
                    xn.InnerText = strAbt.ToString();
                    xn1.AppendChild(xn);
                    strTbt = PPCConnection.getString(SQLReader, 52);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "tbt", null);
                    xn.InnerText = strTbt.ToString();
                    xn1.AppendChild(xn);
                    strWeather = PPCConnection.getString(SQLReader, 53);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "weather", null);
                    xn.InnerText = strWeather.ToString();
                    xn1.AppendChild(xn);
                    bLocked = PPCConnection.getBool(SQLReader, 54);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "locked", null);
                    xn.InnerText = bLocked.ToString();
                    xn1.AppendChild(xn);
                    strDiveType = PPCConnection.getString(SQLReader, 55);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "divetype", null);
                    xn.InnerText = strDiveType.ToString();
                    xn1.AppendChild(xn);
                    strDiveUnit = PPCConnection.getString(SQLReader, 56);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "unit", null);
                    xn.InnerText = strDiveUnit.ToString();
                    xn1.AppendChild(xn);
                    strProfile = PPCConnection.getString(SQLReader, 57);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "diveprofile", null);
                    xn.InnerText = strProfile.ToString();
                    xn1.AppendChild(xn);
                    // Position 58 is LastUpdated, the last column in the select list.
                    dtLastUpdate = PPCConnection.getDate(SQLReader, 58);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "LastUpdated", null);
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);

                    // The entry shows both the dive id and the dive number, for example "DiveID: 8
                    // DiveNo: 42".
                    results.AddResult(true, iID, "DiveID: " + iID + " DiveNo: " + iDiveNo, "Dive", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                // A failure part way through leaves the dives already written in the document and
                // returns false.
                Log.WriteLog("PPCSync", "LoadDivesXML", ex.ToString());
                bOk = false;
            }
            xnRoot = null;
            xn1 = null;
            xn = null;

            return bOk;

        }

        /// <summary>
        /// Builds the signatures section. No maximum id is sent, because signature rows share the
        /// dive's id.
        /// </summary>
        private bool LoadDiveSignatureXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            bool bOk = true;
            XmlNode xnRoot, xn1, xn;

            int iID;
            string strSig;
            DateTime dtLastUpdate;

            try
            {
                // The section element is appended inside the try, so a failure before this point
                // would mean no signatures element at all.
                xnRoot = xDoc.CreateNode(XmlNodeType.Element, "signatures", null);
                xRoot.AppendChild(xnRoot);

                // Selects id, Signature and LastUpdated for rows changed after the cut-off.
                string strSQL = "SELECT id, Signature, LastUpdated FROM DiveSignature_tab WHERE LastUpdated > '" + Connection.DateString(syncDate) + "'";
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(strSQL);
                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "signature", null);
                    xnRoot.AppendChild(xn1);

                    iID = PPCConnection.getInt(SQLReader, 0);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "id", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    // The signature text is written unchanged. XmlNode escapes any markup
                    // characters when the document is saved.
                    strSig = PPCConnection.getString(SQLReader, 1);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "signature", null);
                    xn.InnerText = strSig.ToString();
                    xn1.AppendChild(xn);
                    dtLastUpdate = PPCConnection.getDate(SQLReader, 2);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "lastupdated", null);
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);

                    // Entries show only the signature id.
                    results.AddResult(true, iID, "SignatureID: " + iID, "Signature", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog("PPCSync", "LoadDiveSignatureXML", ex.ToString());
                bOk = false;
            }

            xnRoot = null;
            xn1 = null;
            xn = null;

            return bOk;

        }

        /// <summary>
        /// Loads GasMixes to be uploaded
        /// </summary>
        /// <param name="xDoc"></param>
        /// <param name="xRoot"></param>
        /// <param name="syncDate"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        private bool LoadGasMixesXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            // Builds max_mixid and a mixes section with the children SaveGasMix reads.
            bool bOk = true;

            int iID;
            int iDiveId;
            string strTankSize;
            string strPressureStart;
            string strPressureEnd;
            string strO2;
            string strN2;
            string strHe;
            DateTime dtLastUpdate;
            int maxGasMixId;
            XmlNode xn, xn1, xnRoot;

            try
            {
                // The maximum is taken from CylinderId.
                string strSQL = "SELECT MAX(CylinderId) FROM GasMixes_tab";
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(strSQL);
                SQLReader.Read();
                maxGasMixId = (int)PPCConnection.getInt64(SQLReader, 0);
                SQLReader.Close();

                xn = xDoc.CreateNode(XmlNodeType.Element, "max_mixid", null);
                xn.InnerText = maxGasMixId.ToString();
                xRoot.AppendChild(xn);

                xnRoot = xDoc.CreateNode(XmlNodeType.Element, "mixes", null);
                xRoot.AppendChild(xnRoot);
                // Nine columns are read by position, from CylinderId to LastUpdated.
                strSQL = "SELECT CylinderId, DiveId, TankSize, PressureStart, PressureEnd, O2, N2, He, LastUpdated FROM GasMixes_tab WHERE  LastUpdated > '" + Connection.DateString(syncDate) + "'";

                SQLReader = PPCConnection.RunQuery(strSQL);
                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "mix", null);
                    xnRoot.AppendChild(xn1);

                    iID = PPCConnection.getInt(SQLReader, 0);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "id", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    iDiveId = PPCConnection.getInt(SQLReader, 1);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "diveId", null);
                    xn.InnerText = iDiveId.ToString();
                    xn1.AppendChild(xn);
                    strTankSize = PPCConnection.getString(SQLReader, 2);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "tank_size", null);
                    xn.InnerText = strTankSize.ToString();
                    xn1.AppendChild(xn);
                    strPressureStart = PPCConnection.getString(SQLReader, 3);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "pressure_start", null);
                    xn.InnerText = strPressureStart.ToString();
                    xn1.AppendChild(xn);
                    strPressureEnd = PPCConnection.getString(SQLReader, 4);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "pressure_end", null);
                    xn.InnerText = strPressureEnd.ToString();
                    xn1.AppendChild(xn);
                    // Gas fractions are read as strings and written unchanged.
                    strO2 = PPCConnection.getString(SQLReader, 5);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "o2", null);
                    xn.InnerText = strO2.ToString();
                    xn1.AppendChild(xn);
                    strN2 = PPCConnection.getString(SQLReader, 6);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "n2", null);
                    xn.InnerText = strN2.ToString();
                    xn1.AppendChild(xn);
                    strHe = PPCConnection.getString(SQLReader, 7);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "he", null);
                    xn.InnerText = strHe.ToString();
                    xn1.AppendChild(xn);
                    dtLastUpdate = PPCConnection.getDate(SQLReader, 8);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "lastupdated", null);
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);

                    // Entries show only the mix id.
                    results.AddResult(true, iID, "GasMixID: " + iID, "GasMix", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog("PPCSync", "LoadGasMixesXML", ex.ToString());
                bOk = false;
            }
            xnRoot = null;
            xn1 = null;
            xn = null;

            return bOk;

        }

        /// <summary>
        /// Builds max_weightid and a weights section with the children SaveWeight reads.
        /// </summary>
        private bool LoadWeightXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            bool bOk = true;

            int iID;
            int iDiverId;
            string strType;
            string strCondition;
            string strWeight;
            DateTime dtLastUpdate;
            int maxWeightId;
            XmlNode xn, xn1, xnRoot;


            try
            {

                // The maximum is taken from the ID column.
                string strSQL = "SELECT MAX(ID) FROM Weight_tab";
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(strSQL);
                SQLReader.Read();
                maxWeightId = (int)PPCConnection.getInt64(SQLReader, 0);
                SQLReader.Close();
                xn = xDoc.CreateNode(XmlNodeType.Element, "max_weightid", null);
                xn.InnerText = maxWeightId.ToString();
                xRoot.AppendChild(xn);
                // Six columns, read by position from Id to LastUpdated.
                strSQL = "SELECT Id, DiverId, Type, Condition, Weight, LastUpdated FROM Weight_tab WHERE LastUpdated > '" + Connection.DateString(syncDate) + "'";

                xnRoot = xDoc.CreateNode(XmlNodeType.Element, "weights", null);
                xRoot.AppendChild(xnRoot);
                SQLReader = PPCConnection.RunQuery(strSQL);
                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "weight", null);
                    xnRoot.AppendChild(xn1);

                    iID = PPCConnection.getInt(SQLReader, 0);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "id", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    iDiverId = PPCConnection.getInt(SQLReader, 1);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "diverid", null);
                    xn.InnerText = iDiverId.ToString();
                    xn1.AppendChild(xn);
                    strType = PPCConnection.getString(SQLReader, 2);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "type", null);
                    xn.InnerText = strType;
                    xn1.AppendChild(xn);
                    strCondition = PPCConnection.getString(SQLReader, 3);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "condition", null);
                    xn.InnerText = strCondition.ToString();
                    xn1.AppendChild(xn);
                    // Column 4, the Weight column, is written under the element name diveweight.
                    strWeight = PPCConnection.getString(SQLReader, 4);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "diveweight", null);
                    xn.InnerText = strWeight;
                    xn1.AppendChild(xn);
                    dtLastUpdate = PPCConnection.getDate(SQLReader, 5);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "lastupdated", null);
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);

                    // Entries show only the weight id.
                    results.AddResult(true, iID, "WeightID: " + iID, "Weight", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog("PPCSync", "LoadWeightXML", ex.ToString());
                bOk = false;
            }

            xnRoot = null;
            xn1 = null;
            xn = null;

            return bOk;

        }

        /// <summary>
        /// Loads the GPS data that is to be uploaded
        /// </summary>
        /// <param name="xDoc"></param>
        /// <param name="xRoot"></param>
        /// <param name="syncDate"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        private bool LoadGPSXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            // Builds max_gpsid and a gpss section with the children SaveGPS reads.
            bool bOk = true;

            int iID;
            int iDiveId;
            string strlong;
            string strLat;
            string strComment;
            DateTime gpsTime;
            DateTime dtLastUpdate;
            int maxGPSId;
            XmlNode xn, xn1, xnRoot;


            try
            {
                // The maximum is taken from the ID column.
                string strSQL = "SELECT MAX(ID) FROM GPS_tab";
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(strSQL);
                SQLReader.Read();
                maxGPSId = (int)PPCConnection.getInt64(SQLReader, 0);
                SQLReader.Close();

                xn = xDoc.CreateNode(XmlNodeType.Element, "max_gpsid", null);
                xn.InnerText = maxGPSId.ToString();
                xRoot.AppendChild(xn);
                // Seven columns are read by position, from ID to LastUpdated.
                strSQL = "SELECT ID, DiverId, Latitude, Longitude, Comment, GPSTime, LastUpdated FROM GPS_tab WHERE LastUpdated > '" + Connection.DateString(syncDate) + "'";

                xnRoot = xDoc.CreateNode(XmlNodeType.Element, "gpss", null);
                xRoot.AppendChild(xnRoot);
                SQLReader = PPCConnection.RunQuery(strSQL);
                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "gps", null);
                    xnRoot.AppendChild(xn1);

                    iID = PPCConnection.getInt(SQLReader, 0);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "id", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    iDiveId = PPCConnection.getInt(SQLReader, 1);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "diveid", null);
                    xn.InnerText = iDiveId.ToString();
                    xn1.AppendChild(xn);
                    strLat = PPCConnection.getString(SQLReader, 2);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "latitude", null);
                    xn.InnerText = strLat;
                    xn1.AppendChild(xn);
                    strlong = PPCConnection.getString(SQLReader, 3);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "longitude", null);
                    xn.InnerText = strlong.ToString();
                    xn1.AppendChild(xn);
                    strComment = PPCConnection.getString(SQLReader, 4);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "comment", null);
                    xn.InnerText = strComment;
                    xn1.AppendChild(xn);
                    // GPSTime is formatted with Connection.DateString; SaveGPS reads it back with
                    // DateTime.Parse.
                    gpsTime = PPCConnection.getDate(SQLReader, 5);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "gpstime", null);
                    xn.InnerText = Connection.DateString(gpsTime);
                    xn1.AppendChild(xn);
                    dtLastUpdate = PPCConnection.getDate(SQLReader, 6);
                    xn = xDoc.CreateNode(XmlNodeType.Element, "lastupdated", null);
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);

                    // Entries show only the GPS id.
                    results.AddResult(true, iID, "GPSID: " + iID, "GPS", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog("PPCSync", "LoadGPSXML", ex.ToString());
                bOk = false;
            }
            xnRoot = null;
            xn1 = null;
            xn = null;
            return bOk;
        }

        /// <summary>
        /// Builds max_operatorid and an operators section. The row values are read by column name
        /// with direct casts, as in LoadKitDiveXML.
        /// </summary>
        private bool LoadOperatorXML(XmlDocument xDoc, XmlNode xRoot, DateTime syncDate, SyncResults results)
        {
            bool bOk = true;

            int iID;
            int iDiverId;
            string strOperatorName;
            string strEmail;
            string strPhone;
            string strAddress;

            DateTime dtLastUpdate;
            int maxOperatorId;
            XmlNode xn, xn1, xnRoot;


            try
            {
                // The maximum is taken from the ID column.
                string strSQL = "SELECT MAX(ID) FROM Operators_tab";
                SqlCeDataReader SQLReader = PPCConnection.RunQuery(strSQL);
                SQLReader.Read();
                maxOperatorId = (int)PPCConnection.getInt64(SQLReader, 0);
                SQLReader.Close();

                xn = xDoc.CreateNode(XmlNodeType.Element, "max_operatorid", null);
                xn.InnerText = maxOperatorId.ToString();
                xRoot.AppendChild(xn);
                // Selects the operator's contact fields and timestamp for rows changed after the
                // cut-off.
                strSQL = "SELECT ID, DiverId, OperatorName, EmailAddress, PhoneNumber, Address, LastUpdated FROM Operators_tab WHERE LastUpdated > '" + Connection.DateString(syncDate) + "'";

                xnRoot = xDoc.CreateNode(XmlNodeType.Element, "operators", null);
                xRoot.AppendChild(xnRoot);
                SQLReader = PPCConnection.RunQuery(strSQL);
                while (SQLReader.Read())
                {
                    xn1 = xDoc.CreateNode(XmlNodeType.Element, "operator", null);
                    xnRoot.AppendChild(xn1);

                    // The cast to int throws InvalidCastException if the value is DBNull; the
                    // catch then ends the loop.
                    iID = (int)SQLReader["ID"];
                    xn = xDoc.CreateNode(XmlNodeType.Element, "id", null);
                    xn.InnerText = iID.ToString();
                    xn1.AppendChild(xn);
                    iDiverId = (int)SQLReader["DiverID"];
                    xn = xDoc.CreateNode(XmlNodeType.Element, "diverid", null);
                    xn.InnerText = iDiverId.ToString();
                    xn1.AppendChild(xn);
                    // The text columns are cast straight to string, so a NULL name, email, phone
                    // or address also ends the loop through the catch.
                    strOperatorName = (string)SQLReader["OperatorName"];
                    xn = xDoc.CreateNode(XmlNodeType.Element, "operator_name", null);
                    xn.InnerText = strOperatorName;
                    xn1.AppendChild(xn);
                    strEmail = (string)SQLReader["EmailAddress"];
                    xn = xDoc.CreateNode(XmlNodeType.Element, "emailaddress", null);
                    xn.InnerText = strEmail;
                    xn1.AppendChild(xn);
                    strPhone = (string)SQLReader["PhoneNumber"];
                    xn = xDoc.CreateNode(XmlNodeType.Element, "phonenumber", null);
                    xn.InnerText = strPhone;
                    xn1.AppendChild(xn);
                    strAddress = (string)SQLReader["Address"];
                    xn = xDoc.CreateNode(XmlNodeType.Element, "address", null);
                    xn.InnerText = strAddress;
                    xn1.AppendChild(xn);
                    // LastUpdated is cast to DateTime before being formatted.
                    dtLastUpdate = (DateTime)SQLReader["LastUpdated"];
                    xn = xDoc.CreateNode(XmlNodeType.Element, "lastupdated", null);
                    xn.InnerText = Connection.DateString(dtLastUpdate);
                    xn1.AppendChild(xn);
                    
                    // Entries show only the operator id.
                    results.AddResult(true, iID, "OperatorID: " + iID, "Operator", "", "Upload");
                }


            }
            catch (Exception ex)
            {
                // A failure leaves the operators already written in the document and returns
                // false.
                Log.WriteLog("PPCSync", "LoadOperatorXML", ex.ToString());
                bOk = false;
            }
            xnRoot = null;
            xn1 = null;
            xn = null;
            // Returns true only when every operator row was written without an exception.
            return bOk;
        }

        #endregion
        #endregion
        #endregion
    }
}
