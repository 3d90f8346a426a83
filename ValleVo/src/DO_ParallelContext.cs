namespace ValleVo
{
    /// <summary>
    /// Defines the <see cref="DO_ParallelContext" />.
    /// </summary>
    public class DO_ParallelContext
    {
        #region Fields

        private string m_PortName;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the PortNameStr.
        /// </summary>
        public string PortNameStr
        {
            get { return m_PortName; }
            set { m_PortName = value; }
        }

        #endregion Properties

        /// <summary>
        /// Initializes a new instance of the <see cref="DO_ParallelContext"/> class.
        /// </summary>
        public DO_ParallelContext()
        {
            // With no name given, the port is LPT1.
            m_PortName = "LPT1";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DO_ParallelContext"/> class.
        /// </summary>
        /// <param name="PortName">The PortName<see cref="string"/>.</param>
        public DO_ParallelContext(string PortName)
        {
            // The name is stored as given, and null or empty is not rejected.
            m_PortName = PortName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DO_ParallelContext"/> class.
        /// </summary>
        /// <param name="context">The context<see cref="DO_ParallelContext"/>.</param>
        public DO_ParallelContext(DO_ParallelContext context)
        {
            // Copies through the property. A null context throws NullReferenceException.
            PortNameStr = context.PortNameStr;
        }
    }
}
