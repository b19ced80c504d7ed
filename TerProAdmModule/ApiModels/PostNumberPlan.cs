using System.Collections.Generic;
using System.Linq;

namespace TerProAdmModule.ApiModels
{
    public class PostNumberPlan
    {
        public List<PostNumberPlanCode> Codes { get; set; }

        /// <summary>
        /// Walks the parts in order down the nested codes and gives the title at the part of the
        /// given type, or that part's code where the plan has no title for it.
        /// </summary>
        public string GetTitleFromCodes(PostNumberPartType type, List<PostNumberPart> postNumberParts)
        {
            var codes = Codes;
            foreach (var part in postNumberParts)
            {
                var code = codes?.FirstOrDefault(c => c.Code == part.Code);
                if (part.Type == type)
                    return string.IsNullOrEmpty(code?.Title) ? part.Code : code.Title;
                codes = code?.Codes;
            }
            return null;
        }
    }

    public class PostNumberPlanCode
    {
        public string Code { get; set; }

        public string Title { get; set; }

        public List<PostNumberPlanCode> Codes { get; set; }
    }
}
