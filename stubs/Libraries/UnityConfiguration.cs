// Stand-in for Microsoft.Practices.Unity.Configuration (not available): reads the "unity" section
// of app.config and registers its types on a Unity 5 container. Shape read:
//   <unity>
//     <containers>
//       <container name="containerOne">
//         <register type="Ns.IFoo, Asm" mapTo="Ns.Foo, Asm" name="Foo"><lifetime type="singleton"/></register>
//       </container>
//     </containers>
//   </unity>
// Types are resolved with Type.GetType(name, true) (assembly-qualified or "Namespace.Type, Assembly").
// mapTo defaults to type, name to none. lifetime "singleton" (or ContainerControlledLifetimeManager)
// gives one shared instance; anything else a new instance per Resolve.
// Declared as <section name="unity" type="Microsoft.Practices.Unity.Configuration.UnityConfigurationSection, Stubs"/>.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml;
using Unity;
using Unity.Lifetime;

namespace Microsoft.Practices.Unity.Configuration
{
    public class UnityConfigurationSection : ConfigurationSection
    {
        public const string SectionName = "unity";

        public ContainerElementCollection Containers { get; } = new ContainerElementCollection();

        protected override void DeserializeSection(XmlReader reader)
        {
            reader.MoveToContent();
            var doc = new XmlDocument();
            doc.LoadXml(reader.ReadOuterXml());
            Containers.Clear();
            foreach (XmlElement container in doc.DocumentElement.SelectNodes("containers/container").OfType<XmlElement>())
            {
                var element = new ContainerElement { Name = container.GetAttribute("name") };
                foreach (XmlElement register in container.SelectNodes("register").OfType<XmlElement>())
                {
                    var lifetime = register.SelectSingleNode("lifetime") as XmlElement;
                    element.Registrations.Add(new RegisterElement
                    {
                        TypeName = register.GetAttribute("type"),
                        MapToName = register.GetAttribute("mapTo"),
                        Name = register.GetAttribute("name"),
                        Lifetime = lifetime?.GetAttribute("type") ?? string.Empty,
                    });
                }
                Containers.Add(element);
            }
        }
    }

    /// <summary>The containers of the section, indexable by name.</summary>
    public class ContainerElementCollection : List<ContainerElement>
    {
        public ContainerElement this[string name]
        {
            get { return this.FirstOrDefault(c => c.Name == name); }
        }

        /// <summary>The container named "" or, when there is none, the first one.</summary>
        public ContainerElement Default
        {
            get { return this[string.Empty] ?? this.FirstOrDefault(); }
        }
    }

    /// <summary>One &lt;register&gt; entry.</summary>
    public class RegisterElement
    {
        public string TypeName { get; set; }
        public string MapToName { get; set; }
        public string Name { get; set; }
        public string Lifetime { get; set; }
    }

    public class ContainerElement
    {
        public string Name { get; set; }
        public List<RegisterElement> Registrations { get; } = new List<RegisterElement>();

        /// <summary>Registers every entry of this container element on the given container.</summary>
        public void Configure(IUnityContainer container)
        {
            foreach (RegisterElement entry in Registrations)
            {
                Type from = Type.GetType(entry.TypeName, true);
                Type to = string.IsNullOrEmpty(entry.MapToName) ? from : Type.GetType(entry.MapToName, true);
                string lifetime = entry.Lifetime.Trim();
                bool singleton = lifetime.Equals("singleton", StringComparison.OrdinalIgnoreCase)
                    || lifetime.StartsWith("ContainerControlledLifetimeManager", StringComparison.OrdinalIgnoreCase)
                    || lifetime.StartsWith(typeof(ContainerControlledLifetimeManager).FullName, StringComparison.Ordinal);
                ITypeLifetimeManager manager = singleton
                    ? (ITypeLifetimeManager)new ContainerControlledLifetimeManager()
                    : new TransientLifetimeManager();
                container.RegisterType(from, to, string.IsNullOrEmpty(entry.Name) ? null : entry.Name, manager);
            }
        }
    }
}
