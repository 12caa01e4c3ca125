/*
 * Path helpers for a compression run: they choose an output folder beside or inside the input,
 * test whether the output lies within the input, and map each image folder to its place under the
 * output root.
 */
using System;
using System.IO;
using System.Linq;

namespace VelmeTra
{
    class UIHelper
    {

        public static bool ValidateOutputPath(string inputDir, string outputDir)
        {
            if (!HasSubdirectories(inputDir))
                return false;

            // Both paths are made absolute and given exactly one trailing separator, so the
            // case-insensitive prefix match is true when the output equals or lies inside the
            // input.
            return (Path.GetFullPath(outputDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                + Path.DirectorySeparatorChar).StartsWith(
                Path.GetFullPath(inputDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + 
                Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }




        public static string CreateOutputPath(string inputPath, bool compressAll)
        {
            inputPath = inputPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            // Trimming first makes C:\img\ and C:\img both give the sibling C:\img_compressed when
            // subfolders exist; otherwise the result is C:\img\Compressed.
            return compressAll && HasSubdirectories(inputPath) ? $"{inputPath}_compressed" : Path.Combine(inputPath, "Compressed");
        }



        public static bool HasSubdirectories(string directoryPath)
        {
            try
            {
                return Directory.EnumerateDirectories(directoryPath).Any();
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred: " + ex.Message);
                // Missing or unreadable folders count as having no subfolders.
                return false;
            }
        }

        public static string GetOutputDirectory(string imageDirectory, string inputRootDirectory, string outputRootDirectory)
        {
            inputRootDirectory = Path.GetFullPath(inputRootDirectory);
            outputRootDirectory = Path.GetFullPath(outputRootDirectory);
            imageDirectory = Path.GetFullPath(imageDirectory);

            if (!imageDirectory.StartsWith(inputRootDirectory, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("The image directory is not a subdirectory of the input root directory.");

            var relativePath = imageDirectory.Substring(inputRootDirectory.Length);
            // With root C:\in, output D:\out and image C:\in\a, the relative part \a is trimmed to
            // a, giving D:\out\a.
            return Path.Combine(outputRootDirectory, relativePath.TrimStart(Path.DirectorySeparatorChar));
        }
    }
}
