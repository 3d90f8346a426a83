namespace ValleVo
{
    /// <summary>
    /// Defines the <see cref="DO_RemoteLaunchContext" />.
    /// </summary>
    public class DO_RemoteLaunchContext
    {
        #region Fields

        /// <summary>
        /// Holds the enum's zero value until CommMethod is set.
        /// </summary>
        private DO_Global.DO_COMMUNCATION_METHOD CommunicationMethod;

        private string Name;

        /// <summary>
        /// The address is held as text and is not parsed, so any string is accepted.
        /// </summary>
        private string IPAddress;

        /// <summary>
        /// Stored as given. A uint reaches well past 65535, the highest TCP port number, so range
        /// checks fall to callers.
        /// </summary>
        private uint TCPIPPort;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the CommMethod.
        /// </summary>
        public DO_Global.DO_COMMUNCATION_METHOD CommMethod
        {
            get
            {
                return this.CommunicationMethod;
            }
            set
            {
                this.CommunicationMethod = value;
            }
        }

        /// <summary>
        /// Gets or sets the NameStr.
        /// </summary>
        public string NameStr
        {
            get { return Name; }
            set { Name = value; }
        }

        /// <summary>
        /// Gets or sets the IPAddressStr.
        /// </summary>
        public string IPAddressStr
        {
            get { return IPAddress; }
            set { IPAddress = value; }
        }

        /// <summary>
        /// Gets or sets the TCPIPPortNumber.
        /// </summary>
        public uint TCPIPPortNumber
        {
            get { return TCPIPPort; }
            set { TCPIPPort = value; }
        }

        #endregion Properties
    }
}
