/*
 * Serializable form that carries a single Period. It starts with a new Period when built without
 * arguments.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class PeriodForm : BaseForm
    {
        private Period period = new Period();

        public PeriodForm(Period period)
        {
            this.period = period;
        }

        [DataMember]
        public Period Period
        {
            get { return period; }
            set { period = value; }
        }

        public PeriodForm()
        {

        }

    }
}
