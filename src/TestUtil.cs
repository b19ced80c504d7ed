/*
 * Reads test data files embedded in the test assembly as text.
 */
using System.IO;
using System.Reflection;

namespace TerProAdmModule.Tests
{
    internal class TestUtil
    {
        internal static string ReadEmbeddedTextResource(string filename)
        {
            // Namespace is Assemblyname.Foldername after .csproj file is moved to root
            var resourcePath = typeof(TestUtil).Namespace + ".Testdata." + filename;

            var assembly = Assembly.GetExecutingAssembly();
            using (Stream stream = assembly.GetManifestResourceStream(resourcePath))
            {
                if (stream != null)
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            // A resource name that does not match gives a null stream, so the method returns null.
            return null;
        }
    }
}
