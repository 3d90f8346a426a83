namespace ValleVo.DO_TCPIP
{
    /// <summary>
    /// What DO_ICMP_Ping_Form pings: the address, the size of each echo's data in bytes, the
    /// number of echoes and the pause between them in milliseconds.
    /// </summary>
    public class DO_ICMP_Ping_Context
    {
        public string IPAddress = "";
        public int Size = 32;
        public int NumPing = 4;
        public int PingInterval = 1000;
    }
}
