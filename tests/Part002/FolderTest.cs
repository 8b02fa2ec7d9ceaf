using System;
using System.IO;

namespace Tests.Part002
{
    /// <summary>A test class with a folder of its own, deleted after each test, and the data files that the tests ship.</summary>
    public abstract class FolderTest : IDisposable
    {
        protected readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "p002-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(Dir, true);
        }

        internal static string DataFile(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Part002", "Data", name);
        }
    }
}
