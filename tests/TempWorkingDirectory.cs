using System;
using System.IO;
using Xunit;

// The program resolves config/ and language/ against the working directory, which is process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ALTETIX.Tests
{
    /// <summary>
    /// Makes an empty temporary folder the working directory until disposed.
    /// </summary>
    sealed class TempWorkingDirectory : IDisposable
    {
        private readonly string previous = Environment.CurrentDirectory;
        private readonly string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public TempWorkingDirectory()
        {
            Directory.CreateDirectory(path);
            Environment.CurrentDirectory = path;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previous;
            Directory.Delete(path, true);
        }
    }
}
