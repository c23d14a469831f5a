/*
 * Carries a Period, either a new instance by default or the one given to the constructor. ToString
 * appends the period's own text after the label.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class InitForm : BaseForm
    {
        Period period = new Period();
        [DataMember]
        public Period Period
        {
            get { return period; }
            set { period = value; }
        }
        public InitForm(Period period)
        {
            this.period = period;
        }
        public InitForm()
        {
        }
        public override string ToString()
        {
            return "period: " + period;
        }
    }
}
