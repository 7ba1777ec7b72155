using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls.Charting;
using System.Windows.Resources;
using System.IO;
using System.Windows.Markup;

namespace SilverlightApplication1
{
    public static class Helper
    {
        private const string DefaultThemeUri = "/Telerik.Windows.Controls.Charting;component/Themes/Generic.xaml";

        /// <summary>
        /// Every call reloads and reparses the whole theme dictionary; nothing is cached. A missing
        /// key, or a theme that cannot be loaded, yields default(TResourceType) instead of
        /// throwing.
        /// </summary>
        public static TResourceType FindResource<TResourceType>(string resourceKey)
        {
            // This looks up the default theme, couldn't find a better way to do this
            // Generic.xaml is the only file that has the resources we need
            Uri resourceSource = new Uri(DefaultThemeUri, UriKind.Relative);

            ResourceDictionary themeResourceDictionary = LoadResourceDictionary(resourceSource);

            if (themeResourceDictionary != null && themeResourceDictionary.Contains(resourceKey))
                return (TResourceType)themeResourceDictionary[resourceKey];

            return default(TResourceType);

        }

        /// <summary>
        /// Returns null when the resource is missing or its stream cannot be opened. XAML that
        /// fails to parse still throws from XamlReader.Load.
        /// </summary>
        private static ResourceDictionary LoadResourceDictionary(Uri source)
        {
            StreamResourceInfo streamInfo = null;

            try
            {
                streamInfo = Application.GetResourceStream(source);

                // Verify that the resource stream is not <null>, otherwise <StreamReader> will throw an exception
                if (streamInfo == null || streamInfo.Stream == null)
                {
                    return null;
                }
            }
            catch // for some reason if the Resource cannot be loaded the Framework will throw an exception and not return <null>
            {
                return null;
            }

            using (StreamReader reader = new StreamReader(streamInfo.Stream))
            {
                string xaml = reader.ReadToEnd();

                // Content that parses but whose root is not a ResourceDictionary also gives null.
                return XamlReader.Load(xaml) as ResourceDictionary;
            }
        }
    }
}
