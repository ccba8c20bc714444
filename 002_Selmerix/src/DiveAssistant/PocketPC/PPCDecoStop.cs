/*
 * Maps one row of DecoStops_tab to an object. doLoad reads DiveId, Depth, Time and LastUpdate by
 * Id, and doSave writes the fields back with an INSERT for a new object or an UPDATE otherwise.
 * The SaveSync methods run the same statements and return whether they succeeded.
 */
using System;
using System.Globalization;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// A decompression stop of a dive.
	/// </summary>
	public class PPCDecoStop : DecoStop
	{
		protected int mDiveId;

		public PPCDecoStop()
		{
		}

		/// <summary>
		/// The dive id is set before Construct, so it stays in place when no stored row exists; a
		/// row found by doLoad replaces it.
		/// </summary>
		public PPCDecoStop(int anID, int aDiveId)
		{
			mDiveId = aDiveId;
			Construct(anID);
		}

		public int DiveId
		{
			get { EnsureLoaded(); return mDiveId; }
			set { isDirty = true; mDiveId = value; }
		}

		protected override void doLoad()
		{
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT DiveId, Depth, Time, LastUpdate FROM DecoStops_tab WHERE Id=" + ID);
			if (reader.Read())
			{
				mDiveId = PPCConnection.getInt(reader, 0);
				m_Depth = PPCConnection.getFloat(reader, 1);
				m_Time = PPCConnection.getInt(reader, 2);
				m_LastUpdated = PPCConnection.getDate(reader, 3);
			}
			reader.Close();
		}

		protected override void doSave()
		{
			if (isNewObject)
				InsertDecoStop();
			else
				UpdateDecoStop();
		}

		private bool InsertDecoStop()
		{
			bool ret = true;
			try
			{
				// Depth goes through InvariantCulture so 4.5 is written as 4.5; a culture that
				// uses a comma would write 4,5 and add a sixth value to the VALUES list.
				PPCConnection.RunStatement("INSERT INTO DecoStops_tab VALUES(" +
					ID + ", " +
					mDiveId + ", " +
					m_Depth.ToString(CultureInfo.InvariantCulture) + ", " +
					m_Time + ", '" +
					Connection.DateString(m_LastUpdated) + "')");
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("PPCDecoStop", "InsertDecoStop", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		private bool UpdateDecoStop()
		{
			bool ret = true;
			try
			{
				PPCConnection.RunStatement("UPDATE DecoStops_tab SET DiveId=" + mDiveId +
					", Depth=" + m_Depth.ToString(CultureInfo.InvariantCulture) +
					", Time=" + m_Time +
					", LastUpdate='" + Connection.DateString(m_LastUpdated) +
					"' WHERE Id=" + ID);
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("PPCDecoStop", "UpdateDecoStop", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		public bool SaveSyncNew()
		{
			return InsertDecoStop();
		}

		/// <summary>
		/// Counts the rows with this Id, then inserts when there are none and updates otherwise.
		/// </summary>
		public bool SaveSyncUpdate()
		{
			int count = 0;
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT COUNT(Id) FROM DecoStops_tab WHERE Id=" + ID);
			if (reader.Read())
				count = reader.GetInt32(0);
			reader.Close();

			if (count == 0)
				return InsertDecoStop();
			else
				return UpdateDecoStop();
		}
	}
}
