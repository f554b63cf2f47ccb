using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace TalvoRio
{
    /// <summary>
    /// Writes and reads project files (.tprj) with binary serialization.
    /// </summary>
    public class Serializer
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public Serializer()
        {
        }

        /// <summary>
        /// Writes the object to the file, replacing it.
        /// </summary>
        /// <param name="fileName">Project file to write</param>
        /// <param name="objectToSerialize">The project content</param>
        public void SerializeObject(string fileName, ObjectToSerialize objectToSerialize)
        {
            using (Stream stream = File.Open(fileName, FileMode.Create))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, objectToSerialize);
            }
        }

        /// <summary>
        /// Reads a project file written by SerializeObject.
        /// </summary>
        /// <param name="fileName">Project file to read</param>
        /// <returns>The project content</returns>
        public ObjectToSerialize DeSerializeObject(string fileName)
        {
            using (Stream stream = File.Open(fileName, FileMode.Open, FileAccess.Read))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                return (ObjectToSerialize)formatter.Deserialize(stream);
            }
        }
    }
}
