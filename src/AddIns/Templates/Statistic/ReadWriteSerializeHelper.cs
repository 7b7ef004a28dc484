/*
 * Moves objects to and from XML with XmlSerializer. SaveToFile writes an object by its runtime
 * type, while GetFromFile and GetFromString read one back by a given type.
 * CheckForDeserializationCallbacks then walks a read object's public properties so that each
 * IDeserializationCallback in the graph receives OnDeserialization. The class holds no state, and
 * each call builds its own serializer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.IO;

using System.Runtime.InteropServices;

namespace AddIns.Templates.Statistic
{
    [ComVisible(false)]
    public class ReadWriteSerializeHelper
    {
        internal static void SaveToFile(string filePath, bool overwrite, object sender)
        {
            // The single & evaluates both operands; the file is deleted only when it exists and
            // overwrite is set.
            if (File.Exists(filePath) & overwrite)
            {
                File.Delete(filePath);
            }

            // Mapping the empty prefix to the empty namespace keeps the serializer from adding its
            // default xsi and xsd namespace declarations to the root element.
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces(); 
            ns.Add(string.Empty, string.Empty); 

            // Uses the runtime type of sender, so a derived object is written with its own
            // members; a null sender fails here with an exception.
            XmlSerializer xmlSerializer = new XmlSerializer(sender.GetType());
            // Without overwrite, CreateNew throws when the file exists instead of truncating it;
            // the text is written as UTF-8.
            using (TextWriter writer = new StreamWriter(new FileStream(filePath, overwrite ? FileMode.Create : FileMode.CreateNew)))
            {
                xmlSerializer.Serialize(writer, sender, ns);
            }
           
        }

        internal static object GetFromFile(string filePath, Type type)
        {
            if (!File.Exists(filePath))
            {
                // A missing file is not an error: the caller gets a fresh instance from the type's
                // public parameterless constructor, which must exist.
                return Activator.CreateInstance(type);
            }

            var serializer = new XmlSerializer(type);
            var sr = new StreamReader(filePath);
            try
            {
                return serializer.Deserialize(sr);
            }
            finally
            {
                // Closing in finally releases the file even when Deserialize throws on malformed
                // XML.
                sr.Close();
            }
        }
        public static void CheckForDeserializationCallbacks(object deserializedObject)      
        {
            if (deserializedObject == null)
            {
                return;
            }

            var objAsCallback = deserializedObject as IDeserializationCallback;
            if (objAsCallback != null)
            {
                // The object itself is passed as the sender argument of the callback.
                objAsCallback.OnDeserialization(deserializedObject);
            }

            // Properties marked XmlIgnore are skipped, as are non-public and static ones.
            var props = from prop in deserializedObject.GetType().GetProperties(
                            BindingFlags.Public | BindingFlags.Instance)
                        where !Attribute.IsDefined(prop, typeof(XmlIgnoreAttribute))
                        select prop;

            foreach (var prop in props)
            {
                // If this property is a collection, iterate over the items
                if (prop.PropertyType.GetInterface(typeof(IEnumerable<>).FullName) != null)
                {
                    // Each item of a collection is visited, but the collection object itself is
                    // not checked for a callback.
                    var propAsEnum = prop.GetValue(deserializedObject, null) as IEnumerable;
                    if (propAsEnum != null)
                    {
                        foreach (var item in propAsEnum)
                            CheckForDeserializationCallbacks(item);
                    }
                }
                // Otherwise, it's either a scalar or a single object. Scalars will leave CheckForDeserializationCallbacks() immediately.
                else
                {
                    CheckForDeserializationCallbacks(prop.GetValue(deserializedObject, null));
                }
            }
        }
        public static object GetFromString(string xmlData, Type type)
        {
            var serializer = new XmlSerializer(type);
            using (TextReader reader = new StringReader(xmlData))
            {
                // The using block disposes the reader whether or not Deserialize throws.
                return serializer.Deserialize(reader);
            }
        }
    }
}
