// Stand-in for Xamarin.Forms' XAML loading: builds a page from its embedded .xaml at run time, with live bindings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    public enum XamlCompilationOptions { Compile }

    public class XamlCompilationAttribute : Attribute
    {
        /// <summary>
        /// The option is ignored: pages are still read from their XAML at run time, not compiled at
        /// build time as Xamarin.Forms does with Compile.
        /// </summary>
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions) { }
    }

    public static class Extensions
    {
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType) =>
            (TXaml)new XamlLoader(view).Fill(view, XElement.Load(callingType.Assembly.GetManifestResourceStream(callingType.FullName + ".xaml")));
    }

    class XamlLoader(object root)
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";

        object Create(XElement node)
        {
            if (node.Name.LocalName == nameof(DataTemplate))
                return new DataTemplate(() => Create(node.Elements().Single()));
            var xmlns = node.Name.NamespaceName;
            // Any assembly= part of a clr-namespace is dropped, and each type is looked up in the
            // page's own assembly, whereas Xamarin.Forms loads it from the named assembly.
            var clrNamespace = xmlns.StartsWith("clr-namespace:") ? xmlns.Split(':', ';')[1] : "Xamarin.Forms";
            return Fill(Activator.CreateInstance(root.GetType().Assembly.GetType(clrNamespace + "." + node.Name.LocalName)), node);
        }

        public object Fill(object target, XElement node)
        {
            var type = target.GetType();
            foreach (var attribute in node.Attributes())
            {
                if (attribute.Name == X + "Name")
                    root.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(root, target);
                else if (attribute.Name.Namespace != XNamespace.None)
                    continue;
                else if (type.GetEvent(attribute.Name.LocalName) is EventInfo handler)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, root, attribute.Value));
                else if (type.GetProperty(attribute.Name.LocalName) is PropertyInfo property)
                    Set((BindableObject)target, property, attribute.Value);
            }
            foreach (var child in node.Elements())
            {
                var parts = child.Name.LocalName.Split('.');
                if (target is ResourceDictionary resources)
                    resources[child.Attribute(X + "Key").Value] = Create(child);
                else if (parts.Length == 1)
                    Add(target, new[] { "Content", "View", "Children" }.Select(type.GetProperty).First(p => p != null), Create(child));
                else if (type.GetProperty(parts[1]) is PropertyInfo property)
                    Add(target, property, Create(child.Elements().Single()));
            }
            return target;
        }

        static void Add(object target, PropertyInfo property, object value)
        {
            if (property.GetValue(target) is IList list)
                list.Add(value);
            else
                property.SetValue(target, value);
            if (target is Element parent && value is Element child)
                parent.Kids.Add(child);
        }

        void Set(BindableObject target, PropertyInfo property, string value)
        {
            // Only a Binding with a path and an optional StaticResource converter is understood;
            // Mode, ConverterParameter and the like are ignored, and the converter always gets a
            // null parameter, unlike Xamarin.Forms.
            var binding = Regex.Match(value, @"^\{Binding ([\w.]+)(?:.*Converter=\{StaticResource (\w+)\})?");
            if (!binding.Success)
            {
                property.SetValue(target, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
                return;
            }
            var path = binding.Groups[1].Value.Split('.');
            var converter = binding.Groups[2].Success ? (IValueConverter)((Page)root).Resources[binding.Groups[2].Value] : null;
            var sources = new HashSet<INotifyPropertyChanged>();
            PropertyChangedEventHandler apply = null;
            // Live: applies again when the target (its context) or an object along the path changes.
            apply = (sender, e) =>
            {
                var source = target.BindingContext;
                foreach (var name in path)
                {
                    if (source == null)
                        return;
                    if (source is INotifyPropertyChanged changes && sources.Add(changes))
                        changes.PropertyChanged += apply;
                    source = source.GetType().GetProperty(name).GetValue(source);
                }
                property.SetValue(target, converter == null ? source : converter.Convert(source, property.PropertyType, null, CultureInfo.CurrentUICulture));
            };
            target.PropertyChanged += apply;
            apply(null, null);
        }
    }
}
