/*
 * Generic request form carrying two integers. Their meaning is fixed by whichever service method
 * receives the form.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class IntegerIntegerForm : BaseForm
    {
        public IntegerIntegerForm()
        {
        }

        public IntegerIntegerForm(int number1, int number2)
        {
            this.number1 = number1;
            this.number2 = number2;
        }

        /// <summary>
        /// Both numbers default to 0 when the parameterless constructor is used or a member is
        /// absent from the payload.
        /// </summary>
        private int number1;

        [DataMember]
        public int Number1
        {
            get { return number1; }
            set { number1 = value; }
        }

        private int number2;

        [DataMember]
        public int Number2
        {
            get { return number2; }
            set { number2 = value; }
        }
    }
}
