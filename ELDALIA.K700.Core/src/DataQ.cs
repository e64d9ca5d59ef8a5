namespace ELDALIA.K700.Core
{
    /// <summary>
    /// This class represents a data for queue
    /// </summary>
    class DataQ
    {
        #region Private

        /// <summary>
        /// Both fields start as empty strings, so a fresh instance returns "" rather than null
        /// until a setter assigns one.
        /// </summary>
        private string sData = "";
        private string sSource = "";

        #endregion

        #region Internal

        /// <summary>
        /// Data
        /// </summary>
        internal string Data
        {
            get { return sData; }
            set { sData = value; }
        }

        /// <summary>
        /// Source
        /// </summary>
        internal string Source
        {
            get { return sSource; }
            set { sSource = value; }
        }

        #endregion
    }
}
