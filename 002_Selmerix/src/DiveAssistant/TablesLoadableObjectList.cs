/*
 * Base for lists of loadable objects whose members are found by selecting an id column from a
 * database table. A subclass sets TableName, IdColumnName, OrderByColumnName and, optionally, the
 * restriction fields, and overrides CreateNewObject. Loading then runs LoadList, and saving calls
 * Save on each member after the base save.
 */
using System;
using System.Collections;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant
{
    public class TablesLoadableObjectList : LoadableObject
    {
        protected ArrayList ListContents;

        protected string TableName;
        protected string IdColumnName;
        protected string OrderByColumnName;
        protected string RestrictionColumnName;
        protected int RestrictionValue; // only if restriction is set
        /// <summary>
        /// RestrictionColumnName and RestrictionValue are used only when this is true, adding a
        /// WHERE column=value filter to the query.
        /// </summary>
        protected bool restricted;

        public TablesLoadableObjectList()
        {
            ListContents = new ArrayList();
        }


        protected override void Construct(int anID)
        {
            base.Construct(anID);
            isNewObject = false;
        }

        public void Add(LoadableObject anObject)
        {
            ListContents.Add( anObject );
        }

        public void Remove(LoadableObject anObject)
        {
            ListContents.Remove(anObject);
        }

        public void Clear()
        {
            ListContents.Clear();
        }

        public int Count
        {
            get
            {
                EnsureLoaded();
                return ListContents.Count;
            }
        }

        protected override void doLoad()
        {
            LoadList();
        }

        protected override void doSave()
        {
            base.doSave();
            
            for(int i = 0; i < Count; ++i)
            {
                ((LoadableObject)ListContents[i]).Save();
            }        
        }

        protected virtual LoadableObject CreateNewObject(int anId)
        {
            // Subclasses must override this; the base returns null, which LoadList would add to
            // the list as is.
            return null;
        }

        protected void LoadList()
        {
            Clear();
            // Query is Constructed on form TableName and IdColumnName
            string theQuery = "SELECT " + IdColumnName + " FROM " + TableName;

            if ( restricted )
            {
                theQuery = theQuery + " WHERE " + RestrictionColumnName + "=" + RestrictionValue;
            }
            
            // OrderByColumnName must not be null; an empty string leaves the ORDER BY off. For
            // DiveTables this yields SELECT tableId FROM DiveTables_tab ORDER BY Name.
            if ( OrderByColumnName.Length > 0 )
            {
                theQuery = theQuery + " ORDER BY " + OrderByColumnName;
            }
            SqlCeDataReader reader = null;
            try
            {
                
                reader = Selmerix.DiveTables.PocketPC.PPCTableConnection.RunQuery(theQuery);
                int theId ;
                while (reader.Read())
                {
                    theId = Selmerix.DiveTables.PocketPC.PPCTableConnection.getInt(reader,0);
                    Add(CreateNewObject(theId));
                }
            }
            catch(Exception x)
            {
                // A failure mid-read is logged, not thrown, so the list keeps the objects added
                // before it.
                Selmerix.DiveAssistant.PocketPC.Log.WriteLog("TablesLoadableObjectList", "LoadList",x.ToString());
            }
            finally
            {
                if(reader != null) reader.Close();
            }
        }
    }
}
