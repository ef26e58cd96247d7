/*
 * Mirrors a directory tree under targetdir, copying each directory's corpus.txt in breadth-first
 * order from the queue; a directory without one is dropped from the mirror and its subdirectories
 * are not searched.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CorpusExtructor
{
    class Program
    {
        private static string basedir = @"D:\Discs\apps\zip\Top";
        private static string targetdir = @"D:\Discs\apps\zip\CorperaP1";

        /// <summary>
        /// Pending directories shared by Main and analyze; Main seeds it with basedir's immediate
        /// subdirectories, so basedir's own corpus.txt is never copied.
        /// </summary>
        private static Queue<string> q = new Queue<string>();

        static void Main(string[] args)
        {
            // Exactly two arguments replace both defaults; any other count keeps them.
            if (args.Length == 2)
            {
                basedir = args[0];
                targetdir = args[1];
            }

            if (!Directory.Exists(targetdir))
            {
                Directory.CreateDirectory(targetdir);
            }

            string[] dirarray = Directory.GetDirectories(basedir);
            foreach (string dir in dirarray)
            {
                q.Enqueue(dir);
            }

            while (q.Count > 0)
            {
                analyze();
            }
        }

        private static void analyze()
        {
            string dir = q.Dequeue();

            // The local name shadows the field, hence Program.targetdir; e.g. dir basedir\a\b maps
            // to targetdir\a\b.
            string targetdir = Path.Combine(Program.targetdir, Path.GetRelativePath(basedir, dir));
            if (!Directory.Exists(targetdir))
            {
                Directory.CreateDirectory(targetdir);
            }
            Console.WriteLine(Path.GetRelativePath(basedir, dir));
            string[] files = Directory.GetFiles(dir, "corpus.txt");
            if (files.Length > 0)
            {
                File.Copy(Path.Combine(dir, "corpus.txt"), Path.Combine(targetdir, "corpus.txt"), true);

                string[] dirarray = Directory.GetDirectories(dir);
                foreach (string d in dirarray)
                {
                    q.Enqueue(d);
                }
            }
            else
            {
                // Removes the just-created mirror folder and anything already in it.
                Directory.Delete(targetdir, true);
            }
        }
    }
}
