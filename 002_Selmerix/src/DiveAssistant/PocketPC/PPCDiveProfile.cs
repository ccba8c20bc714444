/*
 * Keeps profile points in its own ArrayList in insertion order. Indexing, add, remove, clear and
 * count all work on that list directly, without the EnsureLoaded calls that the other lists here
 * make.
 */
using System.Collections.Generic;
using System.Collections;

namespace Selmerix.DiveAssistant.PocketPC
{
    public class PPCDiveProfile : LoadableObjectList
    {
        protected ArrayList ListContents = new ArrayList();
        public PPCDiveProfile()
        { }

        public PPCProfilePoint getProfilePoint(int i)
        {
            return (PPCProfilePoint)ListContents[i];
        }

        public void Add(PPCProfilePoint anObject)
        {
	  		ListContents.Add(anObject);
        }
        public void Remove(PPCProfilePoint anObject)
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
				return ListContents.Count;
            }
        }
    }
}
