/*
 * Command-line demo that takes an input folder and an optional output folder, returns 1 if the
 * input is absent, and otherwise prints the output choice and each nested folder's mirrored output
 * path.
 */
using System;
using System.IO;

namespace VelmeTra
{
    class Program
    {
        static int Main(string[] args)
        {
            var input = args[0];
            var hasSubfolders = UIHelper.HasSubdirectories(input);
            if (!Directory.Exists(input))
                return 1;

            // The tests expect true to give a sibling "<input>_compressed" folder only for an
            // input with subfolders, and "<input>/Compressed" otherwise.
            var output = args.Length > 1 ? args[1] : UIHelper.CreateOutputPath(input, true);
            Console.WriteLine($"Has subfolders: {hasSubfolders}");
            Console.WriteLine($"Output folder: {output}");
            Console.WriteLine($"Inside input tree: {UIHelper.ValidateOutputPath(input, output)}");
            if (hasSubfolders)
            {
                foreach (var folder in Directory.EnumerateDirectories(input, "*", SearchOption.AllDirectories))
                    Console.WriteLine($"{folder} -> {UIHelper.GetOutputDirectory(folder, input, output)}");
            }
            return 0;
        }
    }
}
