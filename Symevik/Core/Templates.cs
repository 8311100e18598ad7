using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Xml.Linq;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Site templates: folders src/templates/&lt;folder&gt;/ with an about.config (Name, Description, Copyright, UpTime)
    /// and one sub-folder per kind of file (index, list, content, system, other, tag, cnt_tag, special, delivery).
    /// Stored templates have a row in [Symevik_Template]; the one with IsDefault 1 is in use ("default" when none is).
    /// </summary>
    public class Templates
    {
        private const string DefaultFolder = "default";

        private static string Table
        {
            get { return DbHelper.Table("Template"); }
        }

        /// <summary>The physical folder holding the templates (src/templates), without a trailing separator.</summary>
        public static string path
        {
            get
            {
                // In the web server the application root (src); elsewhere the folder above the binaries (src/bin/..).
                string root = HttpRuntime.AppDomainAppId != null ? HttpRuntime.AppDomainAppPath : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..");
                return Path.GetFullPath(Path.Combine(root, "templates"));
            }
        }

        /// <summary>The sub-folder of a template that holds the files of a kind; print templates are delivery files.</summary>
        private static string TypeFolder(TemplateType type)
        {
            switch (type)
            {
                case TemplateType.Index:
                    return "index";
                case TemplateType.List:
                    return "list";
                case TemplateType.Content:
                    return "content";
                case TemplateType.System:
                    return "system";
                case TemplateType.Tag:
                    return "tag";
                case TemplateType.CntTag:
                    return "cnt_tag";
                case TemplateType.Special:
                    return "special";
                case TemplateType.Delivery:
                case TemplateType.PrintTemplate:
                    return "delivery";
                default:
                    return "other";
            }
        }

        /// <summary>A template folder name is a single path segment.</summary>
        private static bool IsFolderName(string folder)
        {
            return !string.IsNullOrEmpty(folder) && folder.IndexOfAny(new char[] { '/', '\\', ':' }) < 0 && folder != "." && folder != "..";
        }

        /// <summary>The template in use; the "default" folder (as described by its about.config) when none is stored as default.</summary>
        public static TemplateInfo GetDefTemplate()
        {
            TemplateInfo ti = DbHelper.Single<TemplateInfo>("SELECT * FROM " + Table + " WHERE [IsDefault]=1 ORDER BY [Id] LIMIT 1");
            if (ti != null)
            {
                return ti;
            }
            ti = ReadAbout(DefaultFolder) ?? new TemplateInfo { Name = DefaultFolder, Folder = DefaultFolder };
            ti.IsDefault = 1;
            return ti;
        }

        /// <summary>The folder of the template in use.</summary>
        public static string GetDefFolder()
        {
            return GetDefTemplate().Folder;
        }

        /// <summary>The stored templates (default first), then the template folders not stored yet (Id 0).</summary>
        public static IList<TemplateInfo> GetTemplate()
        {
            List<TemplateInfo> list = DbHelper.List<TemplateInfo>("SELECT * FROM " + Table + " ORDER BY [IsDefault] DESC,[Id]");
            if (Directory.Exists(path))
            {
                List<string> dirs = new List<string>(Directory.GetDirectories(path));
                dirs.Sort(StringComparer.OrdinalIgnoreCase);
                foreach (string dir in dirs)
                {
                    string folder = Path.GetFileName(dir);
                    if (list.Exists(t => string.Equals(t.Folder, folder, StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    TemplateInfo ti = ReadAbout(folder);
                    if (ti != null)
                    {
                        list.Add(ti);
                    }
                }
            }
            return list;
        }

        public static TemplateInfo GetTemplate(int id)
        {
            return DbHelper.Single<TemplateInfo>("SELECT * FROM " + Table + " WHERE [Id]=@p0", id);
        }

        /// <summary>The template described by templates/&lt;folder&gt;/about.config (Id 0: not stored), or null.</summary>
        private static TemplateInfo ReadAbout(string folder)
        {
            if (!IsFolderName(folder))
            {
                return null;
            }
            string file = Path.Combine(Path.Combine(path, folder), "about.config");
            if (!File.Exists(file))
            {
                return null;
            }
            try
            {
                XElement root = XDocument.Load(file).Element("TemplateInfo");
                DateTime upTime;
                DateTime.TryParse((string)root.Element("UpTime"), out upTime);
                return new TemplateInfo
                {
                    Id = 0,
                    Name = (string)root.Element("Name") ?? folder,
                    Description = (string)root.Element("Description") ?? string.Empty,
                    Copyright = (string)root.Element("Copyright") ?? string.Empty,
                    Folder = folder,
                    IsDefault = 0,
                    UpdateTime = upTime == DateTime.MinValue ? File.GetLastWriteTime(file) : upTime
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>The files of a kind in the template folder, by name.</summary>
        public static IList<TemplateFile> GetTemplateFiles(string folder, TemplateType type)
        {
            List<TemplateFile> list = new List<TemplateFile>();
            if (!IsFolderName(folder))
            {
                return list;
            }
            string typeFolder = TypeFolder(type);
            string dir = Path.Combine(Path.Combine(path, folder), typeFolder);
            if (!Directory.Exists(dir))
            {
                return list;
            }
            List<string> files = new List<string>(Directory.GetFiles(dir));
            files.Sort(StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
            {
                FileInfo fi = new FileInfo(file);
                list.Add(new TemplateFile
                {
                    Dir = folder,
                    Folder = typeFolder,
                    FileName = fi.Name,
                    Size = fi.Length,
                    UpdateTime = fi.LastWriteTime
                });
            }
            return list;
        }

        /// <summary>
        /// Stores the template (its folder must not be stored yet); the first template stored becomes the default.
        /// Returns the new id, or 0 when the folder is already stored or not a folder name.
        /// </summary>
        public int AddTemplate(TemplateInfo info)
        {
            if (!IsFolderName(info.Folder) || DbHelper.Count("Template", "[Folder]=@p0", info.Folder) > 0)
            {
                return 0;
            }
            if (info.UpdateTime == DateTime.MinValue)
            {
                info.UpdateTime = DateTime.Now;
            }
            info.IsDefault = DbHelper.Count("Template", "[IsDefault]=1") == 0 ? 1 : 0;
            return DbHelper.Insert("Template", info, "Id");
        }

        /// <summary>Saves name, description, copyright and time of the stored template; folder and default mark stay.</summary>
        public void UpdateTemplate(TemplateInfo info)
        {
            DbHelper.Execute("UPDATE " + Table + " SET [Name]=@p0,[Description]=@p1,[Copyright]=@p2,[UpdateTime]=@p3 WHERE [Id]=@p4",
                info.Name ?? string.Empty, info.Description ?? string.Empty, info.Copyright ?? string.Empty,
                info.UpdateTime == DateTime.MinValue ? DateTime.Now : info.UpdateTime, info.Id);
        }

        /// <summary>Removes the template's row (its folder stays on disk and can be stored again).</summary>
        public void DeleteTemplate(int id)
        {
            DbHelper.Execute("DELETE FROM " + Table + " WHERE [Id]=@p0", id);
        }

        /// <summary>Makes the stored template the one in use.</summary>
        public void SetDefault(int id)
        {
            if (GetTemplate(id) == null)
            {
                return;
            }
            DbHelper.Execute("UPDATE " + Table + " SET [IsDefault]=CASE WHEN [Id]=@p0 THEN 1 ELSE 0 END", id);
        }
    }
}
