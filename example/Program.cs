/*
 * Builds the post tree once from the deserialized data, then prints it depth first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using TerProAdmModule.ApiModels;
using TerProAdmModule.Models;

namespace TerProAdmModule.Example
{
    /// <summary>
    /// Reads a contract's data JSON file, named on the command line, and prints its post tree.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            var proAdmData = JsonConvert.DeserializeObject<ProAdmData>(File.ReadAllText(args[0]));
            var list = new ContractPostList(proAdmData.ContractPosts, proAdmData.PostNumberPlan);
            Print(list.Nodes, "");
        }

        static void Print(List<ContractPostNode> nodes, string indent)
        {
            foreach (var node in nodes)
            {
                // A node holding a post shows the post's number; other nodes fall back to part
                // code, then process, then chapter.
                var number = node.Value?.PostNumber ?? node.PostNumberPartCode ?? node.Process ?? node.ChapterTitle;
                var title = node.Value?.Title ?? node.CodeTitle;
                // TrimEnd drops trailing spaces left when the title or unit is null or empty.
                Console.WriteLine($"{indent}{number} {title} {node.Value?.Unit}".TrimEnd());
                Print(node.Nodes, indent + "  ");
            }
        }
    }
}
