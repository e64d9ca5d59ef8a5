using System;

namespace ELDALIA.K700.Core
{
    /// <summary>
    /// This class represents a proxy where it could be used to send/receive a data to/from other applications
    /// </summary>
    public class ProxyEventArgs : EventArgs
    {
        #region Privates

        /// <summary>
        /// Defaults give an empty message that counts as alive, carries no notify flag, and holds
        /// empty strings rather than null for every text field.
        /// </summary>
        private bool bNotify = false;
        private string sData = "";
        private string sSource = "";
        private string eMsg = "";
        private bool bAlive = true;
        private string sDest = "";

        #endregion

        #region Constructors

        public ProxyEventArgs()
        {
            // Repeats the field default, so a parameterless instance always reports IsAlive as
            // true.
            bAlive = true;
        }

        /// <summary>
        /// Wrapping for Alive, Data, Source, ErrorMessage variables
        /// </summary>
        /// <param name="bAlive">true= success, false = failed</param>
        /// <param name="sData">data object to send</param>
        /// <param name="sSource">source</param>
        /// <param name="eMsg">error message</param>
        public ProxyEventArgs(bool bAlive, string sData, string sSource, string eMsg)
        {
            // The caller decides success here; passing false marks the message as a failure, which
            // ErrorMessage may then explain.
            this.bAlive = bAlive;

            // Strings are stored as given, so a null argument replaces the empty default and the
            // getter then returns null.
            this.sData = sData;
            this.sSource = sSource;
            this.eMsg = eMsg;
        }

        /// <summary>
        /// Wrapping for Data, Source, ErrorMessage variables
        /// </summary>
        /// <param name="sData">data object to send</param>
        /// <param name="sSource">source</param>
        /// <param name="eMsg">error message</param>
        public ProxyEventArgs(string sData, string sSource, string eMsg)
        {
            // IsAlive is not set here, so it keeps its default of true, and Destination stays
            // empty.
            this.sData = sData;
            this.sSource = sSource;
            this.eMsg = eMsg;
        }

        /// <summary>
        /// Wrapping for Alive, Data, Destination, Source, ErrorMessage variables
        /// </summary>
        /// <param name="bAlive">true= success, false = failed</param>
        /// <param name="sData">data object to send</param>
        /// <param name="sSource">source</param>
        /// <param name="eMsg">error message</param>
        /// <param name="sDest">destintation</param>
        public ProxyEventArgs(bool bAlive, string sData, string sSource, string eMsg, string sDest)
        {
            // Only this constructor fills Destination; the others leave it as an empty string.
            this.bAlive = bAlive;

            this.sData = sData;
            this.sSource = sSource;
            this.eMsg = eMsg;
            this.sDest = sDest;
        }

        #endregion

        #region Properties

        /// <summary>
        /// this property gets/sets data object to send.
        /// </summary>
        public string Data
        {
            get { return sData; }
            set { sData = value; }
        }

        /// <summary>
        /// this property gets/sets whether the proxy has initialized, proxy server start-ups
        /// or belongs to main or subform.
        /// </summary>
        public bool IsAlive
        {
            get { return bAlive; }
            set { bAlive = value; }
        }

        /// <summary>
        /// this property gets/sets the source (form name, class name, etc).
        /// </summary>
        public string Source
        {
            get { return sSource; }
            set { sSource = value; }
        }

        /// <summary>
        /// this property gets/sets the error message.
        /// </summary>
        public string ErrorMessage
        {
            get { return eMsg; }
            set { eMsg = value; }
        }

        /// <summary>
        /// this property gets/sets the destination (form name, class name, etc).
        /// </summary>
        public string Destination
        {
            get { return sDest; }
            set { sDest = value; }
        }

        /// <summary>
        /// this property sets the notify for reset, etc.
        /// </summary>
        public bool IsNotify
        {
            // Only an explicit set turns this on; no constructor touches it.
            get { return bNotify; }
            set { bNotify = value; }
        }

        #endregion
    }

    /// <summary>
    /// Proxy for Client to connect to ProxyClient Service Interface
    /// </summary>
    public interface IProxy
    {
        void Start();

        void Stop();

        /// <summary>
        /// Takes the source name and the data as plain strings, matching the Source and Data
        /// properties of the event arguments.
        /// </summary>
        void Send(string sSource, string sDataToSent);
    }

    /// <summary>
    /// this delegate is for event when sending data from server to client via windows proxy.
    /// ProxyEventHandler.delegate
    /// </summary>
    public delegate void ProxyEventHandler(ProxyEventArgs e);

    /// <summary>
    /// this delegate is for event when get error/exception from proxy client.
    /// ProxyEventException.delegate
    /// </summary>
    public delegate void ProxyExceptionHandler(ProxyEventArgs e);
}
