using System;
using System.IO;
using StarTrek.World;

namespace StarTrek.Tests
{
    /// <summary>
    /// Loads a galaxy from a world file written for one test.
    /// </summary>
    static class TestWorld
    {
        /// <summary>
        /// A fresh GUID name keeps each test's world file separate from the others.
        /// </summary>
        public static Galaxy Load(string worldXml)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(path, worldXml);
            return Galaxy.LoadWorld(new FileInfo(path));
        }
    }
}
