using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    /// <summary>
    /// For testing usage only!
    /// </summary>
    [DataContract]
    public sealed class ObjectForm : BaseForm
    {
        /// <summary>
        /// For testing usage only!
        /// </summary>
        public ObjectForm(object o)
            : base()
        {
            // A null object is accepted here, but ToString then throws NullReferenceException.
            this.o = o;
        }

        /// <summary>
        /// For testing usage only!
        /// </summary>
        public ObjectForm()
            : base()
        {

        }

        private object o;

        /// <summary>
        /// The setter and getter for the object (it will be serialized/ deserialized one time).
        /// </summary>
        [DataMember]
        public object O
        {
            // Declared as object, so the serializer can only handle runtime types it knows as
            // known types.
            get { return o; }
            set { o = value; }
        }

        public override string ToString()
        {
            return "Object: " + o.ToString();
        }
    }
}
