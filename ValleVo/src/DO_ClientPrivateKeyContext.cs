/*
 * Holds a client private key's file name and password, each labelled by a numeric ID, with the
 * enum pairing key 1 with 5 and 6 and key 2 with 7 and 8. The parameterless constructor gives
 * empty strings and key 1's IDs. The other constructor copies its four arguments as given and does
 * not check that the two IDs belong together.
 */
namespace ValleVo
{
    public class DO_ClientPrivateKeyContext
    {
        public enum CLIENT_PRIVATE_KEY_ID : int
        {
            WIFI_PRIVATE_KEY_1 = 5,
            WIFI_PRIVATE_KEY_1_PASSWORD = 6,
            WIFI_PRIVATE_KEY_2 = 7,
            WIFI_PRIVATE_KEY_2_PASSWORD = 8
        }

        public DO_ClientPrivateKeyContext()
        {
            ClientPrivateKeyFileNameStr = "";
            ClientPrivateKeyPasswordStr = "";
            PrivateKeyID = CLIENT_PRIVATE_KEY_ID.WIFI_PRIVATE_KEY_1;
            PrivateKeyPaswordID = CLIENT_PRIVATE_KEY_ID.WIFI_PRIVATE_KEY_1_PASSWORD;
        }

        public DO_ClientPrivateKeyContext(string ClientPrivateKeyFilename, CLIENT_PRIVATE_KEY_ID id, string PrivateKeyPassword, CLIENT_PRIVATE_KEY_ID pwid)
        {
            ClientPrivateKeyFileNameStr = ClientPrivateKeyFilename;
            PrivateKeyID = id;
            PrivateKeyPaswordID = pwid;
            ClientPrivateKeyPasswordStr = PrivateKeyPassword;
        }

        public CLIENT_PRIVATE_KEY_ID PrivateKeyID;
        public CLIENT_PRIVATE_KEY_ID PrivateKeyPaswordID;
        public string ClientPrivateKeyFileNameStr;
        public string ClientPrivateKeyPasswordStr;

    }
}
