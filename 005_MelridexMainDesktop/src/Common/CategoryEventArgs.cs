/*
 * Carries one MelridexCategory as event data; the constructor sets it once and the Category
 * property exposes it read-only.
 */
using System;
using Melridex.Common;

namespace Melridex.Main.Desktop.Common
{
    public sealed class CategoryEventArgs : EventArgs
    {
        #region Data

        private MelridexCategory category;

        #endregion

        #region Properties

        public MelridexCategory Category
        {
            get { return category; }
        }

        #endregion

        #region Ctor

        public CategoryEventArgs(MelridexCategory category)
        {
            this.category = category;
        }

        #endregion
    }
}
