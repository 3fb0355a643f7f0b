// Stand-in for the host platform's Global library: the current culture and the lookup of a
// string in a component's embedded resources.
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Global
{
    public static class GlobalCulture
    {
        public static CultureInfo CurrentCulture
        {
            get { return CultureInfo.CurrentUICulture; }
        }
    }

    public static class GlobalResource
    {
        /// <summary>
        /// 在嵌入名为 baseName 的资源的已加载程序集中查找 key 对应的字符串
        /// </summary>
        public static string GetResourceValue(CultureInfo culture, string baseName, string key)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic)
                    continue;
                if (Array.IndexOf(assembly.GetManifestResourceNames(), baseName + ".resources") >= 0)
                    return new ResourceManager(baseName, assembly).GetString(key, culture);
            }
            return null;
        }
    }
}
