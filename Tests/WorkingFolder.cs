using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The editor keeps refs/ and Values/ in its working folder: tests run in a folder of their own
    /// with a copy of the shipped Values/, never in the repository.
    /// </summary>
    public static class WorkingFolder
    {
        private static string _path;

        public static void Enter()
        {
            if (_path != null) return;
            _path = Path.Combine(Path.GetTempPath(), "fCollageTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(_path, "refs"));
            Directory.CreateDirectory(Path.Combine(_path, "Values"));
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Values");
            if (Directory.Exists(shipped))
                foreach (string file in Directory.GetFiles(shipped))
                    File.Copy(file, Path.Combine(_path, "Values", Path.GetFileName(file)));
            Directory.SetCurrentDirectory(_path);
        }
    }
}
