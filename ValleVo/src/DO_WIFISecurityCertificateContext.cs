namespace ValleVo
{
    /// <summary>
    /// A WIFI certificate file and the printer slot it is loaded into.
    /// </summary>
    public class DO_WIFISecurityCertificateContext
    {
        /// <summary>
        /// The value is the certificate ID sent to the printer; the client private keys and their
        /// passwords follow from 5 (see DO_ClientPrivateKeyContext).
        /// </summary>
        public enum WIFI_SCID_CERTIFICATE_ID : short
        {
            WIFI_SE = 1,
            WIFI_SE_2 = 2,
            WIFI_C = 3,
            WIFI_C_2 = 4
        }

        public DO_WIFISecurityCertificateContext(string CertificateFileName, WIFI_SCID_CERTIFICATE_ID id)
        {
            CertificateFileNameStr = CertificateFileName;
            CertificateID = id;
        }

        public string CertificateFileNameStr;
        public WIFI_SCID_CERTIFICATE_ID CertificateID;
    }
}
