/*
 * Carries one integer count for events, such as the number of users online or the stories read in
 * a feed loop.
 */
using System;

namespace Melridex.ClientLib.Common
{
    public sealed class AmountEventArgs : EventArgs
    {
        private int amount;

        public int Amount
        {
            get { return amount; }
        }

        public AmountEventArgs(int amount)
        {
            this.amount = amount;
        }
    }
}
