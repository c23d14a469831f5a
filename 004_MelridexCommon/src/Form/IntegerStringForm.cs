/*
 * Pairs one integer with one string for serialization. The parameterless constructor leaves number
 * at zero and text null; the other constructor takes both from its arguments.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class IntegerStringForm : BaseForm
    {
        int number;
        string text;

        [DataMember]
        public int Number
        {
            get { return number; }
            set { number = value; }
        }
        [DataMember]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public IntegerStringForm()
        {
        }
        public IntegerStringForm(int number, string text)
        {
            this.number = number;
            this.text = text;
        }
    }
}
