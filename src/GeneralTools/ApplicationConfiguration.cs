using System;
using System.IO;
using System.Xml.Serialization;

namespace GeneralTools
{
    /// <summary>
    /// Base of the application's settings classes, which are kept as XML files.
    /// </summary>
    [Serializable]
    public class ApplicationConfiguration
    {
        /// <summary>
        /// A missing file throws FileNotFoundException, also when its folder is missing.
        /// </summary>
        public static T Deserialize<T>(string path)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException("Settings file not found", path);
            using (Stream stream = File.OpenRead(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        /// <summary>
        /// Creates the file's folder when it is missing, as on a first run.
        /// </summary>
        public static void Serialize<T>(T configuration, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (Stream stream = File.Create(path))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, configuration);
            }
        }
    }
}
