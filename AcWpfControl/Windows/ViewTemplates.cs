using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Implicit data templates that show a view model through its view: "XViewModel" is shown by
    /// "XView" (same namespace and assembly), so a ContentControl whose Content is a view model
    /// displays the page.
    /// </summary>
    internal static class ViewTemplates
    {
        #region Fields

        /// <summary>Assemblies whose view models already have templates.</summary>
        private static readonly HashSet<Assembly> _registered = new HashSet<Assembly>();

        #endregion

        #region Methods

        /// <summary>
        /// Adds templates for every view model of the view model's assembly (and of this library)
        /// to the application resources, or to the window's resources when there is no application.
        /// </summary>
        internal static void Register(Type viewModelType, FrameworkElement fallbackHost)
        {
            ResourceDictionary target = Application.Current != null ? Application.Current.Resources : fallbackHost?.Resources;
            if (target == null)
            {
                return;
            }

            foreach (Assembly assembly in new[] { typeof(ViewTemplates).Assembly, viewModelType.Assembly })
            {
                if (Application.Current != null && !_registered.Add(assembly))
                {
                    continue;
                }
                AddTemplates(assembly, target);
            }
        }

        /// <summary>Adds a template for each view model of the assembly that has a matching view.</summary>
        private static void AddTemplates(Assembly assembly, ResourceDictionary target)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types;
            }

            foreach (Type vmType in types)
            {
                if (vmType == null || vmType.IsAbstract || !typeof(ViewModelBase).IsAssignableFrom(vmType))
                {
                    continue;
                }

                Type viewType = FindView(vmType);
                if (viewType == null)
                {
                    continue;
                }

                var key = new DataTemplateKey(vmType);
                if (target.Contains(key))
                {
                    continue;
                }

                var template = new DataTemplate(vmType)
                {
                    VisualTree = new FrameworkElementFactory(viewType),
                };
                template.Seal();
                target.Add(key, template);
            }
        }

        /// <summary>The view of a view model: the name with "ViewModel" replaced by "View".</summary>
        private static Type FindView(Type vmType)
        {
            if (!vmType.Name.Contains("ViewModel"))
            {
                return null;
            }
            string viewName = vmType.Name.Replace("ViewModel", "View");
            string fullName = string.IsNullOrEmpty(vmType.Namespace) ? viewName : vmType.Namespace + "." + viewName;
            Type viewType = vmType.Assembly.GetType(fullName, false);
            if (viewType == null || viewType.IsAbstract || typeof(Window).IsAssignableFrom(viewType)
                || !typeof(FrameworkElement).IsAssignableFrom(viewType) || viewType.GetConstructor(Type.EmptyTypes) == null)
            {
                return null;
            }
            return viewType;
        }

        #endregion
    }
}
