/*
 * Stores one MAC address of a server as a keyed entity with an ID and a string.
 * CreateServerMacAddress fills both values. The object is then added to a Server's
 * ServerMacAddresses collection, which links it to that machine, since it keeps no server ID of
 * its own.
 */
using System.Data.Services.Common;

namespace drataNix.Licensing.Server
{
    /// <summary>
    /// A MAC address of a Server, formatted as 00:11:22:AA:BB:CC.
    /// </summary>
    [DataServiceKey("ServerMacAddressID")]
    public class ServerMacAddress
    {
        /// <summary>
        /// Takes the key and the address string as given, without checking the format.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static ServerMacAddress CreateServerMacAddress(int serverMacAddressID, string macAddress)
        {
            ServerMacAddress serverMacAddress = new ServerMacAddress();
            serverMacAddress.ServerMacAddressID = serverMacAddressID;
            serverMacAddress.MacAddress = macAddress;
            return serverMacAddress;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _ServerMacAddressID;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int ServerMacAddressID
        {
            get
            {
                return this._ServerMacAddressID;
            }
            set
            {
                this._ServerMacAddressID = value;
            }
        }

        /// <summary>
        /// Any string, including null or an unformatted value, is stored unchanged.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _MacAddress;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string MacAddress
        {
            get
            {
                return this._MacAddress;
            }
            set
            {
                this._MacAddress = value;
            }
        }
    }
}
