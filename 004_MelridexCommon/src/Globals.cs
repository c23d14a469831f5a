namespace Melridex.Common
{
    /// <summary>
    /// Application-wide name and slogan strings.
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// Имя на проекта.
        /// </summary>
        public static readonly string APP_NAME = "Melridex";

        /// <summary>
        /// Краткия слоган.
        /// </summary>
        public static readonly string APP_DESCRIPTION = "RSS Network";
    }
}
