// Replacement for uFrame's IOC container: instances by type and by name, [Inject] and
// [Inject("name")] on fields and properties, CreateInstance with injection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace uFrame.IOC
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter)]
    public class InjectAttribute : Attribute
    {
        public string Name { get; set; }
        public InjectAttribute() { }
        public InjectAttribute(string name) { Name = name; }
    }

    public interface IUFrameContainer
    {
        void RegisterInstance(Type baseType, object instance, string name = null, bool injectNow = true);
        void RegisterInstance<TBase>(TBase instance, string name = null, bool injectNow = true);
        T Resolve<T>(string name = null, bool requireInstance = false) where T : class;
        object Resolve(Type baseType, string name = null, bool requireInstance = false);
        IEnumerable<T> ResolveAll<T>();
        void Inject(object obj);
        void InjectAll();
        object CreateInstance(Type type, params object[] constructorArgs);
    }

    public class UFrameContainer : IUFrameContainer
    {
        class Registration { public Type Type; public string Name; public object Instance; }

        readonly List<Registration> registrations = new List<Registration>();
        readonly List<object> injected = new List<object>();

        public void RegisterInstance<TBase>(TBase instance, string name = null, bool injectNow = true)
        {
            RegisterInstance(typeof(TBase), instance, name, injectNow);
        }

        public void RegisterInstance(Type baseType, object instance, string name = null, bool injectNow = true)
        {
            registrations.RemoveAll(r => r.Type == baseType && r.Name == name);
            registrations.Add(new Registration { Type = baseType, Name = name, Instance = instance });
            if (injectNow) Inject(instance);
        }

        public T Resolve<T>(string name = null, bool requireInstance = false) where T : class
        {
            return (T)Resolve(typeof(T), name, requireInstance);
        }

        // The instance registered under this type and name; failing that, the latest registered
        // under the name that is of the type.
        public object Resolve(Type baseType, string name = null, bool requireInstance = false)
        {
            // Only registered instances are found here, and the second lookup accepts any instance
            // of the type that is registered under the name. uFrame's own container keys instances
            // by exact type and name. It can also create an instance from a type mapping
            // registered with Register, and this stub has no way to hold such a mapping.
            var r = registrations.LastOrDefault(x => x.Type == baseType && x.Name == name)
                    ?? registrations.LastOrDefault(x => x.Name == name && baseType.IsInstanceOfType(x.Instance));
            if (r == null && requireInstance)
                throw new InvalidOperationException("Nothing is registered as " + baseType.Name + (name == null ? "" : " \"" + name + "\""));
            return r?.Instance;
        }

        public IEnumerable<T> ResolveAll<T>()
        {
            return registrations.Select(r => r.Instance).OfType<T>().Distinct().ToList();
        }

        public object CreateInstance(Type type, params object[] constructorArgs)
        {
            var instance = Activator.CreateInstance(type, constructorArgs);
            Inject(instance);
            return instance;
        }

        // Sets every [Inject] field and property that the container can resolve.
        public void Inject(object obj)
        {
            if (obj == null) return;
            if (!injected.Contains(obj)) injected.Add(obj);
            for (var t = obj.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (var f in t.GetFields(flags))
                {
                    var a = f.GetCustomAttribute<InjectAttribute>(true);
                    var value = a == null ? null : Resolve(f.FieldType, a.Name);
                    if (value != null) f.SetValue(obj, value);
                }
                foreach (var p in t.GetProperties(flags))
                {
                    var a = p.GetCustomAttribute<InjectAttribute>(true);
                    if (a == null || !p.CanWrite) continue;
                    var value = Resolve(p.PropertyType, a.Name);
                    if (value != null) p.SetValue(obj, value);
                }
            }
        }

        // Injects again everything injected so far, once every system has registered its parts.
        public void InjectAll()
        {
            foreach (var o in injected.ToList()) Inject(o);
            foreach (var r in registrations.ToList()) Inject(r.Instance);
        }
    }
}
