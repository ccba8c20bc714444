/*
 * Keeps one dive log entry in step with the SQL Server CE log database and answers dive-table
 * lookups (pressure groups, table depths, maximum bottom times, residual nitrogen,
 * surface-interval groups) against a separate tables connection. Instance work runs through the
 * base Dive class's hooks: CompleteConstruction builds the child holders keyed by ID, IdChanged
 * passes a new ID on to them, doLoad fills every property from one Dives_tab row, and doSave picks
 * InsertDive or UpdateDive from isNewObject. Duplicate builds an unsaved copy with a fresh ID, and
 * the sync methods decide insert or update by counting rows. The static lookups share
 * findNoDecoDepth to map a dive depth onto a depth column of the chosen table.
 */
using System;
using System.Text;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using Selmerix.DiveAssistant.PocketPC;

using Selmerix.DiveTables;
using Selmerix.DiveTables.PocketPC;

namespace Selmerix.DiveAssistant.PocketPC
{
    /// <summary>
    /// A Dive whose storage is the Dives_tab table, plus the signature, stops, tanks, GPS and kit
    /// holders attached to the same dive ID.
    /// </summary>
    public class PPCDive : Dive
    {
        /// <summary>
        /// Owner of the dive; doLoad's query does not read it back, so it holds whatever the
        /// constructor or setter gave it, and only InsertDive writes it to a row.
        /// </summary>
        protected int diverId;
        // PPC Stuff for object database
        protected PPCDecoStops pDecoStops;
        protected PPCTanks pTanks;
        protected PPCDiveProfile pProfile;
        protected PPCKitsDive pDiveKits;
        protected PPCGPS pGPS;
        protected PPCSignature pSignature;

        /// <summary>
        /// Leaves diverId at zero and every holder null unless CompleteConstruction runs later.
        /// </summary>
        public PPCDive()
        {
        }

        public PPCDive(int DiveId, int aDiverID)
        {
            // Stored before Construct so the owner is already in place for whatever Construct
            // leads to; Duplicate passes -1 here and gives the copy its real ID afterwards.
            diverId = aDiverID;
            Construct(DiveId);
        }  // Fetch object or create new one empty and note that we are Dirty/Not initialized

        public int DiverId
        {
            get
            {
                // Loads the row first so a caller sees the object in its loaded state; the load
                // itself does not change diverId.
                EnsureLoaded();
                return diverId;
            }
            set
            {
                // Marks the object dirty so the next save writes the change.
                isDirty = true;
                diverId = value;
            }
        }

        // PPC Stuff for object database
        protected override void CompleteConstruction()
        {
            // Base setup runs first, then every holder is created with the same ID so its rows key
            // to this dive; pProfile is reset to null and gets no holder.
            base.CompleteConstruction();
            pDecoStops = new PPCDecoStops(ID);
            pTanks = new PPCTanks(ID);
            pProfile = null;
            pGPS = new PPCGPS(ID);
            pSignature = new PPCSignature(ID);
            pDiveKits = new PPCKitsDive(ID);
        }

        protected override void IdChanged()
        {
            // Hands the new ID and the new-object flag to the five holders that
            // CompleteConstruction built, so their rows follow the dive to its new key; pProfile
            // is left out because it is null.
            pSignature.ProvideID(ID, isNewObject);
            pDecoStops.ProvideID(ID, isNewObject);
            pTanks.ProvideID(ID, isNewObject);
            pGPS.ProvideID(ID, isNewObject);
            pDiveKits.ProvideID(ID, isNewObject);
        }

        // Retrieve from PocketPC and fill myself
        protected override void doLoad()
        {

            // Reads from the log connection, not the tables connection the static lookups use.
            SqlCeConnection conn = PPCConnection.getLogConnection();

            //open reader
            string query =
                "SELECT DiveNo, DiveDate, Site, Location, Depth, " +
                "SurfaceIntervalHours, " +		//	5
                "SurfaceIntervalMinutes, " +
                "PressureGroupIn, " +
                "PressureGroupOut, " +
                "SafetyStop, " +
                "TimeBottomHours, " +			//	10
                "TimeBottomMinutes, " +
                "TimeInHours, " +
                "TimeInMinutes, " +
                "TimeOutHours, " +
                "TimeOutMinutes, " +			//	15
                "Comment, " +
                "DiveRating, " +
                "ExposureSwimSuit, " +
                "ExposureShorty, " +
                "ExposureWetSuit, " +			//	20
                "ExposureSemiDrysuit, " +
                "ExposureDrysuit, " +
                "ExposureGloves, " +
                "ExposureBoots, " +
                "ExposureHood, " +				//	25
                "ConditionsFresh, " +
                "ConditionsSalt, " +
                "ConditionsShore, " +
                "ConditionsBoat, " +
                "ConditionsWaves, " +			//	30
                "ConditionsCurrent, " +
                "ConditionsSurf, " +
                "ConditionsSurge, " +
                "Weight, " +
                "TemperatureAir, " +			//	35
                "TemperatureSurface, " +
                "TemperatureBottom, " +
                "PressureStart, " +
                "PressureEnd, " +
                "TankSize, " +				//	40
                "Visibility, " +
                "Operator, " +
                "OperatorRating, " +
                "VerifierBuddy, " +
                "VerifierDiveMaster, " +	//	45
                "VerifierInstructor, " +
                "DiveBuddy, " +
                "RNT, " +
                "ABT, " +
                "TBT, " +				//	50
                "Weather, " +
                "Locked, " +
                "DiveType, " +
                "Unit, " +
                "DiveProfile, " +
                "LastUpdated " +	//	56
                "FROM Dives_tab WHERE DiveId=" + ID;

            // Values are read back by ordinal, so the order of the select list must match the
            // index passed to each PPCConnection getter below; the trailing markers count columns,
            // e.g. LastUpdated is ordinal 56.
            SqlCeCommand command = conn.CreateCommand();

            command.CommandText = query;

            SqlCeDataReader reader = command.ExecuteReader();
            // Only the first row is used; if no row matches the ID, every property keeps the value
            // it had before the call.
            if (reader.Read())
            {
                DiveNo = PPCConnection.getInt(reader, 0);
                DiveDate = PPCConnection.getDate(reader, 1);
                Site = PPCConnection.getString(reader, 2);
                Location = PPCConnection.getString(reader, 3);
                Depth = PPCConnection.getString(reader, 4);
                SurfaceIntervalHours = PPCConnection.getString(reader, 5);
                SurfaceIntervalMinutes = PPCConnection.getString(reader, 6);
                PressureGroupIn = PPCConnection.getString(reader, 7);
                PressureGroupOut = PPCConnection.getString(reader, 8);
                SafetyStop = PPCConnection.getBool(reader, 9);
                TimeBottomHours = PPCConnection.getString(reader, 10);
                TimeBottomMinutes = PPCConnection.getString(reader, 11);
                TimeInHours = PPCConnection.getString(reader, 12);
                TimeInMinutes = PPCConnection.getString(reader, 13);
                TimeOutHours = PPCConnection.getString(reader, 14);
                TimeOutMinutes = PPCConnection.getString(reader, 15);
                Comment = PPCConnection.getString(reader, 16);
                DiveRating = PPCConnection.getString(reader, 17);
                ExposureSwimSuit = PPCConnection.getBool(reader, 18);
                ExposureShorty = PPCConnection.getBool(reader, 19);
                ExposureWetSuit = PPCConnection.getBool(reader, 20);
                ExposureSemiDrysuit = PPCConnection.getBool(reader, 21);
                ExposureDrysuit = PPCConnection.getBool(reader, 22);
                ExposureGloves = PPCConnection.getBool(reader, 23);
                ExposureBoots = PPCConnection.getBool(reader, 24);
                ExposureHood = PPCConnection.getBool(reader, 25);

                ConditionsFresh = PPCConnection.getBool(reader, 26);
                ConditionsSalt = PPCConnection.getBool(reader, 27);
                ConditionsShore = PPCConnection.getBool(reader, 28);
                ConditionsBoat = PPCConnection.getBool(reader, 29);
                ConditionsWaves = PPCConnection.getBool(reader, 30);
                ConditionsCurrent = PPCConnection.getBool(reader, 31);
                ConditionsSurf = PPCConnection.getBool(reader, 32);
                ConditionsSurge = PPCConnection.getBool(reader, 33);

                Weight = PPCConnection.getString(reader, 34);
                TemperatureAir = PPCConnection.getString(reader, 35);
                TemperatureSurface = PPCConnection.getString(reader, 36);
                TemperatureBottom = PPCConnection.getString(reader, 37);
                PressureStart = PPCConnection.getString(reader, 38);
                PressureEnd = PPCConnection.getString(reader, 39);
                TankSize = PPCConnection.getString(reader, 40);
                Visibility = PPCConnection.getString(reader, 41);
                Operator = PPCConnection.getString(reader, 42);
                OperatorRating = PPCConnection.getString(reader, 43);
                VerifierBuddy = PPCConnection.getBool(reader, 44);
                VerifierDiveMaster = PPCConnection.getBool(reader, 45);
                VerifierInstructor = PPCConnection.getBool(reader, 46);

                DiveBuddy = PPCConnection.getString(reader, 47);
                RNT = PPCConnection.getString(reader, 48);
                ABT = PPCConnection.getString(reader, 49);
                TBT = PPCConnection.getString(reader, 50);
                Weather = PPCConnection.getString(reader, 51);
                Locked = PPCConnection.getBool(reader, 52);
                DiveType = PPCConnection.getString(reader, 53);
                Unit = PPCConnection.getString(reader, 54);
                DiveProfile = PPCConnection.getString(reader, 55);
                // Written straight to the backing field rather than through the LastUpdated
                // property.
                mLastUpdated = PPCConnection.getDate(reader, 56);
            }

            // The reader is closed only on this normal path.
            reader.Close();
        }


        protected override void doSave()
        {
            // The result of either branch is discarded, so a failed write shows only in the log.
            if (isNewObject)
                InsertDive();
            else
                UpdateDive();
        }

        /// <summary>
        /// Builds an unsaved copy with a new ID: every scalar field is copied, the signature,
        /// tanks, stops and GPS holders are copied from this dive's holders, and the kit holder is
        /// not copied.
        /// </summary>
        public PPCDive Duplicate()
        {
            // -1 serves as a placeholder dive ID until ProvideNewID supplies the next free one.
            PPCDive newDive = new PPCDive(-1, diverId);

            newDive.ProvideNewID(Dives.getNextId());

            newDive.ABT = ABT;
            newDive.Comment = Comment;
            newDive.ConditionsBoat = ConditionsBoat;
            newDive.ConditionsCurrent = ConditionsCurrent;
            newDive.ConditionsFresh = ConditionsFresh;
            newDive.ConditionsSalt = ConditionsSalt;
            newDive.ConditionsShore = ConditionsShore;
            newDive.ConditionsSurf = ConditionsSurf;
            newDive.ConditionsSurge = ConditionsSurge;
            newDive.ConditionsWaves = ConditionsWaves;
            newDive.Depth = Depth;
            newDive.DiveBuddy = DiveBuddy;
            // Only the calendar day is kept: a dive logged at 14:30 on a day comes across at
            // midnight of that same day.
            newDive.DiveDate = DiveDate.Date;
            newDive.DiveNo = DiveNo;
            newDive.DiveRating = DiveRating;
            newDive.ExposureBoots = ExposureBoots;
            newDive.ExposureDrysuit = ExposureDrysuit;
            newDive.ExposureGloves = ExposureGloves;
            newDive.ExposureHood = ExposureHood;
            newDive.ExposureSemiDrysuit = ExposureSemiDrysuit;
            newDive.ExposureShorty = ExposureShorty;
            newDive.ExposureSwimSuit = ExposureSwimSuit;
            newDive.ExposureWetSuit = ExposureWetSuit;
            newDive.Location = Location;
            newDive.Operator = Operator;
            newDive.OperatorRating = OperatorRating;
            newDive.PressureEnd = PressureEnd;
            newDive.PressureGroupIn = PressureGroupIn;
            newDive.PressureGroupOut = PressureGroupOut;
            newDive.PressureStart = PressureStart;
            newDive.RNT = RNT;
            newDive.SafetyStop = SafetyStop;
            newDive.Site = Site;
            newDive.SurfaceIntervalHours = SurfaceIntervalHours;
            newDive.SurfaceIntervalMinutes = SurfaceIntervalMinutes;
            newDive.TankSize = TankSize;
            newDive.TBT = TBT;
            newDive.TemperatureAir = TemperatureAir;
            newDive.TemperatureBottom = TemperatureBottom;
            newDive.TemperatureSurface = TemperatureSurface;
            newDive.TimeBottomHours = TimeBottomHours;
            newDive.TimeBottomMinutes = TimeBottomMinutes;
            newDive.TimeInHours = TimeInHours;
            newDive.TimeInMinutes = TimeInMinutes;
            newDive.TimeOutHours = TimeOutHours;
            newDive.TimeOutMinutes = TimeOutMinutes;
            newDive.VerifierBuddy = VerifierBuddy;
            newDive.VerifierDiveMaster = VerifierDiveMaster;
            newDive.VerifierInstructor = VerifierInstructor;
            newDive.Visibility = Visibility;
            newDive.Weight = Weight;
            newDive.Weather = Weather;
            // The copy always starts unlocked, whatever the source's Locked value; LastUpdated is
            // not copied because InsertDive stamps it when the copy is first saved.
            newDive.Locked = false;
            newDive.Unit = Unit;
            newDive.DiveProfile = DiveProfile;
            newDive.DiveType = DiveType;

            // Now the Signature
            newDive.Sig.Duplicate(pSignature);
            // Then each of the holders
            newDive.Tanks().Duplicate(pTanks);

            // Each holder's Duplicate is given this dive's own holder field, so the copy's rows
            // come from the holders as they stand in memory.
            newDive.Stops().Duplicate(pDecoStops);

            newDive.GPS().Duplicate(pGPS);

            return newDive;
        }

        private bool InsertDive()
        {
            string query;
            bool returnVal = true;
            SqlCeCommand command;
            SqlCeConnection conn = PPCConnection.getLogConnection();

            // Stamped before the statement is built so the inserted row and this object carry the
            // same time.
            LastUpdated = DateTime.Now;

            try
            {

                // A positional VALUES list, so the value order must match Dives_tab's column
                // order: ID, diverId, DiveNo, then the dive fields, with LastUpdated placed
                // between TBT and Weather, which differs from the order doLoad selects. Strings go
                // through SQLFix inside quotes, booleans through Bool2Int and dates through
                // DateString.
                query = "INSERT INTO Dives_tab " +
                    "VALUES(" + ID + ", " + diverId + ", " + DiveNo + ", '" + Connection.DateString(DiveDate) + "', '" +
                    Connection.SQLFix(Site) + "', '" + Connection.SQLFix(Location) + "', '" +
                    Connection.SQLFix(Depth) + "', '" + Connection.SQLFix(SurfaceIntervalHours) + "', '" + Connection.SQLFix(SurfaceIntervalMinutes) + "', '" +
                    Connection.SQLFix(PressureGroupIn) + "', '" + Connection.SQLFix(PressureGroupOut) + "', " + PPCConnection.Bool2Int(SafetyStop) + ", '" +
                    Connection.SQLFix(TimeBottomHours) + "', '" + Connection.SQLFix(TimeBottomMinutes) + "', '" +
                    Connection.SQLFix(TimeInHours) + "', '" + Connection.SQLFix(TimeInMinutes) + "', '" + Connection.SQLFix(TimeOutHours) + "', '" + Connection.SQLFix(TimeOutMinutes) + "', '" +
                    Connection.SQLFix(Comment) + "', '" + Connection.SQLFix(DiveRating) + "', " + PPCConnection.Bool2Int(ExposureSwimSuit) + ", " +
                    PPCConnection.Bool2Int(ExposureShorty) + ", " + PPCConnection.Bool2Int(ExposureWetSuit) + ", " + PPCConnection.Bool2Int(ExposureSemiDrysuit) + ", " + PPCConnection.Bool2Int(ExposureDrysuit) + ", " +
                    PPCConnection.Bool2Int(ExposureGloves) + ", " + PPCConnection.Bool2Int(ExposureBoots) + ", " + PPCConnection.Bool2Int(ExposureHood) + ", " + PPCConnection.Bool2Int(ConditionsFresh) + ", " +
                    PPCConnection.Bool2Int(ConditionsSalt) + ", " + PPCConnection.Bool2Int(ConditionsShore) + ", " + PPCConnection.Bool2Int(ConditionsBoat) + ", " + PPCConnection.Bool2Int(ConditionsWaves) + ", " +
                    PPCConnection.Bool2Int(ConditionsCurrent) + ", " + PPCConnection.Bool2Int(ConditionsSurf) + ", " + PPCConnection.Bool2Int(ConditionsSurge) + ", '" + Connection.SQLFix(Weight) + "', '" +
                    Connection.SQLFix(TemperatureAir) + "', '" + Connection.SQLFix(TemperatureSurface) + "', '" + Connection.SQLFix(TemperatureBottom) + "', '" + Connection.SQLFix(PressureStart) + "', '" +
                    Connection.SQLFix(PressureEnd) + "', '" + Connection.SQLFix(TankSize) + "', '" + Connection.SQLFix(Visibility) + "', '" + Connection.SQLFix(Operator) + "', '" +
                    Connection.SQLFix(OperatorRating) + "', " + PPCConnection.Bool2Int(VerifierBuddy) + ", " + PPCConnection.Bool2Int(VerifierDiveMaster) + ", " + PPCConnection.Bool2Int(VerifierInstructor) + ", '" + Connection.SQLFix(DiveBuddy) + "', '" +
                        Connection.SQLFix(RNT) + "', '" + Connection.SQLFix(ABT) + "', '" + Connection.SQLFix(TBT) + "', '" + Connection.DateString(LastUpdated) + "', '" + Connection.SQLFix(Weather) + "', " + PPCConnection.Bool2Int(Locked) + ", '" +
                        Connection.SQLFix(DiveType) + "', '" + Connection.SQLFix(Unit) + "', '" + Connection.SQLFix(DiveProfile) + "')";

                command = conn.CreateCommand();
                command.CommandText = query;
                command.ExecuteNonQuery();

            }
            catch (Exception)
            {
                // Any failure, such as a duplicate DiveId, is swallowed; the log records only the
                // ID and DiveNo, not the exception, and the caller sees false.
                returnVal = false;
                Log.WriteLog("PPCDive", "InsertDive", "ID:" + ID + " DiveNo:" + DiveNo);
            }

            return returnVal;
        }

        // Build SQL string for update and excecite
        private bool UpdateDive()
        {
            string query;
            bool returnVal = true;

            // Each column is named in the SET list, so the order here is free, unlike InsertDive;
            // diverId is not in the list, so an update leaves the stored owner as it is.
            query = "UPDATE Dives_tab SET ";
            query = query + "DiveNo=" + DiveNo + ", ";
            query = query + "DiveDate='" + Connection.DateString(DiveDate) + "', ";
            query = query + "Site='" + Connection.SQLFix(Site) + "', ";
            query = query + "Location='" + Connection.SQLFix(Location) + "', ";
            query = query + "Depth='" + Connection.SQLFix(Depth) + "', ";
            query = query + "SurfaceIntervalHours='" + Connection.SQLFix(SurfaceIntervalHours) + "', ";
            query = query + "SurfaceIntervalMinutes='" + Connection.SQLFix(SurfaceIntervalMinutes) + "', ";
            query = query + "PressureGroupIn='" + Connection.SQLFix(PressureGroupIn) + "', ";
            query = query + "PressureGroupOut='" + Connection.SQLFix(PressureGroupOut) + "', ";
            query = query + "SafetyStop=" + PPCConnection.Bool2Int(SafetyStop) + ", ";
            query = query + "TimeBottomHours='" + Connection.SQLFix(TimeBottomHours) + "', ";
            query = query + "TimeBottomMinutes='" + Connection.SQLFix(TimeBottomMinutes) + "', ";
            query = query + "TimeInHours='" + Connection.SQLFix(TimeInHours) + "', ";
            query = query + "TimeInMinutes='" + Connection.SQLFix(TimeInMinutes) + "', ";
            query = query + "TimeOutHours='" + Connection.SQLFix(TimeOutHours) + "', ";
            query = query + "TimeOutMinutes='" + Connection.SQLFix(TimeOutMinutes) + "', ";
            query = query + "Comment='" + Connection.SQLFix(Comment) + "', ";
            query = query + "DiveRating='" + Connection.SQLFix(DiveRating) + "', ";
            query = query + "ExposureSwimSuit=" + PPCConnection.Bool2Int(ExposureSwimSuit) + ", ";
            query = query + "ExposureShorty=" + PPCConnection.Bool2Int(ExposureShorty) + ", ";
            query = query + "ExposureWetsuit=" + PPCConnection.Bool2Int(ExposureWetSuit) + ", ";
            query = query + "ExposureSemiDrysuit=" + PPCConnection.Bool2Int(ExposureSemiDrysuit) + ", ";
            query = query + "ExposureDrysuit=" + PPCConnection.Bool2Int(ExposureDrysuit) + ", ";
            query = query + "ExposureGloves=" + PPCConnection.Bool2Int(ExposureGloves) + ", ";
            query = query + "ExposureBoots=" + PPCConnection.Bool2Int(ExposureBoots) + ", ";
            query = query + "ExposureHood=" + PPCConnection.Bool2Int(ExposureHood) + ", ";
            query = query + "ConditionsFresh=" + PPCConnection.Bool2Int(ConditionsFresh) + ", ";
            query = query + "ConditionsSalt=" + PPCConnection.Bool2Int(ConditionsSalt) + ", ";
            query = query + "ConditionsShore=" + PPCConnection.Bool2Int(ConditionsShore) + ", ";
            query = query + "ConditionsBoat=" + PPCConnection.Bool2Int(ConditionsBoat) + ", ";
            query = query + "ConditionsWaves=" + PPCConnection.Bool2Int(ConditionsWaves) + ", ";
            query = query + "ConditionsCurrent=" + PPCConnection.Bool2Int(ConditionsCurrent) + ", ";
            query = query + "ConditionsSurf=" + PPCConnection.Bool2Int(ConditionsSurf) + ", ";
            query = query + "ConditionsSurge=" + PPCConnection.Bool2Int(ConditionsSurge) + ", ";
            query = query + "Weight='" + Connection.SQLFix(Weight) + "', ";
            query = query + "TemperatureAir='" + Connection.SQLFix(TemperatureAir) + "', ";
            query = query + "TemperatureSurface='" + Connection.SQLFix(TemperatureSurface) + "', ";
            query = query + "TemperatureBottom='" + Connection.SQLFix(TemperatureBottom) + "', ";
            query = query + "PressureStart='" + Connection.SQLFix(PressureStart) + "', ";
            query = query + "PressureEnd='" + Connection.SQLFix(PressureEnd) + "', ";
            query = query + "TankSize='" + Connection.SQLFix(TankSize) + "', ";
            query = query + "Visibility='" + Connection.SQLFix(Visibility) + "', ";
            query = query + "Operator='" + Connection.SQLFix(Operator) + "', ";
            query = query + "OperatorRating='" + Connection.SQLFix(OperatorRating) + "', ";
            query = query + "VerifierBuddy=" + PPCConnection.Bool2Int(VerifierBuddy) + ", ";
            query = query + "VerifierDiveMaster=" + PPCConnection.Bool2Int(VerifierDiveMaster) + ", ";
            query = query + "VerifierInstructor=" + PPCConnection.Bool2Int(VerifierInstructor) + ", ";
            query = query + "DiveBuddy='" + Connection.SQLFix(DiveBuddy) + "', ";
            query = query + "RNT='" + Connection.SQLFix(RNT) + "', ";
            query = query + "ABT='" + Connection.SQLFix(ABT) + "', ";
            query = query + "TBT='" + Connection.SQLFix(TBT) + "', ";
            query = query + "Weather='" + Connection.SQLFix(Weather) + "', ";
            query = query + "Locked=" + PPCConnection.Bool2Int(Locked) + ", ";
            query = query + "DiveType='" + Connection.SQLFix(DiveType) + "', ";
            query = query + "Unit='" + Connection.SQLFix(Unit) + "', ";
            query = query + "DiveProfile='" + Connection.SQLFix(DiveProfile) + "', ";
            // Writes the current LastUpdated value as it stands; unlike InsertDive, this method
            // does not restamp it.
            query = query + "LastUpdated='" + Connection.DateString(LastUpdated) + "'";
            query = query + " WHERE DiveId=" + ID;

            SqlCeConnection conn = PPCConnection.getLogConnection();

            try
            {
                SqlCeCommand command;

                command = conn.CreateCommand();

                command.CommandText = query;
                // The affected-row count is not checked, so an ID with no row still returns true;
                // SaveSyncUpdate counts rows first to choose between this and InsertDive.
                command.ExecuteNonQuery();
            }
            catch (Exception err)
            {
                // The failure is logged with ID and DiveNo, and the full exception is sent to the
                // console.
                returnVal = false;
                Log.WriteLog("PPCDive", "UpdateDive", "ID:" + ID + " DiveNo:" + DiveNo);
                Console.WriteLine("Error: {0}", err.ToString());
            }

            return returnVal;
        }

        /// <summary>
        /// Returns the holder directly, with no EnsureLoaded call, unlike Sig and Kit.
        /// </summary>
        public PPCDecoStops Stops()
        {
            return pDecoStops;
        }

        public PPCTanks Tanks()
        {
            return pTanks;
        }

        public PPCGPS GPS()
        {
            return pGPS;
        }

        public PPCSignature Sig
        {
            get
            {
                // Makes sure the dive is loaded before its signature holder is handed out.
                EnsureLoaded();
                return pSignature;
            }
        }

        public PPCKitsDive Kit
        {
            get
            {
                // Loads the dive before handing out the kit holder.
                EnsureLoaded();
                return pDiveKits;
            }
        }

        /// <summary>
        /// Returns the pressure group from the first NoDeco_tab row, at the table depth found for
        /// the given depth, whose time is at least bottomTime. Example: rows with times 10, 19 and
        /// 25 for groups A, B and C and a bottom time of 18 give B. The result is "" when the depth
        /// is deeper than every column, when no time is large enough, or on any error.
        /// </summary>
        public static string findPG(int tableId, int bottomTime, double depth)
        {
            bool foundTime;
            double noDecoDepth;
            string returnVal = "";

            try
            {
                // -1 means the dive is deeper than any depth column of the table, so no query is
                // run.
                noDecoDepth = findNoDecoDepth(depth, tableId);

                int theTime;
                string theTimeS;
                string query;
                SqlCeConnection conn = Selmerix.DiveTables.PocketPC.PPCTableConnection.getLogConnection();

                if (noDecoDepth != -1)
                {
                    // No ORDER BY is given, so "first matching row" depends on the rows arriving
                    // in rising time order.
                    query = "SELECT pressure_group, time, rowPos FROM NoDeco_tab " +
                        "WHERE tableId=" + tableId + " AND depth=" + noDecoDepth + "";

                    SqlCeCommand command = conn.CreateCommand();
                    command.CommandText = query;
                    SqlCeDataReader myReader = command.ExecuteReader();
                    foundTime = false;
                    while (myReader.Read())
                    {
                        theTimeS = myReader.GetString(1);
                        if (foundTime == false)
                        {
                            // An empty time cell counts as 0, so it matches only a bottom time of
                            // 0 or less.
                            if (theTimeS == "")
                                theTime = 0;
                            else
                                theTime = int.Parse(theTimeS);

                            // After the first match, later rows are still read but ignored.
                            if (theTime >= bottomTime)
                            {
                                returnVal = myReader.GetString(0);
                                foundTime = true;
                            }
                        }
                    }

                    myReader.Close();
                }
            }
            catch (Exception err)
            {
                // A time that will not parse lands here; returnVal is still "" because a match
                // stops any further parsing.
                Log.WriteLog("PPCDive", "findPG", err.ToString());
            }

            return returnVal;
        }

        /// <summary>
        /// Works like findPG, but scans decoRow_tab and returns its rg column for the first row
        /// whose value column is at least bottomTime, or "" when none is.
        /// </summary>
        public static string findDecoPG(int tableId, int bottomTime, double depth)
        {
            string query;
            bool foundTime;
            double noDecoDepth;
            string returnVal = "";

            try
            {
                // The same depth mapping as findPG; -1 skips the query and leaves the result "".
                noDecoDepth = findNoDecoDepth(depth, tableId);

                if (noDecoDepth != -1)
                {
                    int theTime;
                    string theTimeS;
                    SqlCeConnection conn = Selmerix.DiveTables.PocketPC.PPCTableConnection.getLogConnection();
                    query = "SELECT rg, value FROM decoRow_tab " +
                        "WHERE tableId=" + tableId + " AND depth=" + noDecoDepth + "";

                    SqlCeDataReader myReader;
                    SqlCeCommand command = conn.CreateCommand();
                    command.CommandText = query;
                    myReader = command.ExecuteReader();
                    foundTime = false;
                    while (myReader.Read())
                    {
                        theTimeS = myReader.GetString(1);
                        if (foundTime == false)
                        {
                            if (theTimeS == "")
                                theTime = 0;
                            else
                                theTime = int.Parse(theTimeS);

                            if (theTime >= bottomTime)
                            {
                                returnVal = myReader.GetString(0);
                                foundTime = true;
                            }
                        }
                    }

                    myReader.Close();
                }
            }
            catch (Exception err)
            {
                Log.WriteLog("PPCDive", "findDecoPG", err.ToString());
            }

            return returnVal;
        }

        /// <summary>
        /// Maps a dive depth to the first depth column of the table that is equal to or deeper than
        /// it, or -1 when every column is shallower or on error. Example: columns 10, 12 and 14
        /// give 14 for 12.5, 12 for 12, and -1 for 15.
        /// </summary>
        public static double findNoDecoDepth(double depth, int tableId)
        {
            string query;
            bool foundDepth = false;
            double noDecoDepth = -1;

            try
            {
                double theDepth;

                SqlCeConnection conn = Selmerix.DiveTables.PocketPC.PPCTableConnection.getLogConnection();

                // SELECT * is read by ordinal, so the depth must remain the third column of
                // noDecoColumn_tab; no ORDER BY is given, so the scan depends on the rows arriving
                // shallowest first.
                query = "SELECT * FROM noDecoColumn_tab WHERE tableId=" + tableId;

                SqlCeDataReader myReader;

                SqlCeCommand command = conn.CreateCommand();
                command.CommandText = query;
                myReader = command.ExecuteReader();
                while (myReader.Read())
                {
                    theDepth = myReader.GetDouble(2);
                    if (foundDepth == false)
                    {
                        if (theDepth == depth)
                        {
                            foundDepth = true;
                            noDecoDepth = theDepth;
                        }
                        else if (theDepth > depth)
                        {
                            noDecoDepth = theDepth;
                            foundDepth = true; // to stop search
                        }
                        else
                        {
                            // A shallower column resets the result, so -1 survives only if no
                            // later row is equal or deeper.
                            noDecoDepth = -1;
                        }
                    }
                }

                myReader.Close();
            }
            catch (Exception err)
            {
                Log.WriteLog("PPCDive", "findNoDecoDepth", err.ToString());
            }

            return noDecoDepth;
        }

        /// <summary>
        /// Returns the largest time in NoDeco_tab at the mapped table depth minus the residual
        /// nitrogen time for pg. Example: a largest time of 72 and a residual of 20 give 52. When
        /// no row matches, maxTime stays 0 and the result is 0 minus the residual, which can be
        /// negative.
        /// </summary>
        public static int CalcMaxTime(int TableId, double inDepth, string pg)
        {
            double findDepth = findNoDecoDepth(inDepth, TableId);

            string query = "SELECT time FROM NoDeco_tab WHERE tableId=" + TableId +
                " AND depth='" + findDepth + "'";

            SqlCeConnection conn = Selmerix.DiveTables.PocketPC.PPCTableConnection.getLogConnection();

            int residualNitrogen;
            // An empty group means no earlier dive, so no residual is subtracted; the residual is
            // looked up with the raw depth, which calcResidualNitrogen maps through RDRow_tab on
            // its own.
            if (pg == "") residualNitrogen = 0; else
            residualNitrogen = calcResidualNitrogen(TableId, inDepth, pg);

            int maxTime = 0;

            try
            {
                int theTime;
                string theTimeS;

                SqlCeCommand command = conn.CreateCommand();
                command.CommandText = query;
                SqlCeDataReader mynodes = command.ExecuteReader();
                while (mynodes.Read())
                {
                    // Null and empty cells are skipped, so they never raise the maximum.
                    if (!mynodes.IsDBNull(0))
                    {
                        theTimeS = mynodes.GetString(0);
                        if (theTimeS != "")
                        {
                            theTime = int.Parse(theTimeS);

                            if (theTime > maxTime)
                            {
                                maxTime = theTime;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Log.WriteLog("PPCDive", "CalcMaxTime", err.ToString());
            }

            return maxTime - residualNitrogen;
        }

        /// <summary>
        /// Same as CalcMaxTime but against deco_tab, whose time column is read as an integer rather
        /// than parsed from text.
        /// </summary>
        public static int CalcMaxTimeDeco(int TableId, double inDepth, string pg)
        {
            double findDepth = findNoDecoDepth(inDepth, TableId);

            int residualNitrogen;
            if (pg == "") residualNitrogen = 0; else
            residualNitrogen = calcResidualNitrogen(TableId, inDepth, pg);

            int maxTime = 0;

            try
            {
                int theTime;

                string query = "SELECT time FROM deco_tab WHERE tableId=" + TableId +
                    " AND depth=" + findDepth + "";

                SqlCeConnection conn = Selmerix.DiveTables.PocketPC.PPCTableConnection.getLogConnection();

                SqlCeCommand command = conn.CreateCommand();
                command.CommandText = query;
                SqlCeDataReader mynodes = command.ExecuteReader();
                while (mynodes.Read())
                {
                    // Null cells are skipped; the largest non-null time minus the residual is
                    // returned, and an unmatched depth gives 0 minus the residual.
                    if (!mynodes.IsDBNull(0))
                    {
                        theTime = mynodes.GetInt32(0);

                        if (theTime > maxTime)
                        {
                            maxTime = theTime;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Log.WriteLog("PPCDive", "CalcMaxTimeDeco", err.ToString());
            }

            return maxTime - residualNitrogen;
        }

        /// <summary>
        /// Returns the residual nitrogen time from RD_tab for a starting pressure group at the
        /// RDRow_tab depth picked for the given depth; it is 0 when no depth row fits, no RD_tab
        /// row matches, or a query fails.
        /// </summary>
        public static int calcResidualNitrogen(int tableId, double depth, string startPG)
        {
            string query;
            double theDepth = 0;
            double testDepth;
            bool foundDepth;
            int resultTime = 0;
            double lastDepth;
            bool returnLessDepth;
            foundDepth = false;
            string tableName;
            SqlCeConnection conn = Selmerix.DiveTables.PocketPC.PPCTableConnection.getLogConnection();

            returnLessDepth = true;  // Most tables use the next deeper depth; IANTD uses the next shallower one
            // The table's name is fetched to decide how a depth that falls between two rows is
            // rounded.
            tableName = Program.Tables.getIdTable(tableId).Name;
            if (tableName == "IANTD") returnLessDepth = false;

            if (tableId == -1)
            {
                return -1;
            }
            else
            {

                try
                {
                    // find exact or next deeper in RRDepth
                    query = "SELECT value FROM RDRow_tab " +
                        "WHERE tableId=" + tableId + " ORDER BY position ASC";

                    SqlCeCommand command = conn.CreateCommand();
                    command.CommandText = query;
                    SqlCeDataReader mynodes = command.ExecuteReader();
                    lastDepth = 0;
                    while (mynodes.Read())
                    {
                        if (!mynodes.IsDBNull(0))
                        {
                            // Depths are stored as text and parsed here; a cell that will not
                            // parse ends the scan in the catch block with foundDepth unchanged.
                            testDepth = double.Parse(mynodes.GetString(0));
                            if (foundDepth == false)
                            {
                                if (testDepth == depth)
                                {
                                    theDepth = testDepth;
                                    foundDepth = true;
                                }
                                else if (testDepth < depth)
                                {
                                    // Remembers the deepest row seen so far that is still
                                    // shallower than the dive, for the shallower-rounding case.
                                    lastDepth = testDepth;
                                }
                                else  // testDepth greater than depth AND not the same as required depth
                                {
                                    // Example with rows 9, 12 and 15 and a depth of 13: the
                                    // default picks 15, while the table named above picks 12. For
                                    // a depth of 8 that table gets 9, because lastDepth is still 0
                                    // and no shallower row exists.
                                    if (returnLessDepth)
                                    {
                                        theDepth = testDepth;
                                    }
                                    else
                                    {
                                        if (lastDepth == 0)
                                            theDepth = testDepth;
                                        else
                                            theDepth = lastDepth;
                                    }
                                    foundDepth = true;
                                }
                            }
                        }
                    }
                    mynodes.Close();
                }
                catch (Exception err)
                {
                    Log.WriteLog("PPCDive", "calcResidualNitrogen", err.ToString());
                }

                // A dive deeper than every row leaves foundDepth false, so the result stays 0.
                if (foundDepth)
                {
                    try
                    {
                        // get the RD
                        query = "SELECT time FROM RD_tab " +
                            "WHERE tableId=" + tableId + " AND pressure_group=@pg AND depth=" + theDepth + "";

                        SqlCeCommand command = conn.CreateCommand();
                        command.CommandText = query;
                        // The group is sent as a parameter; null becomes "", which matches only a
                        // row whose group is empty.
                        command.Parameters.Add(new SqlCeParameter("@pg", startPG ?? ""));
                        SqlCeDataReader myReader = command.ExecuteReader();
                        if (myReader.Read())
                        {
                            // Only the first matching row is read.
                            resultTime = myReader.GetInt32(0);
                        }
                    }
                    catch (Exception err)
                    {
                        Log.WriteLog("PPCDive", "calcResidualNitrogen", err.ToString());
                    }
                }

                return resultTime;
            }
        }

        /// <summary>
        /// Reads the Deco flag for the table from DiveTables_tab and returns false on any failure.
        /// </summary>
        public static bool CheckDeco(int tableId)
        {
            string query;
            bool returnVal = false;

            try
            {
                SqlCeConnection conn = Selmerix.DiveTables.PocketPC.PPCTableConnection.getLogConnection();
                SqlCeDataReader myReader;
                query = "SELECT Deco FROM DiveTables_tab WHERE tableId=" + tableId + "";

                SqlCeCommand command = conn.CreateCommand();
                command.CommandText = query;
                myReader = command.ExecuteReader();
                // The result of Read is ignored; with no row for the table, GetBoolean throws and
                // the catch leaves returnVal false.
                myReader.Read();

                if (myReader.GetBoolean(0))
                {
                    returnVal = true;
                }
                else
                {
                    returnVal = false;
                }
                myReader.Close();
            }
            catch (Exception err)
            {
                Log.WriteLog("PPCDive", "CheckDeco", err.ToString());
            }
            return returnVal;
        }

        /// <summary>
        /// Returns the pressure group reached after a surface interval: the end_pg of the first
        /// SI_tab row for startPG whose inclusive start-to-end range, in minutes, contains the
        /// interval. It returns "" for intervals of a day or more, when no row matches, or on
        /// error.
        /// </summary>
        public static string FindSIPG(int tableId, string startPG, SurfaceInterval si)
        {
            string endPG;
            string returnVal = "";
            if (si.Days > 0) return "";
            int startTime, stopTime, theSI_h, theSI_m, testSITime, theSITime;
            bool foundEnd;
            // Only hours and minutes count once the day case is ruled out: 1 h 15 min becomes 75.
            theSITime = (si.Hours * 60) + si.Minutes;
            try
            {
                string query;
                SqlCeConnection conn = Selmerix.DiveTables.PocketPC.PPCTableConnection.getLogConnection();
                SqlCeDataReader myReader;
                query = "SELECT end_pg, s_time_hrs, s_time_mins, e_time_hrs, e_time_mins FROM SI_tab WHERE start_pg=@pg" +
                    " AND tableId=" + tableId + "";

                SqlCeCommand command = conn.CreateCommand();
                command.CommandText = query;
                command.Parameters.Add(new SqlCeParameter("@pg", startPG ?? ""));
                myReader = command.ExecuteReader();
                foundEnd = false;
                while (myReader.Read())
                {
                    if (!foundEnd)
                    {
                        endPG = myReader.GetString(0);

                        theSI_h = myReader.GetInt32(1);
                        theSI_m = myReader.GetInt32(2);
                        // Example: a row running from 0:46 to 1:20 covers 46 to 80 minutes, so an
                        // interval of 75 takes its end group; both ends are inclusive.
                        startTime = (theSI_h * 60) + theSI_m;

                        theSI_h = myReader.GetInt32(3);
                        theSI_m = myReader.GetInt32(4);
                        stopTime = (theSI_h * 60) + theSI_m;

                        if ((theSITime >= startTime) && (theSITime <= stopTime))
                        {
                            returnVal = endPG;
                            foundEnd = true;
                        }
                    }
                }
                myReader.Close();
            }
            catch (Exception err)
            {
                // Only the exception message is logged here, while the other lookups log the full
                // exception text.
                Log.WriteLog("PPCDive", "FindSIPG", err.Message);
            }

            return returnVal;
        }

        // SYNC STUFF
        public bool SaveSyncNew()
        {
            // Always inserts, with no existence check; a row that already has the ID makes
            // InsertDive fail and return false.
            return InsertDive();
        }

        public bool SaveSyncUpdate()
        {
            int recCount = 0;
            string query;
            // Clears this dive's kit rows before the dive row is written.
            query = "DELETE FROM KitDive_tab WHERE DiveID=" + ID;

            PPCConnection.RunStatement(query);

            query = "SELECT COUNT(DiveId) FROM Dives_tab WHERE DiveId=" + ID;

            try
            {
                SqlCeDataReader myReader = PPCConnection.RunQuery(query);
                if (myReader.Read())
                {
                    // The count decides the write: 0 inserts, anything else updates.
                    recCount = myReader.GetInt32(0);
                }
                myReader.Close();
            }
            catch (Exception err)
            {
                // If the count fails, recCount stays 0, so an insert is attempted.
                Log.WriteLog("PPCDive", "SaveSyncUpdate", err.ToString());
                Console.WriteLine("Error: {0}", err.ToString());
            }

            if (recCount == 0)
                return InsertDive();
            else
                return UpdateDive();
        }

    }
}
