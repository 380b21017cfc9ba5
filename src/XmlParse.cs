using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace Releases.Scripts
{
    /// <summary>
    /// Reads and writes one XML file under Resources, path given without the extension.
    /// </summary>
    public class XmlParse
    {
        private string file;

        public XmlParse(string path)
        {
            file = Path.Combine(Application.dataPath, "Resources", path + ".xml");
        }

        public T Load<T>()
        {
            using (var stream = File.OpenRead(file))
                return (T) new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        public void Save(object obj)
        {
            using (var stream = File.Create(file))
                new XmlSerializer(obj.GetType()).Serialize(stream, obj);
        }
    }
}
