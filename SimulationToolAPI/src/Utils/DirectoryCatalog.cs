using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;

namespace SimulationToolAPI.Utils
{
    /// <summary>
    /// The assemblies of one folder matching a pattern, except the files named in an ignore list.
    /// A file that cannot be loaded or inspected is skipped.
    /// </summary>
    public class DirectoryCatalog : AggregateCatalog
    {
        public DirectoryCatalog(string path, string searchPattern, List<string> ignoreList)
        {
            var ignored = new HashSet<string>(ignoreList.Select(s => Path.GetFileName(s.Trim())), StringComparer.OrdinalIgnoreCase);
            foreach (string file in Directory.GetFiles(path, searchPattern))
            {
                if (ignored.Contains(Path.GetFileName(file))) continue;
                try
                {
                    var assemblyCatalog = new AssemblyCatalog(file);
                    // Reading the parts here makes a broken file fail now, inside the try.
                    assemblyCatalog.Parts.Count();
                    Catalogs.Add(assemblyCatalog);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Skipping {0}: {1}", file, ex.Message);
                }
            }
        }
    }
}
