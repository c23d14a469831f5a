namespace Melridex.Common
{
    /// <summary>
    /// Represents a result of Save Profile call
    /// </summary>
    public sealed class SaveProfileResult
    {
        /// <summary>
        /// False until the save succeeds, so a result that is never filled in reads as a failure.
        /// </summary>
        public bool Success = false;

        /// <summary>
        /// Raltevie path of the picture (without extenions)
        /// </summary>
        public string Path = string.Empty;

        /// <summary>
        /// Empty unless set by the code that saves the profile.
        /// </summary>
        public string DefaultPicture = string.Empty;
    }
}
