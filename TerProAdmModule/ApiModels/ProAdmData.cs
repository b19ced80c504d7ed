/*
 * A contract's posts and the plan that titles their post number parts.
 */
using System.Collections.Generic;

namespace TerProAdmModule.ApiModels
{
    public class ProAdmData
    {
        public List<ContractPost> ContractPosts { get; set; }

        public PostNumberPlan PostNumberPlan { get; set; }
    }
}
