/*
 * Process code standards; each has its own embedded table of code titles.
 */
namespace TerProAdmModule.ApiModels
{
    public enum ProcessCodeStandard
    {
        Pro2012,
        Pro2007,
        Pro2001,
    }
}
