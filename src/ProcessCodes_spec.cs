/*
 * Checks the process code tables that ProcessCodes loads for the 2012, 2007 and 2001 standards.
 * For each one it checks the number of codes, the title for a known code, and the empty string
 * returned for an unknown code.
 */
using Newtonsoft.Json;
using TerProAdmModule.ApiModels;
using TerProAdmModule.Utils;
using Xunit;

namespace TerProAdmModule.Tests
{
    public class ProcessCodes_spec
    {
        [Fact]
        public void Can_read_Prosess2012_codes()
        {
            // These are exact counts, so adding or removing a single entry in the 2012 table makes
            // this fail.
            Assert.Equal(2575, ProcessCodes.Count(ProcessCodeStandard.Pro2012));
            // An unknown code gives an empty string, not null or an exception.
            Assert.Equal("", ProcessCodes.GetTitle(ProcessCodeStandard.Pro2012, "???"));
            Assert.Equal("Vegfundament", ProcessCodes.GetTitle(ProcessCodeStandard.Pro2012, "5"));
            Assert.Equal("VANNAVLØP OG ANDRE RØRSYSTEMER", ProcessCodes.GetTitle(ProcessCodeStandard.Pro2012, "87.5"));
        }

        [Fact]
        public void Can_read_Prosess2007_codes()
        {
            Assert.Equal(2444, ProcessCodes.Count(ProcessCodeStandard.Pro2007));
            Assert.Equal("", ProcessCodes.GetTitle(ProcessCodeStandard.Pro2007, "???"));
            // The same code can be written in different case in different standards: 5 is
            // VEGFUNDAMENT here but Vegfundament in 2012.
            Assert.Equal("VEGFUNDAMENT", ProcessCodes.GetTitle(ProcessCodeStandard.Pro2007, "5"));
            Assert.Equal("Vannavløp og andre rørsystemer", ProcessCodes.GetTitle(ProcessCodeStandard.Pro2007, "87.5"));
        }


        [Fact]
        public void Can_read_Prosess2001_codes()
        {
            Assert.Equal(3200, ProcessCodes.Count(ProcessCodeStandard.Pro2001));
            Assert.Equal("", ProcessCodes.GetTitle(ProcessCodeStandard.Pro2001, "???"));
            Assert.Equal("FORB. TILTAK OG GENERELLE KOSTNADER", ProcessCodes.GetTitle(ProcessCodeStandard.Pro2001, "1"));
            Assert.Equal("Øvrig", ProcessCodes.GetTitle(ProcessCodeStandard.Pro2001, "88.89"));
        }
    }
}
