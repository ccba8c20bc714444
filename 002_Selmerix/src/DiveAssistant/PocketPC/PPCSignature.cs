/*
 * Reads and writes a dive's signature text and last update time in DiveSignature_tab, using the
 * dive's ID as the row key. The m_Signature and m_LastUpdated fields come from the Signature base
 * class, and doLoad fills them. Writes go through SaveSyncNew, which inserts, or SaveSyncUpdate,
 * which inserts or updates depending on whether the row exists.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The signature of a dive; its Id is the dive's.
	/// </summary>
	public class PPCSignature : Signature
	{
		public PPCSignature()
		{
		}

		public PPCSignature(int anID)
		{
			Construct(anID);
		}

		protected override void doLoad()
		{
			// Without a matching row, both fields stay as they were.
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT Signature, LastUpdated FROM DiveSignature_tab WHERE Id=" + ID);
			if (reader.Read())
			{
				m_Signature = PPCConnection.getString(reader, 0);
				m_LastUpdated = PPCConnection.getDate(reader, 1);
			}
			reader.Close();
		}

		private bool InsertSignature()
		{
			bool ret = true;
			try
			{
				PPCConnection.RunStatement("INSERT INTO DiveSignature_tab VALUES(" + ID + ", '" +
					Connection.SQLFix(m_Signature) + "', '" + Connection.DateString(m_LastUpdated) + "')");
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("PPCSignature", "InsertSignature", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		private bool UpdateSignature()
		{
			bool ret = true;
			try
			{
				PPCConnection.RunStatement("UPDATE DiveSignature_tab SET Signature='" + Connection.SQLFix(m_Signature) +
					"', LastUpdated='" + Connection.DateString(m_LastUpdated) + "' WHERE Id=" + ID);
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("PPCSignature", "UpdateSignature", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		/// <summary>
		/// Copies another dive's signature into this one and stamps the current time. It then
		/// writes through SaveSyncUpdate, which inserts or updates depending on whether this dive
		/// already has a signature row.
		/// </summary>
		public void Duplicate(PPCSignature origSignature)
		{
			Sig = origSignature.Sig;
			LastUpdated = DateTime.Now;
			SaveSyncUpdate();
		}

		public bool SaveSyncNew()
		{
			return InsertSignature();
		}

		public bool SaveSyncUpdate()
		{
			int count = 0;
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT COUNT(Id) FROM DiveSignature_tab WHERE Id=" + ID);
			if (reader.Read())
				count = reader.GetInt32(0);
			reader.Close();

			if (count == 0)
				return InsertSignature();
			else
				return UpdateSignature();
		}
	}
}
