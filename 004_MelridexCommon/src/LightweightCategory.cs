/*
 * Forms one node of a category tree: an id starting at -1, a title and a list of child nodes of
 * the same type. A whole tree serializes through the nested Categories lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melridex.Common
{
    [DataContract]
    public sealed class LightweightCategory
    {
        int id = -1;
        string title = String.Empty;
        List<LightweightCategory> categories = new List<LightweightCategory>();

        [DataMember]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        [DataMember]
        public String Title
        {
            get { return title; }
            set { title = value; }
        }
        [DataMember]
        public List<LightweightCategory> Categories
        {
            get { return categories; }
            set { categories = value; }
        }
        /// <summary>
        /// Sets only the title; the id stays -1 and the child list stays empty.
        /// </summary>
        public LightweightCategory(string title)
        {
            this.title = title;
        }
        public LightweightCategory()
        {
        }
    }
}
