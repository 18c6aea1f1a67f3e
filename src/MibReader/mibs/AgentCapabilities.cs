using System.Collections;

namespace MibReader.mibs
    {
    /// <summary>
    /// Stores details of agent-capabilities MACRO. This MACRO defined in a module
    /// addresses semantics of driver collections but out of all objects,
    /// address semantics of only one driver
    /// </summary>
    /// <remarks>This AgentCapabilities class is added for Agent Capabilities. 
    /// Please refer: RFC 2580
    /// </remarks>
    public class AgentCapabilities
        {
        /// <summary>
        /// Stores name (identifier) of the Agent-capabilities
        /// </summary>
        public string name;
        /// <summary>
        /// stores product release(Text that represents the version level of the agent 
        /// to which the following module capabilities apply.)
        /// </summary>
        public string productrelease;
        /// <summary>
        /// Text that represents the status of the capabilities definition
        /// </summary>
        public string status;
        /// <summary>
        /// contains list of all agentcap which has been parsed while parsing agent-capabilities module.
        /// </summary>
        public ArrayList agentCap;
        /// <summary>
        /// describes semantics of driver
        /// </summary>
        public string description;
        /// <summary>
        /// Refercences made to this agent-capabilities
        /// </summary>
        public string reference;
        }
    }
