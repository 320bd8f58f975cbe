/*
 * Describes a machine that a license is bound to, as an entity keyed by ServerID. It holds the
 * owning license's ID, who created it and when, and two child lists with the machine's MAC
 * addresses and processor IDs. CreateServer fills only the scalar values, and the address and
 * processor lists are added to afterwards. Both lists start out empty and ignore null assignments,
 * so code that reads them can call Add or enumerate without a null check.
 */
using System.Data.Services.Common;

namespace drataNix.Licensing.Server
{
    /// <summary>
    /// A machine that a License is bound to, by its MAC addresses and processor IDs.
    /// </summary>
    [DataServiceKey("ServerID")]
    public class Server
    {
        /// <summary>
        /// Sets only the four required scalar values. ServerMacAddresses and ServerProcessors keep
        /// their empty field initializers, so a new server has no addresses or processors until
        /// they are added.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static Server CreateServer(int serverID, int licenseID, System.DateTime createdOn, int createdBy)
        {
            Server server = new Server();
            server.ServerID = serverID;
            server.LicenseID = licenseID;
            server.CreatedOn = createdOn;
            server.CreatedBy = createdBy;
            return server;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _ServerID;

        /// <summary>
        /// The key named by the DataServiceKey attribute on the class, so it identifies the entity
        /// and must be unique among servers.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int ServerID
        {
            get
            {
                return this._ServerID;
            }
            set
            {
                this._ServerID = value;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _LicenseID;

        /// <summary>
        /// The license this machine belongs to; nothing here checks that such a license exists.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int LicenseID
        {
            get
            {
                return this._LicenseID;
            }
            set
            {
                this._LicenseID = value;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _CreatedOn;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.DateTime CreatedOn
        {
            get
            {
                return this._CreatedOn;
            }
            set
            {
                this._CreatedOn = value;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _CreatedBy;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int CreatedBy
        {
            get
            {
                return this._CreatedBy;
            }
            set
            {
                this._CreatedBy = value;
            }
        }

        /// <summary>
        /// Initialized eagerly so the getter returns an empty collection rather than null on a new
        /// object.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.Collections.ObjectModel.Collection<drataNix.Licensing.Server.ServerMacAddress> _ServerMacAddresses = new System.Collections.ObjectModel.Collection<ServerMacAddress>();

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.Collections.ObjectModel.Collection<drataNix.Licensing.Server.ServerMacAddress> ServerMacAddresses
        {
            get
            {
                return this._ServerMacAddresses;
            }
            // A null assignment is ignored and the current collection is kept, so the property
            // never becomes null. Assigning a collection replaces the instance itself, and its
            // items are not copied.
            set
            {
                if ((value != null))
                {
                    this._ServerMacAddresses = value;
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.Collections.ObjectModel.Collection<drataNix.Licensing.Server.ServerProcessor> _ServerProcessors = new System.Collections.ObjectModel.Collection<ServerProcessor>();

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.Collections.ObjectModel.Collection<drataNix.Licensing.Server.ServerProcessor> ServerProcessors
        {
            get
            {
                return this._ServerProcessors;
            }
            // Same null rule as ServerMacAddresses: null leaves the existing list in place.
            set
            {
                if ((value != null))
                {
                    this._ServerProcessors = value;
                }
            }
        }
    }
}
