/*
 * Checks that PostNumberPlan.GetTitleFromCodes finds the title for one level of a post number from
 * its list of typed parts. The plan is read from an embedded JSON resource, and the parts 04, 43,
 * 431 and 1 are built by hand.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using TerProAdmModule.ApiModels;
using Xunit;

namespace TerProAdmModule.Tests
{
    public class A_PostNumberPlan_spec
    {
        [Fact]
        public void Can_get_title_from_codes()
        {
            var body = TestUtil.ReadEmbeddedTextResource("Holmestrand Kommune - Parkering postnumberplan.json");

            var postNumberParts = new List<PostNumberPart>()
            {
                new PostNumberPart()
                {
                    Type = PostNumberPartType.Part1,
                    Code = "04",
                },
                new PostNumberPart()
                {
                    Type = PostNumberPartType.Part2,
                    Code = "43",
                },
                new PostNumberPart()
                {
                    Type = PostNumberPartType.Part3,
                    Code = "431",
                },
                new PostNumberPart()
                {
                    Type = PostNumberPartType.TechnicalDisciplineCode,
                    Code = "1",
                },
            };


            var numberPlan = JsonConvert.DeserializeObject<PostNumberPlan>(body);
            Assert.Equal("ELKRAFTINSTALLASJONER", numberPlan.GetTitleFromCodes(PostNumberPartType.Part1, postNumberParts));
            Assert.Equal("Fordelinganlegg", numberPlan.GetTitleFromCodes(PostNumberPartType.Part2, postNumberParts));
            Assert.Equal("Ledninger/kabler", numberPlan.GetTitleFromCodes(PostNumberPartType.Part3, postNumberParts));
            // For the technical discipline level the expected title is the code itself.
            Assert.Equal("1", numberPlan.GetTitleFromCodes(PostNumberPartType.TechnicalDisciplineCode, postNumberParts));
        }
    }
}
