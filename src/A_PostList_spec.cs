/*
 * Tests that ContractPostList arranges deserialized contract posts into a tree of nodes. Each test
 * reads an embedded JSON resource through TestUtil, deserializes it into ProAdmData with Json.NET,
 * builds the list, and then walks the tree by index or with Single() to check order, titles, codes
 * and the post attached to each node. A node whose Value is null has no post of its own and only
 * groups child nodes under a chapter, process code or post number part. Only the first test runs.
 * The others carry a Skip reason and build the list without a post number plan.
 */
using Newtonsoft.Json;
using System.Linq;
using TerProAdmModule.ApiModels;
using TerProAdmModule.Models;
using TerProAdmModule.Utils;
using Xunit;

namespace TerProAdmModule.Tests
{
    public class A_PostList_spec
    {
        [Fact]
        public void CanBuildTreeByProcessCodesAndPostNumberParts()
        {
            var body = TestUtil.ReadEmbeddedTextResource("Contract post tree data.json");
            var proAdmData = JsonConvert.DeserializeObject<ProAdmData>(body);

            // The post number plan is passed here so that nodes for NS-style parts such as 04 can
            // get titles like ELKRAFTINSTALLASJONER; the skipped tests use the constructor that
            // takes only the posts.
            var list = new ContractPostList(proAdmData.ContractPosts, proAdmData.PostNumberPlan);

            // Top-level nodes come in the order of their first post: 87.51, then chapter A1, then 04.
            Assert.Equal(3, list.Nodes.Count);
            // Each Single() throws unless that level has exactly one child, so this chain also
            // asserts that 87.51 is the only post three levels below the first top node.
            var post87_51 = list.Nodes[0].Nodes.Single().Nodes.Single().Nodes.Single();
            // Post 87.51 has no chapter letter in its number, so the top node it sits under
            // carries no chapter title.
            Assert.Null(list.Nodes[0].ChapterTitle);
            // Process code 8 is not in the Pro2007 table, so its fictive node's title is empty.
            Assert.Equal("", list.Nodes[0].CodeTitle);
            Assert.Equal("87.51", post87_51.Value.PostNumber);

            var chapterA1 = list.Nodes[1];
            Assert.Equal("A1", chapterA1.ChapterTitle);
            // A chapter node groups posts but holds no post itself.
            Assert.Null(chapterA1.Value);
            // A1.22.11 came before the posts of its parent codes, which then fill its nodes.
            var processA1_2 = chapterA1.Nodes[0];
            Assert.Equal("A1.2", processA1_2.Value.PostNumber);
            // Three single-child steps lead down from A1.2 to A1.22.11, so the nodes filled by the
            // parent codes keep the later post in one straight line.
            var postA1_22_11 = processA1_2.Nodes.Single().Nodes.Single().Nodes.Single();
            Assert.Equal("A1.22.11", postA1_22_11.Value.PostNumber);
            Assert.Equal("Sprengning med konturhullavstand 0,7 m", postA1_22_11.Value.Title);
            Assert.Equal("m³", postA1_22_11.Value.Unit);

            var groupA1_5 = chapterA1.Nodes[1];
            // Process 5 under chapter A1 has no post in the data, so the node is built with a null
            // Value; its title VEGFUNDAMENT matches the upper-case Pro2007 entry checked in
            // ProcessCodes_spec.
            Assert.Null(groupA1_5.Value);
            Assert.Equal("5", groupA1_5.Process);
            Assert.Equal("A1", groupA1_5.ChapterTitle);
            Assert.Equal("VEGFUNDAMENT", groupA1_5.CodeTitle);
            Assert.Equal("A1.51", groupA1_5.Nodes.Single().Value.PostNumber);

            var part1 = list.Nodes[2];
            // Posts numbered by parts are grouped first by their Part1 code, and the title comes
            // from the plan.
            Assert.Equal("04", part1.PostNumberPartCode);
            Assert.Equal("ELKRAFTINSTALLASJONER", part1.CodeTitle);
            Assert.Null(part1.Value);
            // The two steps pass the Part2 level and then reach the Part3 node, whose title the
            // plan gives as Ledninger/kabler.
            var part3 = part1.Nodes.Single().Nodes.Single();
            Assert.Equal("Ledninger/kabler", part3.CodeTitle);
            var technicalDiscipline = part3.Nodes.Single();
            // The technical discipline level has no title in the plan, so the code 1 itself is the
            // title, as A_PostNumberPlan_spec also expects.
            Assert.Equal("1", technicalDiscipline.CodeTitle);
            Assert.Equal("04.43.431.1", technicalDiscipline.Value.PostNumber);
        }

        /// <summary>
        /// xUnit reports a test with Skip set without running its body.
        /// </summary>
        [Fact(Skip ="Doesn't work in Projects Api v2.1")]
        public void CanBeProsessBased_FryaVinstra()
        {
            var body = TestUtil.ReadEmbeddedTextResource("Frya - Vinstra Hovedkontrakt data.json");
            var proAdmData = JsonConvert.DeserializeObject<ProAdmData>(body);

            // Without a plan, the tree can only be built from process codes and the posts
            // themselves.
            var list = new ContractPostList(proAdmData.ContractPosts);

            Assert.Single(list.Nodes);

            var rootNode = list.Nodes[0];
            Assert.Equal(7, rootNode.Nodes.Count);

            var chapterA1 = rootNode.Nodes[1];
            Assert.Equal("SPRENGNING OG MASSEFLYTTING", chapterA1.Value.Title);
            Assert.Null(chapterA1.Value.Unit);

            var groupA1_22 = chapterA1.Nodes[1];
            Assert.Equal("A1.22", groupA1_22.Value.PostNumber);
            Assert.Equal("SPRENGNING I DAGEN", groupA1_22.Value.Title);
            Assert.Null(groupA1_22.Value.Unit);

            var postA1_22_1 = groupA1_22.Nodes[0];
            Assert.Equal("A1.22.1", postA1_22_1.Value.PostNumber);
            Assert.Equal("Sprengning i linjen", postA1_22_1.Value.Title);
            Assert.Null(postA1_22_1.Value.Unit);

            var postA1_22_11 = postA1_22_1.Nodes[0];
            Assert.Equal("A1.22.11", postA1_22_11.Value.PostNumber);
            Assert.Equal("Sprengning med konturhullavstand 0,7 m", postA1_22_11.Value.Title);
            Assert.Equal("m³", postA1_22_11.Value.Unit);
        }

        [Fact(Skip = "Doesn't work in Projects Api v2.1")]
        public void CanCreateFictiveProcessNodes()
        {
            var body = TestUtil.ReadEmbeddedTextResource("Frya - Vinstra Hovedkontrakt data.json");
            var proAdmData = JsonConvert.DeserializeObject<ProAdmData>(body);

            var list = new ContractPostList(proAdmData.ContractPosts);

            // Index 4 is a fixed position that depends on the order of the posts in the resource
            // file.
            var groupA1_5 = list.Nodes[0].Nodes[4];
            Assert.Null(groupA1_5.Value);
            Assert.Equal(5, groupA1_5.Nodes.Count);
            Assert.Equal("5", groupA1_5.Process);
            Assert.Equal("A1", groupA1_5.ChapterTitle);
            Assert.Equal("VEGFUNDAMENT", groupA1_5.CodeTitle);
        }

        [Fact(Skip = "Doesn't work in Projects Api v2.1")]
        public void CanBeProsessBasedAndContainPostsWithoutChapter_UlvenSinsen()
        {
            var body = TestUtil.ReadEmbeddedTextResource("Ring 3 Ulven - Sinsen data.json");
            var proAdmData = JsonConvert.DeserializeObject<ProAdmData>(body);

            var list = new ContractPostList(proAdmData.ContractPosts);

            Assert.Equal(6, list.Nodes.Count);

            var rootNode = list.Nodes[0];
            Assert.Equal(7, rootNode.Nodes.Count);

            var node = list.Nodes[3];
            Assert.Equal(20, node.Nodes.Count);

            var node2 = list.Nodes[4];
            Assert.Equal(3, node2.Nodes.Count);
        }

        [Fact(Skip = "Doesn't work in Projects Api v2.1")]
        public void CanBeNsBased_Holmestrand()
        {
            var body = TestUtil.ReadEmbeddedTextResource("Holmestrand Kommune - Parkering data.json");
            var proAdmData = JsonConvert.DeserializeObject<ProAdmData>(body);

            var list = new ContractPostList(proAdmData.ContractPosts);

            Assert.Equal(6, list.Nodes.Count);

            var rootNode = list.Nodes[0];
            Assert.Equal("00", rootNode.PostNumberPartCode);
            Assert.Equal("GENERELL DEL", rootNode.CodeTitle);
            Assert.Equal(14, rootNode.Nodes.Count);

            var node = rootNode.Nodes[1];
            Assert.Equal("ANBUDSINNBYDELSE", node.CodeTitle);
            Assert.Null(node.Value);

            var post1 = list.Nodes[3].Nodes[1].Nodes[1];
            Assert.Equal("03.2.2", post1.Value.PostNumber);
            Assert.Equal("GRAVING TIL GENERELLE GRAVENIVÅER", post1.Value.Title);
            Assert.Equal("m3", post1.Value.Unit);
            // The number 03.2.2 splits into three typed parts: Part1 03, Part2 2, and technical
            // discipline 2.
            Assert.Equal(3, post1.Value.PostNumberParts.Count);
            Assert.Equal(PostNumberPartType.Part1, post1.Value.PostNumberParts[0].Type);
            Assert.Equal(PostNumberPartType.Part2, post1.Value.PostNumberParts[1].Type);
            Assert.Equal(PostNumberPartType.TechnicalDisciplineCode, post1.Value.PostNumberParts[2].Type);
        }
    }
}
