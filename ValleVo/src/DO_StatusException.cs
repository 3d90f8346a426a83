namespace ValleVo
{
    using System;


    /// <summary>
    /// Defines the <see cref="DO_StatusException" />.
    /// </summary>
    public class DO_StatusException : Exception
    {
        /// <summary>
        /// Defines the DO_StatusException_Code.
        /// </summary>
        public enum DO_StatusException_Code
        {
            /// <summary>
            /// DO_SE_INVALID_PORT is 0 and is the code the one-argument constructor assigns.
            /// DO_SE_UNKNOWN is pinned to UInt16.MaxValue, 65535.
            /// </summary>
            DO_SE_INVALID_PORT,
            Code_NoDevice_error_code,
            DO_SE_UNKNOWN = UInt16.MaxValue
        }

        #region Fields

        private String Status;

        private DO_StatusException_Code Status_code;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the StatusStr.
        /// </summary>
        public String StatusStr
        {
            get { return Status; }
            set { Status = value; }
        }

        /// <summary>
        /// Gets or sets the Status_code_value.
        /// </summary>
        public DO_StatusException_Code Status_code_value
        {
            get { return Status_code; }
            set { Status_code = value; }
        }

        #endregion Properties

        /// <summary>
        /// Initializes a new instance of the <see cref="DO_StatusException"/> class.
        /// </summary>
        /// <param name="MsgStr">The MsgStr<see cref="string"/>.</param>
        public DO_StatusException(string MsgStr)
        {
            // The text goes only into StatusStr. The base Exception is built with no message, so
            // Message keeps its default text and callers read StatusStr instead.
            StatusStr = MsgStr;
            Status_code_value = DO_StatusException_Code.DO_SE_INVALID_PORT;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DO_StatusException"/> class.
        /// </summary>
        /// <param name="MsgStr">The MsgStr<see cref="string"/>.</param>
        /// <param name="code">The code<see cref="DO_StatusException_Code"/>.</param>
        public DO_StatusException(
          string MsgStr,
          DO_StatusException_Code code
        )
        {
            StatusStr = MsgStr;
            Status_code_value = code;
        }
    }
}
