/*
 * Stores the projects API address passed to its constructor in a read-only field.
 */
namespace TerProAdmModule
{
    public class ProAdmWorkerClass
    {
        readonly string m_projectsApiUrl;

        public ProAdmWorkerClass(string projectsApiUrl)
        {
            m_projectsApiUrl = projectsApiUrl;
        }
    }
}
