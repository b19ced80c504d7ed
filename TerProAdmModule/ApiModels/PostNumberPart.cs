/*
 * One post number segment, by kind and code; ContractPostList nests posts by these segments.
 */
namespace TerProAdmModule.ApiModels
{
    public enum PostNumberPartType
    {
        Part1,
        Part2,
        Part3,
        TechnicalDisciplineCode,
    }

    public class PostNumberPart
    {
        public PostNumberPartType Type { get; set; }

        public string Code { get; set; }
    }
}
