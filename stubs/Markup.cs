// Stand-in for the platform's XAML reading (Application.LoadComponent): it makes the stand-in element
// of each XAML element, registers x:Name, sets plain values, hooks events and keeps {Binding} paths.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    internal static class XamlLoader
    {
        internal const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static readonly Type[] _Types = typeof(XamlLoader).Assembly.GetExportedTypes();

        /// <summary>
        /// The root element is the component itself; its handlers are the component's methods.
        /// </summary>
        internal static void Load(object component, Stream stream)
        {
            XElement root = XElement.Load(stream);
            FrameworkElement scope = component as FrameworkElement;
            SetAttributes(component, root, scope, component);
            AddChildren(component, root, scope, component);
        }

        /// <summary>
        /// An element without a stand-in type, or a property element, passes through to its
        /// children; the contents of a DataTemplate are not made.
        /// </summary>
        private static void AddChildren(object parent, XElement node, FrameworkElement scope, object component)
        {
            foreach (XElement element in node.Elements())
            {
                string name = element.Name.LocalName;
                if (name == "DataTemplate")
                {
                    continue;
                }
                // Types are matched by class name alone, in any namespace. An element with no
                // matching type passes through to its children instead of failing, as the
                // platform's XAML reader fails on an unknown type.
                Type type = _Types.FirstOrDefault(t => t.Name == name);
                if (type == null)
                {
                    AddChildren(parent, element, scope, component);
                    continue;
                }
                object child = Activator.CreateInstance(type);
                SetAttributes(child, element, scope, component);
                if (parent is FrameworkElement && child is FrameworkElement)
                {
                    ((FrameworkElement)parent).Children.Add((FrameworkElement)child);
                }
                AddChildren(child, element, scope, component);
            }
        }

        private static void SetAttributes(object target, XElement element, FrameworkElement scope, object component)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName;
                if (attribute.Name.NamespaceName == XamlNamespace && name == "Name")
                {
                    scope.Names[attribute.Value] = target;
                    if (target is FrameworkElement)
                    {
                        ((FrameworkElement)target).Name = attribute.Value;
                    }
                }
                if (attribute.IsNamespaceDeclaration || attribute.Name.NamespaceName != "")
                {
                    continue;
                }
                EventInfo handler = target.GetType().GetEvent(name);
                PropertyInfo property = target.GetType().GetProperty(name);
                // Only the path is read from a {Binding}; Mode, Converter, ElementName and any
                // other settings are ignored.
                Match binding = Regex.Match(attribute.Value, @"^\{Binding\s+(Path=)?([\w.]+)");
                if (handler != null)
                {
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                }
                else if (property != null && binding.Success)
                {
                    scope.Bindings.Add(new XamlBinding(target, property, binding.Groups[2].Value));
                }
                else if (property != null)
                {
                    Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    if (type.IsEnum)
                    {
                        property.SetValue(target, Enum.Parse(type, attribute.Value));
                    }
                    else if (type == typeof(object) || type == typeof(string) || type.IsPrimitive)
                    {
                        property.SetValue(target, type == typeof(object) ? attribute.Value : Convert.ChangeType(attribute.Value, type, CultureInfo.InvariantCulture));
                    }
                }
            }
        }
    }

    /// <summary>
    /// {Binding Path}: sets the target's property from the path (dotted paths too) on the source,
    /// as text where the property is a string.
    /// </summary>
    internal class XamlBinding
    {
        private readonly object _Target;
        private readonly PropertyInfo _Property;
        private readonly string[] _Path;

        internal XamlBinding(object target, PropertyInfo property, string path)
        {
            _Target = target;
            _Property = property;
            _Path = path.Split('.');
        }

        internal bool Watches(string propertyName)
        {
            return _Path[0] == propertyName;
        }

        internal void Update(object source)
        {
            object value = source;
            foreach (string part in _Path)
            {
                value = value == null ? null : value.GetType().GetProperty(part).GetValue(value);
            }
            _Property.SetValue(_Target, _Property.PropertyType == typeof(string) && value != null ? value.ToString() : value);
        }
    }
}
