namespace ValleVo
{
    using System;

    /// <summary>
    /// Defines the <see cref="DO_Exception" />.
    /// </summary>
    internal class DO_Exception : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DO_Exception"/> class.
        /// </summary>
        public DO_Exception()
        {
        }
    }
}
