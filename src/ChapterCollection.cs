/*
 * Keeps Chapter objects in a typed list built on CollectionBase. It adds lookup and removal by
 * title on top of the positional indexer, Add and Insert.
 */
using System.Collections;

namespace fentatro.net
{
	/// <summary>
	/// ChapterCollection 的摘要说明。
	/// </summary>
	public class ChapterCollection : System.Collections.CollectionBase
    {
        public ChapterCollection()
		{
        }

        public Chapter this[int index] {
            get{ return (Chapter)List[index]; }
            set {
                List[index] = value;
            }
        }

        public int Add(Chapter chapter) {
            return List.Add(chapter);
        }

        public void Insert(int index, Chapter chapter) {
            List.Insert(index, chapter);
        }
        
        /// <summary>
        /// Scans from the start and returns the first index whose title matches by string value, or
        /// -1 when none does; with duplicate titles the earliest wins.
        /// </summary>
        public int IndexOf(string title)
        {
            int index = -1;
            for(int i=0; i<this.List.Count; i++)
            {
                if(this[i].Title == title)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// Does nothing when no title matches; with duplicates only the first match is removed.
        /// </summary>
        public void Remove(string title)
        {
            int index = IndexOf(title);
            if(index!=-1)
            {
                base.RemoveAt(index);
            }
        }
    }
}
