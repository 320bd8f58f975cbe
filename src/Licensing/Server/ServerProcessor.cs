/*
 * Stores one processor identifier of a server as a keyed entity with an ID and a string.
 * CreateServerProcessor fills both values. The object is then added to a Server's ServerProcessors
 * collection, which links it to that machine, since it keeps no server ID of its own.
 */
using System.Data.Services.Common;

namespace drataNix.Licensing.Server
{
    /// <summary>
    /// A processor ID of a Server, or the checksum of the product's install date.
    /// </summary>
    [DataServiceKey("ServerProcessorID")]
    public class ServerProcessor
    {
        /// <summary>
        /// Takes the key and the identifier as given, with no check on length or content.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static ServerProcessor CreateServerProcessor(int serverProcessorID, string processorID)
        {
            ServerProcessor serverProcessor = new ServerProcessor();
            serverProcessor.ServerProcessorID = serverProcessorID;
            serverProcessor.ProcessorID = processorID;
            return serverProcessor;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _ServerProcessorID;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int ServerProcessorID
        {
            get
            {
                return this._ServerProcessorID;
            }
            set
            {
                this._ServerProcessorID = value;
            }
        }

        /// <summary>
        /// A free-form string: it may hold a hardware ID or a checksum, and nothing here tells the
        /// two apart.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _ProcessorID;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string ProcessorID
        {
            get
            {
                return this._ProcessorID;
            }
            set
            {
                this._ProcessorID = value;
            }
        }
    }
}
