using System;
using System.Collections;
using Selmerix.DiveAssistant.PocketPC;

namespace Selmerix.DiveAssistant
{
	/// <summary>
	/// Represents a list of LoadableObject
	/// </summary>
	public class LoadableObjectList : LoadableObject
	{
		// ArrayList for the items to be stored in
		protected ArrayList sList;

		/// <summary>
		/// Table and column names are spliced straight into the SELECT built by LoadList, so
		/// derived lists must set them before the first load.
		/// </summary>
		protected string TableName;
		protected string IdColumnName;
		protected string OrderByColumnName;

		protected string RestrictionColumnName;
		protected int RestrictionValue;
		protected bool restricted;

		public LoadableObjectList()
		{
			// Constructors
			sList = new ArrayList();
		}
		
		/// <summary>
		///  Contruct the LoadableObjectList
		/// </summary>
		/// <param name="anID"></param>
		protected override void Construct(int anID)
		{
			// Construct the base class
			base.Construct (anID);
			// Runs from the base constructor too, so every list starts as not new and Load always
			// queries the database, even with an ID of -1.
			isNewObject = false;
		
		}
		
		/// <summary>
		/// Add a new LoadableObject
		/// </summary>
		/// <param name="anObject"></param>
		public void Add(LoadableObject anObject)
		{
			sList.Add (anObject);
		}
		
		/// <summary>
		/// Remove a LoadableObject
		/// </summary>
		/// <param name="anObject"></param>
		public void Remove(LoadableObject anObject)
		{
			sList.Remove (anObject);
		}
		
		/// <summary>
		/// Clear the list
		/// </summary>
		public void Clear()
		{
			sList.Clear ();
		}
		
		/// <summary>
		/// Return count of the elements of the list
		/// </summary>
		public int Count
		{
			get 
			{
				// Count triggers the lazy load, so LoadList must not read Count or it would
				// recurse before the loaded flag is set.
				EnsureLoaded();
				return sList.Count;
			}
		}
		
		/// <summary>
		/// Load the list
		/// </summary>
		protected override void doLoad()
		{
			LoadList();
		}
		
		/// <summary>
		/// Save the elements of the list
		/// </summary>
		protected override void doSave()
		{
			// Will save the items within the list only
			base.doSave();
			// Reading Count here loads the list first if it was never loaded, then saves each
			// element.
			for(var i = 0 ; i < Count ; i++)
				(sList[i] as LoadableObject).Save();
		}
		
		/// <summary>
		/// Virtual method for creating the new object for LoadableObject
		/// </summary>
		/// <param name="anId"></param>
		/// <returns></returns>
		protected virtual LoadableObject CreateNewObject(int anId)
		{ // Override this in derived classes
			// Derived lists override this to build the element for each id read; this base version
			// returns null.
			return null;
		}
		
		/// <summary>
		/// Load the list from the database
		/// </summary>
		protected void LoadList()
		{
			// Clear the SList
			Clear();
			
			// Construct the SQL String
			var mSQLString = "SELECT " + IdColumnName + " FROM " + TableName;
			if(restricted) 
				mSQLString = mSQLString + " WHERE " + RestrictionColumnName + "=" + RestrictionValue;
			// OrderByColumnName must be non-null; an empty name leaves the query unordered.
			if(OrderByColumnName.Length > 0 )
				mSQLString = mSQLString + " ORDER BY " + OrderByColumnName;
			
			// Get the result set
			var mRS = Selmerix.DiveAssistant.PocketPC.PPCConnection.RunQuery(mSQLString);
			// Create a new Object for each line in the result set by calling the overridable function CreateNewObject.
			
				
			try
			{
				while (mRS.Read())
				{
					// Column 0 is the id column, the only column selected.
					var newID = Selmerix.DiveAssistant.PocketPC.PPCConnection.getInt(mRS,0);
					Add(CreateNewObject(newID));
				}
			}
			
			catch(Exception ex)
			{
				Selmerix.DiveAssistant.PocketPC.Log.WriteLog("LoadableObjectList", "LoadList", ex.ToString());
				// Errors while reading are logged and swallowed, so the list keeps whatever rows
				// were added before the failure.
				ex.ToString();
			}
			finally
			{
				// Close the result Set
				mRS.Close();
			}
		}
	}
	
	public class LoadableObject
	{
		// Flag to represent whether or not the object is loaded
		bool m_Loaded = false;
		
		// Did we create this object new, or did we load it from the database
		bool m_isNewObject = false;
		
		// Was the object saved in this session
		bool m_isSaved = false;
		
		// ID of the object as represented in the database
		public int ID;
		
		// If there have been changes, we may need to commit to the database
		protected bool isDirty = false;

		/// <summary>
		/// Is it a new object
		/// </summary>
		protected bool isNewObject
		{
			get { return m_isNewObject; }
			set { m_isNewObject = value; }
		}
		
		/// <summary>
		///  Construct the LoadableObject
		/// </summary>
		public LoadableObject()
		{ 
			// A negative ID marks the object as new, so Load skips the database.
			Construct(-1);
		}

		/// <summary>
		/// Construct the LoadableObject with id
		/// </summary>
		/// <param name="anID"></param>
		public LoadableObject(int anID)
		{ 
			Construct(anID);
		}

		/// <summary>
		/// Construct the LoadableObject with id
		/// </summary>
		/// <param name="anID"></param>		
		protected virtual void Construct(int anID)
		{
			// Not loaded yet
			m_Loaded = false;

			// Set the ID
			ID = anID;

			// See if its a new object
			m_isNewObject = ID < 0;

			// Complete Construction
			CompleteConstruction();
		}

		/// <summary>
		/// Method for saving to the database.
		/// </summary>
		protected virtual void doSave()
		{
			// Nothing happens case we are abstract
		}
		
		/// <summary>
		/// Complete the construction of a LoadableObject
		/// </summary>
		protected virtual void CompleteConstruction()
		{
			// Virtual stub
		}

		/// <summary>
		/// IDchanged is used to ensure that the list indexing is up-to-date
		/// </summary>
		protected virtual void IdChanged()
		{
			// Stub Method
		}
		/// <summary>
		/// Provide an ID, called from base if it is a new object
		/// </summary>
		/// <param name="newID"></param>
		/// <param name="newIsNewObject"></param>
		public void ProvideID(int newID, bool newIsNewObject)
		{
			// If this is an object out of Factory, provide it with an ID
			// from the MasterStore
			m_isNewObject = newIsNewObject;
			ID = newID;
			// Lets derived classes re-index after the ID changes.
			IdChanged();
		}

		/// <summary>
		/// Provide ID for a new Object
		/// </summary>
		/// <param name="newID"></param>
		public void ProvideNewID(int newID)
		{
			// If this is an object out of Factory, provide it with an ID
			// from the MasterStore
			if(isNewObject && ID != newID) 
			{
				// Keeps the object marked new so the next Save still inserts it.
				ProvideID(newID, true);
			}
		}

		/// <summary>
		/// Used to either Save or Insert
		/// </summary>
		public void Save()
		{
			// If this object was loaded, and there have been changes
			// then commit to the database.
			// If this is a NewObject, then we need to insert it 
			// first.
			if(isDirty || isNewObject || this is LoadableObjectList)
			{
				// Do the save, overridden in derived objects.
				doSave();
				// No longer a new object
				m_isSaved = true;
				// Clearing both flags makes a repeat Save do nothing until the object changes
				// again, except for lists, which always save.
				isDirty = false;
				m_isNewObject = false;
			}
		}

		/// <summary>
		/// Load the object (create from database, or initialize new)
		/// </summary>
		protected virtual void doLoad()
		{
			// Load from database
		}

		/// <summary>
		/// Public method to load the object
		/// </summary>
		public void Load()
		{
			// Load the object.
			// if this is a new object, we don't want to
			// load it from the database.  Instead just
			// initialize it.
			if(!isNewObject)
			{
				// New objects are not loaded, yet EnsureLoaded still marks them loaded.
				doLoad();
				isDirty = false;
			}
		}

		/// <summary>
		/// Call from other objects to get a "Loaded" one.  If we 
		/// docalizing data heavy, don't load until we have to (for 
		/// performance)
		/// </summary>
		public void EnsureLoaded()
		{
			if(! Loaded)
			{
				Load();
				m_Loaded = true;
			}
		}

		/// <summary>
		/// Is it Loaded
		/// </summary>
		public bool Loaded
		{
			get { return m_Loaded; }
		}

		/// <summary>
		/// Was it get Saved
		/// </summary>
		public bool IsSaved
		{
			get { return m_isSaved; }
		}
	}
}
