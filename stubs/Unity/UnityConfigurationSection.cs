// Stand-in for Unity's configuration section (Microsoft.Practices.Unity.Configuration), which no
// registry serves for Unity 5. It reads only what this site's Web.config holds:
//   <unity><containers><container name="..."><types><type type="..." mapTo="..." /></types></container></containers></unity>
// and registers each type mapping of a container in a Unity 5 container.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Unity;

namespace Microsoft.Practices.Unity.Configuration
{
    public class UnityConfigurationSection : ConfigurationSection
    {
        public IDictionary<string, UnityContainerElement> Containers { get; } = new Dictionary<string, UnityContainerElement>();

        protected override void DeserializeSection(XmlReader reader)
        {
            foreach (XElement container in XElement.Load(reader).Elements("containers").Elements("container"))
            {
                Containers[(string)container.Attribute("name") ?? ""] = new UnityContainerElement(
                    container.Elements("types").Elements("type").Select(t => new KeyValuePair<string, string>(
                        (string)t.Attribute("type"), (string)t.Attribute("mapTo") ?? (string)t.Attribute("type"))).ToList());
            }
        }
    }

    public class UnityContainerElement
    {
        private readonly IList<KeyValuePair<string, string>> _typeMappings;

        public UnityContainerElement(IList<KeyValuePair<string, string>> typeMappings)
        {
            _typeMappings = typeMappings;
        }

        /// <summary>
        /// Registers every mapping; a type name that does not load throws, naming the type.
        /// </summary>
        public void Configure(IUnityContainer container)
        {
            foreach (var mapping in _typeMappings)
            {
                container.RegisterType(Type.GetType(mapping.Key, true), Type.GetType(mapping.Value, true));
            }
        }
    }
}
