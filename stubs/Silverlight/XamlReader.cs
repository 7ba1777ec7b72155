// Stand-in for Silverlight's XAML parser, for the elements and attributes that the project's XAML files use.
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    public static class XamlReader
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        public static object Load(string xaml) => Load(XElement.Parse(xaml), null);

        internal static object Load(XElement element, object target)
        {
            target ??= Activator.CreateInstance(TypeOf(element.Name));
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name.Namespace != X))
            {
                PropertyInfo property = target.GetType().GetProperty(attribute.Name.LocalName);
                // Each value goes only through Convert.ChangeType, so unlike Silverlight's parser
                // no type converters or markup extensions are applied to attribute text.
                property.SetValue(target, Convert.ChangeType(attribute.Value, property.PropertyType, CultureInfo.InvariantCulture));
            }
            if (element.Attribute(X + "Name") is XAttribute name)
                ((FrameworkElement)target).Name = name.Value;
            foreach (XElement child in element.Elements())
            {
                string[] parts = child.Name.LocalName.Split('.');
                if (parts.Length == 1)
                    Add(target, child);
                else
                    foreach (XElement item in child.Elements())
                        Add(target.GetType().GetProperty(parts[1]).GetValue(target), item);
            }
            return target;
        }

        private static void Add(object parent, XElement child)
        {
            object item = Load(child, null);
            if (parent is ResourceDictionary dictionary)
                dictionary[(string)child.Attribute(X + "Key")] = item;
            else if (parent is Grid grid)
                grid.Children.Add((UIElement)item);
            else
                ((UserControl)parent).Content = (UIElement)item;
        }

        private static Type TypeOf(XName name)
        {
            // The default namespace maps to this stand-in's types, clr-namespace:N;assembly=A to type N.Name in A.
            if (!name.NamespaceName.StartsWith("clr-namespace:"))
                return typeof(XamlReader).Assembly.GetExportedTypes().First(type => type.Name == name.LocalName);
            string[] parts = name.NamespaceName.Substring("clr-namespace:".Length).Split(";assembly=");
            return Assembly.Load(parts[1]).GetType(parts[0] + "." + name.LocalName, true);
        }
    }
}
