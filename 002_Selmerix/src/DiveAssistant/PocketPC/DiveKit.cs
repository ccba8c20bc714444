/*
 * Holds the descriptive fields of one piece of dive kit behind lazy-loading properties: each
 * getter calls EnsureLoaded and each setter sets isDirty. doSave first runs the base save, then
 * branches on isNewObject to an insert step or an update step. PPCDiveKit derives from this class
 * and supplies its own doLoad and doSave against DiveKit_tab.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
    public class DiveKit : LoadableObject
    {
        // Declare all of the protected class variables
        //
        // Id = Base.Id
        protected string mType;
        protected string mBrand;
        protected DateTime mServiceDate;
        protected string mModel;
        protected string mSerialNo;
        protected string mDescription;
        protected string mLocation;
        protected DateTime mPurchaseDate;
        protected DateTime mLastUpdated;

        public DiveKit()
		{}

        #region Protected methods
        /// <summary>
        /// Only defers to the base load, so the fields keep their defaults unless a subclass such
        /// as PPCDiveKit overrides this.
        /// </summary>
        protected override void doLoad()
        {
            // place holder for now
            base.doLoad();
        }

        // We cannot really "save" this object to the database.
        // Instead we have to update or insert the data directly.
        // This method does not do anything right now.
        protected override void doSave()
        {
            base.doSave();

            // isNewObject picks between the insert and update paths, and the base save has already
            // run before either of them.
            if (this.isNewObject == true)
            {
                InsertDiveKit();
            }
            else
            {
                UpdateDiveKit();
            }
        }

        private void UpdateDiveKit()
        {
        }

        private void InsertDiveKit()
        {
        }
        #endregion

        #region Public methods
        // Type Property
        public string type
        {
            // Reading any property triggers EnsureLoaded, while writing one only marks the object
            // dirty without loading, so an assignment by itself never reaches the database.
            get { EnsureLoaded(); return mType; }
            set { isDirty = true; mType = value; }
        }
        public string brand
        {
            get { EnsureLoaded(); return mBrand; }
            set { isDirty = true; mBrand = value; }
        }
        public DateTime serviceDate
        {
            get { EnsureLoaded(); return mServiceDate; }
            set { isDirty = true; mServiceDate = value; }
        }
        public string model
        {
            get { EnsureLoaded(); return mModel; }
            set { isDirty = true; mModel = value; }
        }
        public string serialNo
        {
            get { EnsureLoaded(); return mSerialNo; }
            set { isDirty = true; mSerialNo = value; }
        }
        public string description
        {
            get { EnsureLoaded(); return mDescription; }
            set { isDirty = true; mDescription = value; }
        }
        public DateTime purchaseDate
        {
            get { EnsureLoaded(); return mPurchaseDate; }
            set { isDirty = true; mPurchaseDate = value; }
        }
        public DateTime LastUpdated
        {
            get { EnsureLoaded(); return mLastUpdated; }
            set { isDirty = true; mLastUpdated = value; }
        }
        #endregion
    }




}
