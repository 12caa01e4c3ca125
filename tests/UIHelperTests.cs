/*
 * xUnit tests for UIHelper's path helpers. Each test gets a fresh temporary root holding "Photos"
 * with nested a/b and an empty "Flat" folder. Dispose deletes that root afterwards.
 */
using System;
using System.IO;
using Xunit;

namespace VelmeTra
{
    public class UIHelperTests : IDisposable
    {
        private readonly string tree;
        private readonly string flat;

        public UIHelperTests()
        {
            var root = Directory.CreateTempSubdirectory().FullName;
            tree = Path.Combine(root, "Photos");
            flat = Path.Combine(root, "Flat");
            Directory.CreateDirectory(Path.Combine(tree, "a", "b"));
            Directory.CreateDirectory(flat);
        }

        public void Dispose()
        {
            // The parent of tree is the temp root, so one recursive delete removes both fixture
            // folders.
            Directory.Delete(Path.GetDirectoryName(tree), true);
        }

        [Fact]
        public void CreateOutputPathProposesFolder()
        {
            // The trailing separator is expected to be ignored, giving a sibling
            // "Photos_compressed" next to the input.
            Assert.Equal(tree + "_compressed", UIHelper.CreateOutputPath(tree + Path.DirectorySeparatorChar, true));
            Assert.Equal(Path.Combine(tree, "Compressed"), UIHelper.CreateOutputPath(tree, false));
            Assert.Equal(Path.Combine(flat, "Compressed"), UIHelper.CreateOutputPath(flat, true));
        }

        [Fact]
        public void ValidateOutputPathTellsInsideTree()
        {
            Assert.True(UIHelper.ValidateOutputPath(tree, Path.Combine(tree, "a", "out")));
            Assert.True(UIHelper.ValidateOutputPath(tree, tree));
            // tree + "2" shares tree's text prefix but must still count as outside.
            Assert.False(UIHelper.ValidateOutputPath(tree, tree + "2"));
            Assert.False(UIHelper.ValidateOutputPath(flat, Path.Combine(flat, "out")));
        }

        [Fact]
        public void GetOutputDirectoryMirrorsFolder()
        {
            var output = tree + "_compressed";
            Assert.Equal(Path.Combine(output, "a", "b"), UIHelper.GetOutputDirectory(Path.Combine(tree, "a", "b"), tree, output));
            Assert.Equal(output, UIHelper.GetOutputDirectory(tree, tree, output));
            // A folder outside the input root must throw ArgumentException instead of being
            // mapped.
            Assert.Throws<ArgumentException>(() => UIHelper.GetOutputDirectory(flat, tree, output));
        }

        [Fact]
        public void HasSubdirectoriesTellsSubfolders()
        {
            // Console output is captured so the test can check the error message for the missing
            // folder.
            var console = new StringWriter();
            Console.SetOut(console);
            Assert.True(UIHelper.HasSubdirectories(tree));
            Assert.False(UIHelper.HasSubdirectories(flat));
            Assert.False(UIHelper.HasSubdirectories(Path.Combine(flat, "missing")));
            Assert.StartsWith("An error occurred: ", console.ToString());
        }
    }
}
