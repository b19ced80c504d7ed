using System.Collections.Generic;
using TerProAdmModule.Utils;

namespace TerProAdmModule.ApiModels
{
    public class ContractPost
    {
        public string PostNumber { get; set; }

        /// <summary>
        /// The post's text, plain or RTF; its first line is the title.
        /// </summary>
        public string Description { get; set; }

        public string Unit { get; set; }

        public ProcessCodeStandard ProcessCodeStandard { get; set; }

        public List<PostNumberPart> PostNumberParts { get; set; }

        public string Title => ContractPostUtil.GetTitleFromDescription(Description);
    }
}
