/*
 * Owns the single shared SQL Server CE connection to the log database file, and creates that file
 * and its tables on demand. SetupDatabase creates the file if it is absent, then creates each
 * table from the tables list that fails a test query. RunQuery and RunStatement both go through
 * getLogConnection, which builds the connection on first use and reopens it whenever it is not
 * open. The getters turn NULL columns into fixed defaults, so callers can read rows without null
 * checks.
 */
using System;
using System.IO;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Connection to the log database.
	/// </summary>
	public class PPCConnection
	{
		/// <summary>
		/// Created by getLogConnection on first use and kept afterwards; every query and statement
		/// in this class runs on it.
		/// </summary>
		private static SqlCeConnection logConnection;

		// Every table of the log database (the dive tables are kept in it too)
		private static string[] tables = new string[] {
			"Dives_tab (DiveId int PRIMARY KEY, DiverId int, DiveNo int, DiveDate datetime, Site nvarchar(100), Location nvarchar(100), " +
				"Depth nvarchar(10), SurfaceIntervalHours nvarchar(5), SurfaceIntervalMinutes nvarchar(5), PressureGroupIn nvarchar(1), " +
				"PressureGroupOut nvarchar(1), SafetyStop bit, TimeBottomHours nvarchar(5), TimeBottomMinutes nvarchar(5), TimeInHours nvarchar(5), " +
				"TimeInMinutes nvarchar(5), TimeOutHours nvarchar(5), TimeOutMinutes nvarchar(5), Comment ntext, DiveRating nvarchar(20), " +
				"ExposureSwimSuit bit, ExposureShorty bit, ExposureWetSuit bit, ExposureSemiDrysuit bit, ExposureDrysuit bit, ExposureGloves bit, " +
				"ExposureBoots bit, ExposureHood bit, ConditionsFresh bit, ConditionsSalt bit, ConditionsShore bit, ConditionsBoat bit, " +
				"ConditionsWaves bit, ConditionsCurrent bit, ConditionsSurf bit, ConditionsSurge bit, Weight nvarchar(10), TemperatureAir nvarchar(10), " +
				"TemperatureSurface nvarchar(10), TemperatureBottom nvarchar(10), PressureStart nvarchar(8), PressureEnd nvarchar(8), TankSize nvarchar(5), " +
				"Visibility nvarchar(20), Operator nvarchar(100), OperatorRating nvarchar(20), VerifierBuddy bit, VerifierDiveMaster bit, " +
				"VerifierInstructor bit, DiveBuddy nvarchar(100), RNT nvarchar(10), ABT nvarchar(10), TBT nvarchar(10), LastUpdated datetime, " +
				"Weather nvarchar(50), Locked bit, DiveType nvarchar(50), Unit nvarchar(10), DiveProfile ntext)",
			"GasMixes_tab (CylinderId int PRIMARY KEY, DiveId int, TankSize nvarchar(10), PressureStart nvarchar(10), PressureEnd nvarchar(10), " +
				"O2 nvarchar(10), N2 nvarchar(10), He nvarchar(10), LastUpdated datetime)",
			"GPS_tab (Id int PRIMARY KEY, DiverId int, Latitude nvarchar(20), Longitude nvarchar(20), Comment nvarchar(255), GPSTime datetime, LastUpdated datetime)",
			"DiveSites_tab (DiveSiteID int PRIMARY KEY, LocationID int, Name nvarchar(100), Description ntext, LastUpdated datetime, " +
				"Latitude nvarchar(20), Longitude nvarchar(20))",
			"DiveKit_tab (KitId int PRIMARY KEY, DiverId int, Type nvarchar(50), Brand nvarchar(50), ServiceDate datetime, Model nvarchar(50), " +
				"SerialNo nvarchar(50), Description ntext, PurchaseDate datetime, LastUpdate datetime)",
			"DiveKitServiceHistory_tab (ServiceId int PRIMARY KEY, KitId int, ServiceDate datetime, Servicer nvarchar(100), ServiceDetails ntext, LastUpdate datetime)",
			"KitTypes_tab (id int PRIMARY KEY, KitType nvarchar(50))",
			"DiveOrganisations_tab (org_id int PRIMARY KEY, short_name nvarchar(20), full_name nvarchar(100), lastupdated datetime)",
			"DiveQualifications_tab (qualificationId int PRIMARY KEY, org_id int, qualification_level int, qualification_name nvarchar(100), lastupdated datetime)",
			"Divers_tab (DiverId int PRIMARY KEY, DiverName nvarchar(100), Unit nvarchar(10), DefaultTable nvarchar(50), AutoCalc bit, Deco bit, " +
				"Gas bit, Alert int, AlertDays nvarchar(5), AlertDaily bit, SupportLock bit, DiveTime nvarchar(10), Dives nvarchar(10), LastUpdated datetime, ConfirmSave bit)",
			"Emergency_tab (DiverId int PRIMARY KEY, Medical_BloodType nvarchar(10), Medical_Allergies nvarchar(255), Medical_Condition nvarchar(255), " +
				"Contact_Name nvarchar(100), Contact_Phone nvarchar(50), Insurance_Company nvarchar(100), Insurance_Policy nvarchar(50), " +
				"Insurance_Phone nvarchar(50), InsuranceContact nvarchar(100), InsuranceAddress nvarchar(255), InsuranceEmail nvarchar(100), " +
				"InsuranceStart datetime, InsuranceEnd datetime, DANMembership nvarchar(50), InsuranceCost nvarchar(20), " +
				"InsuranceRestrictions nvarchar(255), LastUpdated datetime)",
			"DiveAlert_tab (DiverId int)",
			"BuddyList_tab (id int PRIMARY KEY, DiverId int, FirstName nvarchar(50), LastName nvarchar(50), Organisation nvarchar(50), " +
				"Qualification nvarchar(100), MembershipNumber nvarchar(50), LastUpdate datetime)",
			"Locations_tab (LocationId int PRIMARY KEY, DiverId int, Location nvarchar(100), State nvarchar(50), Country nvarchar(50), LastUpdated datetime)",
			"DiverQualification_tab (qualificationId int PRIMARY KEY, DiverId int, Organisation nvarchar(50), Qualification nvarchar(100), " +
				"QualifyingDate datetime, QualificationNo nvarchar(50), Instructor nvarchar(100), DiveCentre nvarchar(100), Comments ntext, " +
				"Expires bit, ExpiryDate datetime, LastUpdated datetime)",
			"DecoStops_tab (Id int PRIMARY KEY, DiveId int, Depth float, Time int, LastUpdate datetime)",
			"DiveSignature_tab (Id int PRIMARY KEY, Signature ntext, LastUpdated datetime)",
			"KitDive_tab (ID int PRIMARY KEY, DiveID int, KitID int, LastUpdated datetime)",
			"Weight_tab (Id int PRIMARY KEY, DiverId int, Type nvarchar(50), Condition nvarchar(50), Weight nvarchar(10), LastUpdated datetime)",
			"Operators_tab (ID int PRIMARY KEY, DiverId int, OperatorName nvarchar(100), EmailAddress nvarchar(100), PhoneNumber nvarchar(50), " +
				"Address nvarchar(255), LastUpdated datetime)",
			"Delete_tab (Type nvarchar(20), ID int)",
			"DiveTables_tab (tableId int PRIMARY KEY, Name nvarchar(50), Unit nvarchar(10), Deco bit)",
			"NoDeco_tab (tableId int, rowPos int, colPos int, depth float, pressure_group nvarchar(1), time nvarchar(10), [limit] bit, safetyStop bit, none bit)",
			"noDecoColumn_tab (tableId int, position int, value float)",
			"noDecoRow_tab (tableId int, position int, value nvarchar(10))",
			"SIColumn_tab (tableId int, position int, value nvarchar(10))",
			"SIRow_tab (tableId int, position int, value nvarchar(10))",
			"RDColumn_tab (tableId int, position int, value nvarchar(10))",
			"RDRow_tab (tableId int, position int, value nvarchar(10))",
			"RD_tab (tableId int, rowPos int, colPos int, time int, pressure_group nvarchar(1), depth float)",
			"SI_tab (tableId int, rowPos int, colPos int, start_pg nvarchar(1), end_pg nvarchar(1), s_time_hrs int, s_time_mins int, e_time_hrs int, e_time_mins int)",
			"decoColumn_tab (tableId int, depth float, position int, value nvarchar(10))",
			"decoRow_tab (tableId int, depth float, position int, value nvarchar(10), rg nvarchar(1))",
			"deco_tab (tableId int, depth float, rowPos int, colPos int, time int, stop int, stopTime int)",
			"decoDepth_tab (tableId int, depth float)",
			"Technical_tab (tableId int, MixO2 nvarchar(10), MixN2 nvarchar(10), MixHe nvarchar(10), Type nvarchar(20), LastUpdated datetime)"
		};

		private static string DatabaseFile
		{
			// The file name is appended to Program.Path as it stands, with no separator added.
			get { return Program.Path + "DiveLog.sdf"; }
		}

		/// <summary>
		/// Creates the database and its tables where they are missing
		/// </summary>
		public static void SetupDatabase()
		{
			if (!File.Exists(DatabaseFile))
			{
				// Only the empty database file is created here; its tables come from the loop
				// below.
				SqlCeEngine engine = new SqlCeEngine("Data Source=" + DatabaseFile);
				engine.CreateDatabase();
			}
			for (int i = 0; i < tables.Length; i++)
			{
				// The table name is the text before the first space, e.g. "KitTypes_tab (id int
				// PRIMARY KEY, KitType nvarchar(50))" gives "KitTypes_tab", and the whole entry
				// follows CREATE TABLE.
				string tableName = tables[i].Substring(0, tables[i].IndexOf(' '));
				// Only missing tables are created; a table that already exists is left as it is,
				// even if its entry now lists other columns.
				if (!TableExists(tableName))
				{
					RunStatement("CREATE TABLE " + tables[i]);
				}
			}
		}

		private static bool TableExists(string tableName)
		{
			try
			{
				// WHERE 1=0 matches no rows, so the query only checks that the table can be read,
				// and the reader is closed at once.
				RunQuery("SELECT * FROM " + tableName + " WHERE 1=0").Close();
				return true;
			}
			catch (Exception)
			{
				// Any exception is taken to mean the table is missing, whatever its cause.
				return false;
			}
		}

		/// <summary>
		/// The shared connection to the log database, opened when it is closed
		/// </summary>
		public static SqlCeConnection getLogConnection()
		{
			if (logConnection == null)
			{
				logConnection = new SqlCeConnection("Data Source=" + DatabaseFile);
			}
			// Opens the connection whenever its state is anything other than Open, so callers
			// never open it themselves.
			if (logConnection.State != System.Data.ConnectionState.Open)
			{
				logConnection.Open();
			}
			return logConnection;
		}

		public static SqlCeDataReader RunQuery(string query)
		{
			SqlCeCommand command = getLogConnection().CreateCommand();
			command.CommandText = query;
			// Returns an open reader on the shared connection; the caller must close it.
			return command.ExecuteReader();
		}

		public static void RunStatement(string statement)
		{
			SqlCeCommand command = getLogConnection().CreateCommand();
			command.CommandText = statement;
			// Any database error is not caught here and passes to the caller.
			command.ExecuteNonQuery();
		}

		#region Getters that allow NULL
		/// <summary>
		/// These getters return a fixed default instead of failing on a NULL column: an empty
		/// string, 0, DateTime.MinValue or false.
		/// </summary>
		public static string getString(SqlCeDataReader reader, int i)
		{
			if (reader.IsDBNull(i))
				return "";
			return reader.GetString(i);
		}

		public static int getInt(SqlCeDataReader reader, int i)
		{
			if (reader.IsDBNull(i))
				return 0;
			return reader.GetInt32(i);
		}

		public static long getInt64(SqlCeDataReader reader, int i)
		{
			if (reader.IsDBNull(i))
				return 0;
			return reader.GetInt64(i);
		}

		public static DateTime getDate(SqlCeDataReader reader, int i)
		{
			if (reader.IsDBNull(i))
				return DateTime.MinValue;
			return reader.GetDateTime(i);
		}

		public static bool getBool(SqlCeDataReader reader, int i)
		{
			if (reader.IsDBNull(i))
				return false;
			return reader.GetBoolean(i);
		}

		public static float getFloat(SqlCeDataReader reader, int i)
		{
			if (reader.IsDBNull(i))
				return 0;
			// The column is read as a double and narrowed to float, so digits beyond float
			// precision are lost.
			return (float)reader.GetDouble(i);
		}
		#endregion

		/// <summary>
		/// Maps true to 1 and false to 0.
		/// </summary>
		public static int Bool2Int(bool value)
		{
			if (value)
				return 1;
			return 0;
		}
	}
}
