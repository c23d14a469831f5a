/*
 * Carries a single value of any type inside a BaseDocument data contract, exposed through O.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class ObjectDocument : BaseDocument
    {
        private object o = null;

        
        [DataMember]
        public object O
        {
            get { return o; } 
            set { o = value; }
        }

        public ObjectDocument(object o)
        {
            this.o = o;
        }

        public ObjectDocument() { }
    }
}
