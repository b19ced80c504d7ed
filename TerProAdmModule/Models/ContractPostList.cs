using System;
using System.Collections.Generic;
using TerProAdmModule.ApiModels;
using TerProAdmModule.Utils;

namespace TerProAdmModule.Models
{
    /// <summary>
    /// Turns a contract's flat list of posts into a tree. Nodes keep the order in which their first
    /// post came.
    /// </summary>
    public class ContractPostList
    {
        public List<ContractPostNode> Nodes { get; } = new List<ContractPostNode>();

        public ContractPostList(List<ContractPost> contractPosts, PostNumberPlan postNumberPlan = null)
        {
            foreach (var post in contractPosts)
            {
                var node = post.PostNumberParts?.Count > 0 ? PlaceByParts(post, postNumberPlan) : PlaceByProcess(post);
                node.Value = post;
            }
        }

        /// <summary>
        /// A node for each part, under the node of the part before it; the post goes on the last.
        /// </summary>
        ContractPostNode PlaceByParts(ContractPost post, PostNumberPlan postNumberPlan)
        {
            var nodes = Nodes;
            ContractPostNode node = null;
            foreach (var part in post.PostNumberParts)
            {
                node = GetOrAdd(nodes, n => n.PostNumberPartCode == part.Code, () => new ContractPostNode
                {
                    PostNumberPartCode = part.Code,
                    CodeTitle = postNumberPlan?.GetTitleFromCodes(part.Type, post.PostNumberParts),
                });
                nodes = node.Nodes;
            }
            return node;
        }

        /// <summary>
        /// "A1.22.11" is process 22.11 in chapter A1; it sits under the chapter's node and under a
        /// node for each shorter code: 22.1, 22 and 2. A number that starts with a digit has no
        /// chapter, and its nodes stand at the top level.
        /// </summary>
        ContractPostNode PlaceByProcess(ContractPost post)
        {
            var nodes = Nodes;
            ContractPostNode node = null;
            string chapter = null;
            var process = post.PostNumber;
            if (char.IsLetter(process[0]))
            {
                var dot = process.IndexOf('.');
                chapter = dot < 0 ? process : process.Substring(0, dot);
                process = dot < 0 ? "" : process.Substring(dot + 1);
                node = GetOrAdd(nodes, n => n.Process == null && n.ChapterTitle == chapter, () => new ContractPostNode { ChapterTitle = chapter });
                nodes = node.Nodes;
            }

            for (int length = 1; length <= process.Length; length++)
            {
                if (process[length - 1] == '.')
                    continue;
                var code = process.Substring(0, length);
                node = GetOrAdd(nodes, n => n.Process == code, () => new ContractPostNode
                {
                    Process = code,
                    ChapterTitle = chapter,
                    CodeTitle = ProcessCodes.GetTitle(post.ProcessCodeStandard, code),
                });
                nodes = node.Nodes;
            }
            return node;
        }

        static ContractPostNode GetOrAdd(List<ContractPostNode> nodes, Predicate<ContractPostNode> match, Func<ContractPostNode> create)
        {
            var node = nodes.Find(match);
            if (node == null)
            {
                node = create();
                nodes.Add(node);
            }
            return node;
        }
    }
}
