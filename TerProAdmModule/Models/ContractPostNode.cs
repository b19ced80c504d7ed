using System.Collections.Generic;
using TerProAdmModule.ApiModels;

namespace TerProAdmModule.Models
{
    /// <summary>
    /// A node of the contract post tree: a chapter, a process code or a post number part. Value is
    /// the post on it, or null where no post fills the node.
    /// </summary>
    public class ContractPostNode
    {
        public ContractPost Value { get; set; }

        public List<ContractPostNode> Nodes { get; } = new List<ContractPostNode>();

        public string ChapterTitle { get; set; }

        public string Process { get; set; }

        public string PostNumberPartCode { get; set; }

        public string CodeTitle { get; set; }
    }
}
