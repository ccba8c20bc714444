/*
 * Keeps the list of dive tables read from DiveTables_tab, ordered by Name, and hands out new table
 * ids. The constructor sets the table, id and order columns that the base LoadList turns into its
 * SELECT, and CreateNewObject wraps each returned id in a DiveTable. Lookups scan the loaded list
 * by position, by id, or by name and unit. DeleteTable removes a table from the list and then from
 * the main table and its per-table detail tables. New ids come from a static counter shared by
 * every instance, which LoadMaxId seeds from the database.
 */
using System;
using System.Data.SqlServerCe;
using Microsoft.WindowsCE.Forms;
using Selmerix.DiveTables.PocketPC;

namespace Selmerix.DiveAssistant.PocketPC
{
    public class DiveTables : TablesLoadableObjectList
    {
        
        /// <summary>
        /// Shared by all instances; holds the highest id handed out by getNextId or read by
        /// LoadMaxId.
        /// </summary>
        protected static int maxId= 0;
        public static int getNextId()
        {
            // Pre-increments: after LoadMaxId finds a maximum tableId of 7, the next call returns
            // 8, then 9. Without a prior LoadMaxId the sequence starts at 1.
            maxId = maxId + 1;
            return maxId;
        }

        public static void LoadMaxId()
        {
            maxId = 0;

            string theQuery = "SELECT Max(tableId) FROM DiveTables_tab";
            SqlCeDataReader reader = PPCTableConnection.RunQuery(theQuery);
            try
            {
                reader.Read();
                // MAX over an empty table gives NULL, so the counter stays at 0 and the first new
                // id becomes 1.
                if(reader.IsDBNull(0))
                {
                    maxId = 0;
                }
                else
                {
                    maxId = (int)reader.GetInt64(0);
                }

            }
            catch(System.Exception e)
            {
                // On a read failure maxId keeps the 0 set at the start.
                Log.WriteLog("DiveTables", "LoadMaxId",e.ToString());
            }
            finally
            {
                if(reader != null && !reader.IsClosed) reader.Close();
            }


        }

        /// <summary>
        /// Constructor of the list of dive tables
        /// </summary>
        public DiveTables() : base()
        {
            TableName = "DiveTables_tab";
            IdColumnName = "tableId";
            OrderByColumnName = "Name";
        }

        protected override LoadableObject CreateNewObject(int anId)
        {
	        // Called by the base LoadList once per tableId returned by its query.
	        return new DiveTable(anId);
        }
        
        /// <summary>
        /// Returns a DiveTable at the specified position from the List.
        /// </summary>
        /// <param name="i">Position in the list.</param>
        /// <returns></returns>
        public DiveTable getTable(int i)
        {
            EnsureLoaded();
            // i is a position in load order (by Name), not a table id; an out-of-range i throws
            // from the ArrayList.
            return (DiveTable) ListContents[i];
        }

        /// <summary>
        /// Returns a DiveTable at the specified id number from the List.
        /// </summary>
        /// <param name="tableId">ID number of the dive table in the List.</param>
        /// <returns></returns>
        public DiveTable getIdTable(int tableId)
        {
            EnsureLoaded();
            int i;
            DiveTable temp = null;
            // Linear scan through getTable; returns the first DiveTable whose ID matches, or null
            // if none does.
            for(i = 0; i < Count; i++)
            {
                temp = getTable(i);
                if(temp.ID == tableId)
                {
                    return temp;
                }
            }
            // Table not found ...
            return null;
        }

        public bool TableExists(DiveTable bTable)
        {
            // Reads ListContents without EnsureLoaded, so it only sees tables already loaded. Two
            // tables count as the same only when both Name and Unit are equal, so the same name in
            // another unit is no match.
            for(int i = 0; i < ListContents.Count; ++i)
            {
                DiveTable cTable = (DiveTable)ListContents[i];
                if(cTable.Name == bTable.Name && cTable.Unit == bTable.Unit)
                {
                    return true;
                }
            }
            return false; //table not found.
        }

        public void DeleteTable(int tableId)
        {
		    // Delete from the List as well as the database.
            int i = 0;
            bool found = false;
		    DiveTable temp = null;

            // Stops at the first match, so removing inside the loop never skips an element because
            // of the shifted indices.
            for(i = 0; (!found) && i < Count; ++i)
            {
                temp = getTable(i);
                if(temp.ID == tableId)
                {
				    // Found it Delete it 
                    Remove(temp);
                    temp = null;
                    found = true;
                }
            }

            // Delete from the database...
			try
			{
                // The rows are deleted one statement at a time; if any statement throws, the
                // remaining ones are skipped and the error is only logged, while the list entry is
                // already gone by then.
                string Query = "DELETE FROM DiveTables_tab WHERE tableId=" + tableId;
                PPCTableConnection.RunStatement(Query);
        
                Query = "DELETE FROM Technical_tab WHERE tableId=" + tableId;
                PPCTableConnection.RunStatement(Query);
        
                Query = "DELETE FROM Technical_tab WHERE tableId=" + tableId;
                PPCTableConnection.RunStatement(Query);
                
                Query = "DELETE FROM noDecoColumn_tab WHERE tableId=" + tableId;
                PPCTableConnection.RunStatement(Query);
        
                Query = "DELETE FROM noDecoRow_tab WHERE tableId=" + tableId;
                PPCTableConnection.RunStatement(Query);
        
                Query = "DELETE FROM noDeco_tab WHERE tableId=" + tableId;
                PPCTableConnection.RunStatement(Query);
                
                Query = "DELETE FROM RDColumn_tab WHERE tableId=" + tableId;
                PPCTableConnection.RunStatement(Query);
        
                Query = "DELETE FROM RDRow_tab WHERE tableId=" + tableId;
                PPCTableConnection.RunStatement(Query);
        
                Query = "DELETE FROM RD_tab WHERE tableId=" + tableId;
                PPCTableConnection.RunStatement(Query);
                
                Query = "DELETE FROM SIColumn_tab WHERE tableId=" + tableId;
                PPCTableConnection.RunStatement(Query);
        
                Query = "DELETE FROM SIRow_tab WHERE tableId=" + tableId;
                PPCTableConnection.RunStatement(Query);
        
                Query = "DELETE FROM SI_tab WHERE tableId=" + tableId;
                PPCTableConnection.RunStatement(Query);
                
                Query = "DELETE FROM decoColumn_tab WHERE tableId=" + tableId;
                PPCTableConnection.RunStatement(Query);
        
                Query = "DELETE FROM decoDepth_tab WHERE tableId=" + tableId;
                PPCTableConnection.RunStatement(Query);
        
                Query = "DELETE FROM decoRow_tab WHERE tableId=" + tableId;
                PPCTableConnection.RunStatement(Query);
        
                Query = "DELETE FROM deco_tab WHERE tableId=" + tableId;
                PPCTableConnection.RunStatement(Query);
            }
			catch( Exception e )
			{
                Log.WriteLog("DiveTable", "DeleteTable", e.ToString());
				Console.WriteLine ("Error: {0}", e.ToString ());
			}
	    }

        public int getTableId(string DefaultTable, string Unit)
        {
			int i = 0;
			// Like TableExists, bounds the loop by ListContents.Count without loading first, so on
			// an unloaded list it returns -1; otherwise it returns the id of the first table
			// matching both name and unit.
			for( i = 0; i < ListContents.Count; i++ )
			{
				DiveTable temptable = getTable(i);
				if( temptable.Name == DefaultTable && temptable.Unit == Unit)
				{
					return temptable.ID;
                }
            }
            // Table not found...
            return -1;
        }        
    }
}
