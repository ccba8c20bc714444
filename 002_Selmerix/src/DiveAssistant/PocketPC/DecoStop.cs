/*
 * Holds one decompression stop's depth, time and last-update stamp on top of LoadableObject. Each
 * getter calls EnsureLoaded before returning its field. Each setter only stores the value and sets
 * isDirty, so loading and saving are left to the base class.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
    public class DecoStop : LoadableObject
    {
        protected float m_Depth;
        protected int m_Time;
        protected DateTime m_LastUpdated;

        public DecoStop()
        { }

        public DecoStop(int anID)
        {
            Construct(anID);
        }

        /// <summary>
        /// This is to make the code a little easier to understand.
        /// </summary>
        public int Id
        {
            get { EnsureLoaded(); return ID; }
            set { isDirty = true; ID = value; }
        }

        public float Depth
        {
            get { EnsureLoaded(); return m_Depth; }
            set { isDirty = true; m_Depth = value; }
        }

        public int Time
        {
            get { EnsureLoaded(); return m_Time; }
            set { isDirty = true; m_Time = value; }
        }

        public DateTime LastUpdated
        {
            get { EnsureLoaded(); return m_LastUpdated; }
            set { isDirty = true; m_LastUpdated = value; }
        }

    }
}
