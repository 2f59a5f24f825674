/*
 * Extension that swaps a default display string for the value stored under the current user's
 * culture in RuntimeResourceManager, falling back to the default when nothing usable is found.
 */
using BenQGuru.GAIA.BPM.DevelopmentHelp.Org;

namespace Benq.Flower.Form.PORFORM1.V1.Common
{
    public static class LocalResHelper
    {
        /// <summary>
        /// 运行时资源处理(获取相应语言类别的资源值)
        /// </summary>
        /// <param name="defaultDisplay">默认显示值</param>
        /// <param name="resourceKey">资源key</param>
        /// <returns>  </returns>
        public static string LocalizeRuntime(this string defaultDisplay, string resourceKey)
        {
            string culture = BPMUser.Current.CultureCode;
            string retStr = "";

            //从RuntimeResourceManager得到语言资源
            if (RuntimeResourceManager.Resource.Count > 0 &&
                RuntimeResourceManager.Resource.ContainsKey(culture) &&
                RuntimeResourceManager.Resource[culture].ContainsKey(resourceKey))
            {
                retStr = RuntimeResourceManager.Resource[culture][resourceKey];
            }

            // A missing culture or key leaves retStr empty, and a stored blank or whitespace value
            // is treated the same, so both return defaultDisplay.
            if (System.String.IsNullOrWhiteSpace(retStr))
            {
                return defaultDisplay;
            }
            return retStr;
        }
    }
}
