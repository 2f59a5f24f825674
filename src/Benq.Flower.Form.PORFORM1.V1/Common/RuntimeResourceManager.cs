/*
 * Loads the PORFORM1 form's localized strings from XML files under the application base directory
 * into a static two-level map: locale (case-insensitive), then resource key. The static
 * constructor fills it once before first use. Refresh and Load rebuild it the same way.
 */
using System;
using System.Collections.Generic;
using BenQGuru.GAIA.BPM.FormFoundation;

using BenQGuru;
using System.IO;

namespace Benq.Flower.Form.PORFORM1.V1.Common
{
    class RuntimeResourceManager : IResourceManager
    {
        private static Dictionary<string, Dictionary<string, string>> _resourceRuntime;

        static RuntimeResourceManager()
        {  
            LoadFromFile();
        }

        /// <summary>
        /// Callers get the live inner dictionaries; a locale with no file has no entry, so indexing
        /// it throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> Resource
        {
            get { return _resourceRuntime; }
        }

        public void Refresh()
        {
            LoadFromFile();
        }

        public void Load()
        {
            LoadFromFile();
        }

        private static void LoadFromFile()
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            List<string> listLocale = new List<string>();
            listLocale.Add("zh-CN");
            listLocale.Add("en-US");
            listLocale.Add("zh-TW");
            //新建资源表, 读完后整个替换: 重复载入不会重复加入语系, 读取中的请求也看不到清空了一半的资源
            Dictionary<string, Dictionary<string, string>> resourceRuntime = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            foreach (string locale in listLocale)
            {
                // For example, zh-CN resolves to
                // <base>\Views\BPM\Forms\PORFORM1\V1\Res\Localize.zh-CN.xml.
                string filePath = Path.Combine(baseDir, "Views", "BPM", "Forms", "PORFORM1", "V1", "Res", "Localize." + locale + ".xml");

                // Missing files are skipped without error.
                if (File.Exists(filePath))
                {
                    resourceRuntime.Add(locale, new ResHelper.XmlResourceReader(filePath).GetResourceDict());
                }
            }
            _resourceRuntime = resourceRuntime;
        }
    }
}
